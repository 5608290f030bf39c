/*
 * Shared static state: the score count TrainMove shows, and the enemy flag the stations check.
 */
using UnityEngine;

[System.Serializable]
public class EnemyCollision : MonoBehaviour {

		
	public static int count;
	public static bool enemy;
		

}
