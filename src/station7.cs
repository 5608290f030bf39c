/*
 * Spawns five prefabs, all turned 270 degrees about the y axis, when a collider without the
 * Respawn tag enters. While a collider is inside, it offers a button that activates the waypoint
 * and sets the static pass flag. When Train3 leaves, the clones are destroyed by their clone names
 * and the counter, enemy flag and pass are reset.
 */
using UnityEngine;
using System;

[Serializable]
public class station7 : MonoBehaviour {
	public bool     coll;
	public GameObject   waypoint;
	public GameObject   joan;
	public GameObject   joan1;
	public GameObject   joan2;
	public GameObject   joan3;
	public GameObject   joan4;
    [NonSerializedAttribute]
    public static bool      pass;
	/// <summary>
	/// Only the first entry after a reset spawns, because later entries find this above zero.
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
			Instantiate(joan2, new Vector3(-107.4752f, 1.2f, 75.93271f), Quaternion.Euler(0,270,0));
			Instantiate(joan3, new Vector3(-107.48f, 1.2f, 74.22f), Quaternion.Euler(0,270,0));
			Instantiate(joan, new Vector3(-107.4752f, 1.2f, 73f), Quaternion.Euler(0,270,0));
			Instantiate(joan1, new Vector3(-107.48f, 1.2f, 77.22f), Quaternion.Euler(0,270,0));
			Instantiate(joan4, new Vector3(-107.48f, 1.2f, 71.22f), Quaternion.Euler(0,270,0));
		}
		a=a+1;
    }

	public void OnTriggerExit(Collider collider){
		coll = false;
		waypoint.SetActive (false);
		// Any exit hides the waypoint and clears coll. Only Train3 clears the clones, so other
		// exits leave them in place.
		if (collider.gameObject.name == "Train3") {
			Destroy (GameObject.Find ("Joan 2(Clone)"));
			Destroy (GameObject.Find ("Joan 1(Clone)"));
			Destroy (GameObject.Find ("Joan(Clone)"));
			Destroy (GameObject.Find ("Joan 3(Clone)"));
			Destroy (GameObject.Find ("Joan 4(Clone)"));
			a = 0;
			EnemyCollision.enemy = false;
			pass = false;
		}
	}

	public void OnGUI (){
		// The && order means GUI.Button runs only while coll is set and the enemy flag is false,
		// so the button is otherwise not drawn at all.
		if (coll && EnemyCollision.enemy == false && GUI.Button (new Rect (Screen.width * 0.45f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.15f), "Pessanger")) {
			waypoint.SetActive (true);
			pass = true;
		}
	}
}
