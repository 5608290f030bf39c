/*
 * Station trigger with five passenger prefabs. A first entry by anything not tagged "Respawn"
 * resets GameOver's in-station flags and spawns the prefabs in a row at z 267.03. While occupied
 * and the enemy flag is clear, a button shows the waypoint and sets pass. Train3 exiting destroys
 * the clones and resets the counters.
 */
using UnityEngine;

[System.Serializable]
public class station3 : MonoBehaviour {

	public bool coll;
	public  GameObject waypoint;
		public  GameObject joan;
	public  GameObject joan1;
		public  GameObject joan2;
		public  GameObject joan3;
		public  GameObject joan4;
public int a;
public static bool pass;
	
	  void  Start (){
	      waypoint.SetActive(false);
	}


	 void  OnTriggerEnter ( Collider collider  ){

	// Respawn-tagged colliders are ignored entirely.
	if(collider.gameObject.tag=="Respawn")
		return;

	else{
			coll=true;
			// a is 0 only after Start or Train3's exit, so spawning happens once per visit.
			if(a==0){
				GameOver.inStation=true;
				GameOver.stopped=false;
				Instantiate(joan2, new Vector3(-182.31f , 1.2f , 267.03f) ,Quaternion.Euler (0,0,0));
				Instantiate(joan3, new Vector3(-180.11f , 1.2f , 267.03f) ,Quaternion.Euler (0,0,0));
				Instantiate(joan, new Vector3(-184.31f , 1.2f , 267.03f) ,Quaternion.Euler (0,0,0));
				Instantiate(joan1, new Vector3(-178.11f , 1.2f , 267.03f) ,Quaternion.Euler (0,0,0));
				Instantiate(joan4, new Vector3(-185.31f , 1.2f , 267.03f) ,Quaternion.Euler (0,0,0));
			}
			a++;
	}
	}
	 void  OnTriggerExit ( Collider collider  ){
 	coll =false;
	      // Hidden on any exit, whichever collider leaves.
	      waypoint.SetActive(false);

			if(collider.gameObject.name=="Train3"){
			// Each Find returns at most one object carrying the "(Clone)" name Instantiate gives.
			Destroy(GameObject.Find("Joan(Clone)"));
			Destroy(GameObject.Find("Joan 1(Clone)"));
			Destroy(GameObject.Find("Joan 2(Clone)"));
			Destroy(GameObject.Find("Joan 3(Clone)"));
			Destroy(GameObject.Find("Joan 4(Clone)"));
				a=0;

			EnemyCollision.enemy=false;
			pass=false;
		}
	}

	 void OnGUI(){

	// The button stays hidden while EnemyCollision.enemy is set.
	if(coll && EnemyCollision.enemy==false){
		if (GUI.Button(new Rect(Screen.width *0.45f,  Screen.height *0.45f , Screen.width *0.15f , Screen.height *0.15f), "Pessanger"))
		{	
			waypoint.SetActive(true);
			pass=true;
		}
	}
	}
}
