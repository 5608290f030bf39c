/*
 * Spawns four prefabs at fixed positions when a collider without the Respawn tag enters. While a
 * collider is inside, it shows a centered button that activates the waypoint and sets the static
 * pass flag. When Train3 leaves, the clones are destroyed and the counter, enemy flag and pass are
 * reset, so the next entry spawns again.
 */
using UnityEngine;
using System;

[Serializable]
public class station6 : MonoBehaviour {
	public bool     coll;
	public GameObject   waypoint;
	public GameObject   joan2;
	public GameObject   joan3;
	public GameObject   joan;
	public GameObject   joan1;

    [NonSerializedAttribute]
    public static bool    pass;
	/// <summary>
	/// Counts entries since the last Train3 exit. Only the entry that finds it at zero spawns, so
	/// later entries add no duplicates.
	/// </summary>
	public int a = 0;

	public void Start (){
		waypoint.SetActive (false);
	}

	public void OnTriggerEnter(Collider collider){
		if (collider.gameObject.tag == "Respawn") { return; }
		coll = true;
		if (a == 0){
			//joan
			GameOver.inStation = true;
			GameOver.stopped = false;
			Instantiate(joan2, new Vector3(-211.47f, 1.2f, 171.61f), Quaternion.Euler(0,0,0));
			Instantiate(joan3, new Vector3(-214.04f, 1.2f, 171.61f), Quaternion.Euler(0,0,0));
			Instantiate(joan, new Vector3(-212.47f, 1.2f, 171.61f), Quaternion.Euler(0,0,0));
			Instantiate(joan1, new Vector3(-215.04f, 1.2f, 171.61f), Quaternion.Euler(0,0,0));
		}
		a=a+1;
    }

	public void OnTriggerExit(Collider collider){
		coll = false;
		waypoint.SetActive (false);
		if (collider.gameObject.name == "Train3") {
			Destroy (GameObject.Find ("Joan(Clone)"));
			Destroy (GameObject.Find ("Joan 1(Clone)"));
			Destroy (GameObject.Find ("Joan 2(Clone)"));
			Destroy (GameObject.Find ("Joan 3(Clone)"));
			a = 0;
			EnemyCollision.enemy = false;
			pass = false;
		}
	}

	public void OnGUI (){
		// The button is drawn only while coll is set and the enemy flag is false. On a 1920x1080
		// screen it sits at 864,486 and measures 288 by 162 pixels.
		if (coll && EnemyCollision.enemy == false && GUI.Button (new Rect (Screen.width * 0.45f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.15f), "Pessanger")) {
			waypoint.SetActive (true);
			pass = true;
		}
	}
}
