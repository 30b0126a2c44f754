/*
 * Subtracts damage on each Hit until hit points reach zero, then starts Replace once. Replace sets
 * the shared isDead flag, adds 20 points, advances the spawner count and destroys GOPos after six
 * seconds.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class ZombieDamage1 : MonoBehaviour
{
	public float maximumHitPoints = 100.0f;
	public float hitPoints = 100.0f;
	public GameObject GOPos;
	public ScoreManager scoreManager;
	public static bool isDead; 

	void Start()
	{
		scoreManager = (ScoreManager)GameObject.Find("ScoreManager").GetComponent("ScoreManager");  
	}	
	
	void Hit(float damage)
	{
		// This guard stops later hits from starting Replace again.
		if (hitPoints <= 0) return;
		
		hitPoints -= damage;	
		StartCoroutine(scoreManager.DrawCrosshair());
		if (hitPoints <= 0) StartCoroutine(Replace());
	}
	
	IEnumerator Replace()
	{
		isDead = true;
		StartCoroutine(scoreManager.addScore(20));
		// The count goes 0 to 5, then wraps from 5 back to 0.
		if (ZombieSpwaner.count == 5) ZombieSpwaner.count = 0; else ZombieSpwaner.count +=1;
		yield return new WaitForSeconds(6);
		Destroy(GOPos);
	}
}
