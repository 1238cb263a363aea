/*
 * Holds a player's health pair. Start sets both total and current health to 100, and the getters
 * and setters read or overwrite them with no range check.
 */
using UnityEngine;

public class Player_Behaviour : MonoBehaviour {

	public int totalHealth;
	public float currentHealth;
	
	void Start () 
	{
		totalHealth = 100;
		currentHealth = totalHealth;
	}
	
	void movement()
	{

	}
	
	void Update () {
	
	}
	
	public int getTotalHealth()
	{
		return totalHealth;
	}
	public void setTotalHealth(int newTotalHealth)
	{
		totalHealth = newTotalHealth;
	}

	public float getCurrentHealth()
	{
		return currentHealth;
	}
	public void setCurrentHealth(float newCurrentHealth)
	{
		currentHealth = newCurrentHealth;
	}
}
