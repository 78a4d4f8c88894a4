/*
 * When an object tagged Player enters the trigger, resets GameManager's kill counters, sets its
 * level and activates the enemies.
 */
using UnityEngine;

public class stage : MonoBehaviour {
	public GameObject Enemies;
	public int EnemiesToBeKilled = 21;
	public int currentLevel = 1;

	void OnTriggerEnter(Collider trig)
	{
		print (trig.gameObject.name);
		if (trig.gameObject.tag == "Player") {
			GameManager.ENEMIES_KILLED = 0;
			GameManager.ENEMIES_TO_BE_KILLED = EnemiesToBeKilled;
			Enemies.SetActive (true);
			GameManager.CURRENT_LEVEL = currentLevel;
		}
	}
}
