/*
 * Spawns six prefabs in a row along the z axis, all at x -106.85 and turned 270 degrees, when a
 * collider without the Respawn tag enters. While a collider is inside, it offers a button that
 * activates the waypoint and sets the static pass flag. When Train3 leaves, the clones are removed
 * and the counter, enemy flag and pass are reset.
 */
using UnityEngine;
using System;

[Serializable]
public class station8 : MonoBehaviour {
	public bool     coll;
	public GameObject   waypoint;
	public GameObject   joan;
	public GameObject   joan1;
	public GameObject   joan2;
	public GameObject   joan3;
	public GameObject   joan4;
	public GameObject   joan5;
    [NonSerializedAttribute]
    public static bool      pass;
	/// <summary>
	/// The spawn block runs only while this is zero. Each entry adds one, and only a Train3 exit
	/// sets it back.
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
			// The z values run from 7.5 to 14.72, so the six clones line up over about 7.2 units.
			Instantiate(joan, new Vector3(-106.85f, 1.2f, 11.73f), Quaternion.Euler(0,270,0));
			Instantiate(joan1, new Vector3(-106.85f, 1.2f, 10.42f), Quaternion.Euler(0,270,0));
			Instantiate(joan2, new Vector3(-106.85f, 1.2f, 8.73f), Quaternion.Euler(0,270,0));
			Instantiate(joan3, new Vector3(-106.85f, 1.2f, 13.42f), Quaternion.Euler(0,270,0));
			Instantiate(joan4, new Vector3(-106.85f, 1.2f, 7.5f), Quaternion.Euler(0,270,0));
			Instantiate(joan5, new Vector3(-106.85f, 1.2f, 14.72f), Quaternion.Euler(0,270,0));
		}
		a=a+1;
    }

	public void OnTriggerExit(Collider collider){
		coll = false;
		waypoint.SetActive (false);
		// GameObject.Find returns one active object per name, so each Destroy call removes at most
		// one clone.
		if (collider.gameObject.name == "Train3") {
			Destroy (GameObject.Find ("Joan(Clone)"));
			Destroy (GameObject.Find ("Joan 1(Clone)"));
			Destroy (GameObject.Find ("Joan 2(Clone)"));
			Destroy (GameObject.Find ("Joan 3(Clone)"));
			Destroy (GameObject.Find ("Joan 4(Clone)"));
			Destroy (GameObject.Find ("Joan 5(Clone)"));
			a = 0;
			EnemyCollision.enemy = false;
			pass = false;
		}
	}

	public void OnGUI (){
		// Clicking sets pass, which is static and therefore shared by every station8 instance.
		if (coll && EnemyCollision.enemy == false && GUI.Button (new Rect (Screen.width * 0.45f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.15f), "Pessanger")) {
			waypoint.SetActive (true);
			pass = true;
		}
	}
}
