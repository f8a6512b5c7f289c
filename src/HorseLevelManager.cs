using System;

/// <summary>
/// The horse level's events, raised through the Raise_ methods.
/// </summary>
public static class HorseLevelManager
{
    public static event Action Event_PlayerDied, Event_TimeUp, Event_LevelFinished;
    // Carries the horse's health as a fraction from 0 to 1.
    public static event Action<float> Event_HorseTakeHit;

    public static void Raise_PlayerDied()
    {
        if (Event_PlayerDied != null)
            Event_PlayerDied();
    }

    public static void Raise_TimeUp()
    {
        if (Event_TimeUp != null)
            Event_TimeUp();
    }

    public static void Raise_LevelFinished()
    {
        if (Event_LevelFinished != null)
            Event_LevelFinished();
    }

    public static void Raise_HorseTakeHit(float health)
    {
        if (Event_HorseTakeHit != null)
            Event_HorseTakeHit(health);
    }
}
