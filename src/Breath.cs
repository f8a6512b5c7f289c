/*
 * Two seconds after start, this UI element bobs 10 units up and back forever, five seconds each
 * way.
 */
using UnityEngine;

public class Breath : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        Invoke("StartTween",2f);
    }
	
	void  StartTween()
    {
        LeanTween.moveY(this.GetComponent<RectTransform>(), this.GetComponent<RectTransform>().anchoredPosition.y+10, 5f).setLoopPingPong().setEase(LeanTweenType.easeOutBack);
    }
}
