using System;
using UnityEngine;

/// <summary>
/// Base of the enemies: once hit points run out, DeadState is called every frame.
/// </summary>
public abstract class EnemyAI : MonoBehaviour
{
    public int HitPoints = 3;
    protected bool isDead;

    public event Action OnEnemyDead;

    protected abstract void DeadState();

    protected void RaiseOnEnemyDead()
    {
        if (OnEnemyDead != null)
            OnEnemyDead();
    }

    void Update()
    {
        if (HitPoints <= 0)
            DeadState();
    }
}
