/*
 * Station trigger with six passenger prefabs. A first entry by anything not tagged "Respawn"
 * resets GameOver's flags and spawns the prefabs in a row at z 267.54. While occupied and the
 * enemy flag is clear, a centred button reveals the waypoint and sets pass. When "Train3" leaves,
 * the clones are destroyed by name and a, pass and the enemy flag are cleared.
 */
using UnityEngine;

[System.Serializable]
public class station2 : MonoBehaviour {

	public bool coll;
	public  GameObject waypoint;
	public  GameObject joan;
	public  GameObject joan1;
	public  GameObject joan2;
	public  GameObject joan3;
	public  GameObject joan4;
	public  GameObject joan5;
	public int a;
	public static bool pass;



	  void  Start (){
	      waypoint.SetActive(false);
	}
	  void  OnTriggerEnter ( Collider collider  ){

	// Respawn-tagged colliders neither occupy the station nor count as entries.
	if(collider.gameObject.tag=="Respawn")
		return;
	else{
			coll=true;
			// Spawning happens only when a is 0, so re-entering before Train3 exits adds no
			// duplicates.
			if(a==0){
				GameOver.inStation=true;
				GameOver.stopped=false;
				Instantiate(joan, new Vector3(-78.78f , 1.2f , 267.54f) ,Quaternion.Euler (0,0,0));
				Instantiate(joan1, new Vector3(-81.19f , 1.2f , 267.54f) ,Quaternion.Euler (0,0,0));
				Instantiate(joan2, new Vector3(-77.78f , 1.2f , 267.54f) ,Quaternion.Euler (0,0,0));
				Instantiate(joan3, new Vector3(-79.19f , 1.2f , 267.54f) ,Quaternion.Euler (0,0,0));
				Instantiate(joan4, new Vector3(-80.78f , 1.2f , 267.54f) ,Quaternion.Euler (0,0,0));
				Instantiate(joan5, new Vector3(-82.19f , 1.2f , 267.54f) ,Quaternion.Euler (0,0,0));
			}
			a++;
	}
	}
	  void  OnTriggerExit ( Collider collider  ){
	  	coll=false;
	      // Every exiting collider hides the waypoint and clears coll, even if another remains
	      // inside.
	      waypoint.SetActive(false);
		if(collider.gameObject.name=="Train3"){
			
			// Names follow Unity's "(Clone)" suffix; only the first match per name is destroyed.
			Destroy(GameObject.Find("Joan 2(Clone)"));
			Destroy(GameObject.Find("Joan 1(Clone)"));
			Destroy(GameObject.Find("Joan(Clone)"));
			Destroy(GameObject.Find("Joan 3(Clone)"));
			Destroy(GameObject.Find("Joan 4(Clone)"));
			Destroy(GameObject.Find("Joan 5(Clone)"));

			a=0;
			EnemyCollision.enemy=false;
			pass=false;
		}

	}

	 /// <summary>
	 /// The button is hidden while EnemyCollision.enemy is true.
	 /// </summary>
	 void OnGUI(){
		if(coll && EnemyCollision.enemy==false ){
		if (GUI.Button(new Rect(Screen.width *0.45f,  Screen.height *0.45f , Screen.width *0.15f , Screen.height *0.15f), "Pessanger"))
			
		{	
			waypoint.SetActive(true);
			pass=true;
		}
	}
	}
}
