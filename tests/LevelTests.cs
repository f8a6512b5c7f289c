/*
 * Drives gameplay scenes through static event raisers, UI button handlers and simulated input,
 * then checks which objects are active, what texts read, and how time scale, health bars and
 * positions change. Each test loads its scene through Play.Load, which also runs one frame.
 * Engine.Run or Engine.Frame then advances time so that delayed effects such as tweens, knockback,
 * pulses and quest steps can settle. Global state such as Time.timeScale and
 * CultureInfo.CurrentUICulture is set inside tests and put back wherever later checks depend on
 * it.
 */
using System.Globalization;
using CnControls;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void DangerSwapsThePrompts()
    {
        Play.Load("Level_1");
        // Danger hides the interaction and eagle-eye prompts and shows the attack and stun
        // prompts, and clearing it swaps them back.
        PlayerManager.Raise_PlayerInDanger();
        Assert.True(Play.Shown("AttackImg") && Play.Shown("StunImg"));
        Assert.False(Play.Shown("InteractionImg") || Play.Shown("EagleEyeImg"));

        PlayerManager.Raise_DangerCleared();
        Assert.False(Play.Shown("AttackImg") || Play.Shown("StunImg"));
        Assert.True(Play.Shown("InteractionImg") && Play.Shown("EagleEyeImg"));
    }

    [Fact]
    public void DeathOrHorseTimeUpShowsTheLosePanel()
    {
        Play.Load("Level_1");
        // Both a player death and the horse level running out of time must end in the same state,
        // with the player hidden and the lose panel shown, so the scene is reloaded between the
        // two cases.
        PlayerManager.Raise_PlayerDied();
        Assert.False(Play.Shown("Player"));
        Assert.True(Play.Shown("LosePanel"));

        Play.Load("Level_1");
        HorseLevelManager.Raise_TimeUp();
        Assert.False(Play.Shown("Player"));
        Assert.True(Play.Shown("LosePanel"));
    }

    [Fact]
    public void WinShowsTheLevelsStoryAndNoLaterLoss()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Play.Load("Level_3");
        int finished = 0;
        System.Action count = () => finished++;
        // The counter is attached only around the raise, so a count of exactly one shows that one
        // horse-level finish relays one LevelManager finish event.
        LevelManager.Event_LevelFinished += count;
        HorseLevelManager.Raise_LevelFinished();
        LevelManager.Event_LevelFinished -= count;
        Engine.Frame();
        Assert.Equal(1, finished);
        Assert.False(Play.Shown("Player"));
        Assert.True(Play.Shown("WinPanel"));
        Assert.StartsWith("you have lost tracks of the dark raiders", Play.Text("Story"));
        // After a win, a later death must not bring up the lose panel.
        HorseLevelManager.Raise_PlayerDied();
        Assert.False(Play.Shown("LosePanel"));

        // In Arabic the story keeps its own line breaks.
        CultureInfo.CurrentUICulture = new CultureInfo("ar-EG");
        Play.Load("Level_3");
        HorseLevelManager.Raise_LevelFinished();
        Engine.Frame();
        // The culture is reset before the asserts run, so a failing check cannot leave Arabic in
        // place for later tests.
        CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
        Assert.StartsWith("لقد فقدت اثر فرسان الظلام،\n", Play.Text("Story"));
        // Overflow keeps long lines from being rewrapped, so the story's own line breaks decide
        // the layout.
        Assert.Equal(HorizontalWrapMode.Overflow, Play.Get<Text>("Story").horizontalOverflow);
    }

    [Fact]
    public void PauseStopsTimeUntilClosed()
    {
        Play.Load("Level_1");
        GamePlayUI ui = Play.Get<GamePlayUI>("Canvas");
        ui.PauseBtPressed();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Play.Shown("PauseMenu"));

        ui.ClosePauseMenuBtnPressed();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Play.Shown("PauseMenu"));
    }

    [Fact]
    public void RestartHomeAndMeshTestLoadTheirScenesAndRestoreTime()
    {
        Play.Load("Level_4");
        GameObject oldPlayer = Engine.Find("Player");
        // Time is stopped first, so each later check for 1 shows that the button handler itself
        // restored it.
        Time.timeScale = 0;
        Play.Get<GamePlayUI>("Canvas").RestartLevel();
        Assert.Equal("Level_4", SceneManager.GetActiveScene().name);
        // A destroyed Unity object compares as false, so this confirms the reload replaced the
        // player instead of keeping the old one.
        Assert.False(oldPlayer);
        Assert.True(Engine.Find("Player"));
        Assert.Equal(1f, Time.timeScale);

        Time.timeScale = 0;
        Play.Get<GamePlayUI>("Canvas").HomeBtnPressed();
        Assert.Equal("Test_MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);

        Play.Load("Level_4");
        Time.timeScale = 0;
        Play.Get<GamePlayUI>("Canvas").BackToMainMenuMshTest();
        Assert.Equal("MainMenu_MeshTest", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void HealthBarsFollowHealthAndTheSecondPulses()
    {
        Play.Load("Level_1");
        Image bar = Play.Get<Image>("HealthBar"), bar2 = Play.Get<Image>("HealthBar2");
        PlayerManager.Raise_PlayerTakeHit(0.4f);
        // A hit of 0.4 sets both bars to 0.4. Healing to 0.8 then moves only the first bar, and a
        // horse hit of 0.25 moves only the second.
        Assert.Equal(0.4f, bar.fillAmount);
        Assert.Equal(0.4f, bar2.fillAmount);
        PlayerManager.Raise_PLayerGetHealth(0.8f);
        Assert.Equal(0.8f, bar.fillAmount);
        HorseLevelManager.Raise_HorseTakeHit(0.25f);
        Assert.Equal(0.25f, bar2.fillAmount);

        // The second bar's alpha pulses: it reads about 0.45 to 0.5 after three seconds and near 0
        // after six.
        Engine.Run(3);
        Assert.InRange(bar2.color.a, 0.45f, 0.5f);
        Engine.Run(3);
        Assert.InRange(bar2.color.a, 0f, 0.05f);
    }

    [Fact]
    public void EnemyLosesAHitPointPerWeaponHitAndDiesOnce()
    {
        Play.Load("Level_1");
        GameObject enemy = Engine.Find("TrainingEnemy");
        DamageDetection ai = enemy.GetComponent<DamageDetection>();
        int deaths = 0;
        ai.OnEnemyDead += () => deaths++;

        // A trigger from the enemy's own collider leaves its 3 hit points alone, and only the
        // sword costs a point.
        enemy.SendMessage("OnTriggerEnter", enemy.GetComponent<Collider>());
        Assert.Equal(3, ai.HitPoints);
        enemy.SendMessage("OnTriggerEnter", Play.Get<Collider>("Sword"));
        Assert.Equal(2, ai.HitPoints);
        Assert.NotEqual(0f, enemy.transform.position.x);
        // The sword hit knocks the enemy off x = 0, and one second of play brings it back.
        Engine.Run(1);
        Assert.Equal(0f, enemy.transform.position.x);

        enemy.SendMessage("OnTriggerEnter", Play.Get<Collider>("Sword"));
        enemy.SendMessage("OnTriggerEnter", Play.Get<Collider>("Sword"));
        // Two more hits take the enemy from 2 to 0. Death disables its collider and raises
        // OnEnemyDead once.
        Engine.Run(1);
        Assert.Equal(0, ai.HitPoints);
        Assert.False(enemy.GetComponent<Collider>().enabled);
        Assert.Equal(1, deaths);
    }

    [Fact]
    public void TrainingInputsAdvanceTheQuestToTheWin()
    {
        Play.Load("Level_1");
        // Half a second of horizontal input completes the movement step and moves the quest on to
        // eagle eye.
        CnInputManager.SetAxis("Horizontal", 1);
        Engine.Run(0.5f);
        CnInputManager.SetAxis("Horizontal", 0);
        Assert.False(Play.Shown("JoystickMovement"));
        Assert.True(Play.Shown("EagleEye"));

        // Eagle eye waits while the dialogue box shows, and a short press is only a click.
        TextManager.Instance.container.SetActive(true);
        Hold(0.5f);
        TextManager.Instance.container.SetActive(false);
        Hold(0.1f);
        Assert.True(Play.Shown("EagleEye"));
        Hold(0.5f);
        Assert.False(Play.Shown("EagleEye"));
        Assert.True(Play.Shown("Dodge"));

        // A press with no wait is a click, which completes the dodge step and shows the win panel.
        Hold(0);
        Assert.False(Play.Shown("Dodge"));
        Assert.True(Play.Shown("WinPanel"));
    }

    /// <summary>
    /// Holds the Utility button for the given seconds, then releases it and runs one more frame so
    /// the release is registered.
    /// </summary>
    static void Hold(float seconds)
    {
        CnInputManager.PressButton("Utility");
        Engine.Run(seconds);
        CnInputManager.ReleaseButton("Utility");
        Engine.Frame();
    }

    [Fact]
    public void ButtonsDropInAndBobAndBreathStartsAfterTwoSeconds()
    {
        Play.Load("Level_1");
        RectTransform drop = Play.Get<RectTransform>("ButtonsTween"), breath = Play.Get<RectTransform>("BreathButton");
        breath.anchoredPosition = new Vector2(0, 100);
        // The drop group starts 1400 to 1500 units above its rest, and the breath button keeps its
        // place until two seconds have passed.
        Assert.InRange(drop.anchoredPosition.y, 1400f, 1500f);
        Engine.Run(1.9f);
        Assert.Equal(100f, breath.anchoredPosition.y);

        Engine.Run(1.1f);
        Assert.Equal(0f, drop.anchoredPosition.y);
        // By three seconds the drop group is at rest and the breath button has risen 1 to 10
        // units. A second later the drop group bobs 1 to 10 units above rest.
        Assert.InRange(breath.anchoredPosition.y, 101f, 110f);
        Engine.Run(1);
        Assert.InRange(drop.anchoredPosition.y, 1f, 10f);

        // Enabled again mid-bob, it drops back to the same rest.
        drop.gameObject.SetActive(false);
        drop.gameObject.SetActive(true);
        Engine.Run(3.02f);
        Assert.Equal(0f, drop.anchoredPosition.y);
    }

    [Fact]
    public void ParticlesStopLooping()
    {
        Play.Load("Level_1");
        Assert.False(Play.Get<ParticleSystem>("Particles").loop);
    }
}
