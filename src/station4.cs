/*
 * Station trigger with four passenger prefabs. They are placed along x -362.467 and turned 270
 * degrees about Y. Entry by anything not tagged "Respawn" resets GameOver's in-station flags and,
 * on the first entry, spawns the prefabs. While occupied and the enemy flag is clear, a button
 * reveals the waypoint and sets pass. Train3 exiting removes the clones and clears a, pass and the
 * enemy flag.
 */
using UnityEngine;

[System.Serializable]
public class station4 : MonoBehaviour {

	public bool coll;
	public  GameObject waypoint;
	public  GameObject joan;
	public  GameObject joan1;

	public  GameObject joan2;
	public  GameObject joan3;
public int a;
public static bool pass;



	  void  Start (){
	      waypoint.SetActive(false);

		}

	 void  OnTriggerEnter ( Collider collider  ){

	// Respawn-tagged colliders leave coll and a unchanged.
	if(collider.gameObject.tag=="Respawn")
		return;
	else{
			coll=true;
			// Later entries before a reset skip spawning.
			if(a==0){
				GameOver.inStation=true;
				GameOver.stopped=false;
				Instantiate(joan2, new Vector3(-362.467f , 1.2f , 180.363f) ,Quaternion.Euler (0,270,0));
				Instantiate(joan3, new Vector3(-362.467f , 1.2f , 177.444f) ,Quaternion.Euler (0,270,0));
				Instantiate(joan, new Vector3(-362.467f , 1.2f , 178.9f) ,Quaternion.Euler (0,270,0));
				Instantiate(joan1, new Vector3(-362.467f , 1.2f , 181.444f) ,Quaternion.Euler (0,270,0));

				}
			a++;
	}
	}
	 void  OnTriggerExit ( Collider collider  ){
	  	// Any exit clears coll, so the button disappears.
	  	coll=false;
	      waypoint.SetActive(false);
		if(collider.gameObject.name=="Train3"){
			// Each call destroys the first object found with that "(Clone)" name.
			Destroy(GameObject.Find("Joan(Clone)"));
			Destroy(GameObject.Find("Joan 2(Clone)"));
			Destroy(GameObject.Find("Joan 1(Clone)"));
			Destroy(GameObject.Find("Joan 3(Clone)"));
			a=0;
			EnemyCollision.enemy=false;
			pass=false;
		}
	}

	 void OnGUI(){

	// The button is shown only while occupied with the enemy flag false.
	if(coll && EnemyCollision.enemy==false){
		if (GUI.Button(new Rect(Screen.width *0.45f,  Screen.height *0.45f , Screen.width *0.15f , Screen.height *0.15f), "Pessanger"))
		{	
			waypoint.SetActive(true);
			pass=true;
		}
	}
	}
}
