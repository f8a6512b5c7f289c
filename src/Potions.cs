/*
 * Asset data for a potion: its price and the health it restores.
 */
using UnityEngine;

public class Potions : ScriptableObject 
{
	public int cost;   
	public int HealthToAdd;     
}
