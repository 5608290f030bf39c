/*
 * Station trigger with seven passenger prefabs. They are placed mostly along x -263.55 and rotated
 * 270 degrees about Y. Entry by anything not tagged "Respawn" marks the station occupied, resets
 * GameOver's flags and spawns the prefabs once per visit. While occupied and no enemy is flagged,
 * a centred button reveals the waypoint and sets the static pass. When "Train3" exits, each clone
 * is destroyed by name and a, pass and the enemy flag are reset.
 */
using UnityEngine;

[System.Serializable]
public class station5 : MonoBehaviour {

	public bool coll;
	public  GameObject waypoint;
	public  GameObject joan;
	public  GameObject joan1;
	public  GameObject joan2;
	public  GameObject joan3;
	public  GameObject joan4;
	public  GameObject joan5;
	public  GameObject joan6;
public int a;
public static bool pass;

	  void  Start (){
	      waypoint.SetActive(false);

		}

	 void  OnTriggerEnter ( Collider collider  ){

	// A Respawn-tagged collider returns early, so it neither occupies the station nor increments
	// a.
	if(collider.gameObject.tag=="Respawn")
		return;
	else{
			coll=true;
			// For example, two entries before Train3 leaves give a=2 and a single spawn.
			if(a==0){
				GameOver.inStation=true;
				GameOver.stopped=false;
				Instantiate(joan, new Vector3(-263.55f , 1.2f , 107.07f) ,Quaternion.Euler (0,270,0));
				Instantiate(joan1, new Vector3(-263.55f , 1.2f , 105.5f) ,Quaternion.Euler (0,270,0));
				Instantiate(joan2, new Vector3(-263.55f , 1.2f , 108.5f) ,Quaternion.Euler (0,270,0));
				Instantiate(joan3, new Vector3(-263.55f , 1.2f , 104.09f) ,Quaternion.Euler (0,270,0));
				Instantiate(joan4, new Vector3(-263.55f ,1.2f , 102.5f) ,Quaternion.Euler (0,270,0));
				Instantiate(joan5, new Vector3(-263.55f , 1.2f , 110.09f) ,Quaternion.Euler (0,270,0));
				// This prefab alone sits at x -262.55.
				Instantiate(joan6, new Vector3(-262.55f ,1.2f , 111.09f) ,Quaternion.Euler (0,270,0));
			}
			a++;
	}
	}
	  void  OnTriggerExit ( Collider collider  ){
	  	  	coll=false;
	      // Every exit hides the waypoint, whichever collider leaves.
	      waypoint.SetActive(false);

		if(collider.gameObject.name=="Train3"){
			// Instantiate appends "(Clone)" to names; each Find removes only one match.
			Destroy(GameObject.Find("Joan(Clone)"));
			Destroy(GameObject.Find("Joan 1(Clone)"));
			Destroy(GameObject.Find("Joan 2(Clone)"));
			Destroy(GameObject.Find("Joan 3(Clone)"));
			Destroy(GameObject.Find("Joan 4(Clone)"));
			Destroy(GameObject.Find("Joan 5(Clone)"));
			Destroy(GameObject.Find("Joan 6(Clone)"));
			// Resetting a lets the next visit spawn passengers again.
			a=0;
				EnemyCollision.enemy=false;
			pass=false;
		}
	}

	 void OnGUI(){

	if(coll && EnemyCollision.enemy==false){
		// The button appears only while coll is true and the enemy flag is false.
		if (GUI.Button(new Rect(Screen.width *0.45f,  Screen.height *0.45f , Screen.width *0.15f , Screen.height *0.15f), "Pessanger"))
		{	
			waypoint.SetActive(true);
			pass=true;
		}
	}
	}
}
