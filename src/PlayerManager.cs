using System;

/// <summary>
/// The player's events; the player's combat raises them through the Raise_ methods.
/// </summary>
public static class PlayerManager
{
    public static event Action Event_PlayerInDanger, Event_DangerCleared, Event_PlayerDied;
    // Each carries the player's health as a fraction from 0 to 1.
    public static event Action<float> Event_PlayerTakeHit, Event_PLayerGetHealth;

    public static void Raise_PlayerInDanger()
    {
        if (Event_PlayerInDanger != null)
            Event_PlayerInDanger();
    }

    public static void Raise_DangerCleared()
    {
        if (Event_DangerCleared != null)
            Event_DangerCleared();
    }

    public static void Raise_PlayerDied()
    {
        if (Event_PlayerDied != null)
            Event_PlayerDied();
    }

    public static void Raise_PlayerTakeHit(float health)
    {
        if (Event_PlayerTakeHit != null)
            Event_PlayerTakeHit(health);
    }

    public static void Raise_PLayerGetHealth(float health)
    {
        if (Event_PLayerGetHealth != null)
            Event_PLayerGetHealth(health);
    }
}
