/*
 * Asset holding a character's attack damage, health, defense and speed numbers.
 */
using UnityEngine;

public class Stats : ScriptableObject
{
    public int attackDamage;
    public int health ;
    public int Defense;
	public int speed;
}
