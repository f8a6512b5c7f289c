using System;

/// <summary>
/// Tells the level's listeners, such as its unlockable items, that the level is finished.
/// </summary>
public static class LevelManager
{
    public static event Action Event_LevelFinished;

    public static void Raise_LevelFinished()
    {
        if (Event_LevelFinished != null)
            Event_LevelFinished();
    }
}
