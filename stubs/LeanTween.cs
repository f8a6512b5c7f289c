// Small working replacement for the LeanTween add-on, written from its calls in src/: moveY on a
// RectTransform and value, with easeOutBack, ping-pong loops, completion callbacks and cancel. Tweens
// advance on scaled game time at the end of each of the engine stand-in's frames, and stop when
// their object is destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutBack }

public class LTDescr
{
    internal GameObject gameObject;
    internal Action<float> onUpdate;
    internal float from, to, time, passed;
    internal LeanTweenType ease;
    internal bool pingPong;
    internal Action onComplete;

    public LTDescr setEase(LeanTweenType easeType)
    {
        ease = easeType;
        return this;
    }

    // Back and forth forever.
    public LTDescr setLoopPingPong()
    {
        pingPong = true;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    // Returns false once the tween has ended.
    internal bool Advance(float seconds)
    {
        passed += seconds;
        float ratio = pingPong ? 1 - Math.Abs(passed / time % 2 - 1) : Math.Min(passed / time, 1);
        if (ease == LeanTweenType.easeOutBack)
        {
            const float s = 1.70158f;
            float r = ratio - 1;
            ratio = r * r * ((s + 1) * r + s) + 1;
        }
        onUpdate(from + (to - from) * ratio);
        if (pingPong || passed < time)
            return true;
        if (onComplete != null)
            onComplete();
        return false;
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    static LeanTween()
    {
        Engine.FrameEnd += () => {
            foreach (LTDescr tween in tweens.ToArray())
                if (!tween.gameObject || !tween.Advance(Time.deltaTime))
                    tweens.Remove(tween);
        };
    }

    // Tweens anchoredPosition.y from where it is now.
    public static LTDescr moveY(RectTransform rectTrans, float to, float time)
    {
        return value(rectTrans.gameObject, y => rectTrans.anchoredPosition = new Vector2(rectTrans.anchoredPosition.x, y), rectTrans.anchoredPosition.y, to, time);
    }

    // Stops the object's tweens where they are, without their on-complete.
    public static void cancel(GameObject gameObject)
    {
        tweens.RemoveAll(t => t.gameObject == gameObject);
    }

    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        LTDescr tween = new LTDescr { gameObject = gameObject, onUpdate = callOnUpdate, from = from, to = to, time = time };
        tweens.Add(tween);
        return tween;
    }
}
