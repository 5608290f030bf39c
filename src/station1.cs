/*
 * Station trigger. When anything not tagged "Respawn" enters, it marks the train as in the
 * station, and on the first entry since the last reset it spawns four passenger prefabs at fixed
 * positions. While the station is occupied and the enemy flag is clear, a button shows the
 * waypoint object and sets pass. When "Train3" exits, the clones are removed by name and the
 * counters reset.
 */
using UnityEngine;


[System.Serializable]
public class station1 : MonoBehaviour {

	public bool coll;
	public  GameObject waypoint;
	public  GameObject joan2;
	public  GameObject joan3;
	public  GameObject joan1;
	public  GameObject joan;
	public int a;
	public static bool pass;


	  void  Start (){
	      waypoint.SetActive(false);
	}

	 void  OnTriggerEnter ( Collider collider  ){
	
	if(collider.gameObject.tag=="Respawn")
		return;
	else{
			coll=true;

			// a counts entries, so later entries before a reset spawn nothing.
			if(a==0){
				GameOver.inStation=true;
				GameOver.stopped=false;
					Instantiate(joan2, new Vector3(115.8737f  , 1.25f ,75.70319f) ,Quaternion.Euler (0,0,0));
					Instantiate(joan3, new Vector3(112.45f  , 1.2f ,75.7f) ,Quaternion.Euler (0,0,0));
					Instantiate(joan, new Vector3(114  , 1.25f ,75.70319f) ,Quaternion.Euler (0,0,0));
					Instantiate(joan1, new Vector3(110.45f  , 1.2f ,75.7f) ,Quaternion.Euler (0,0,0));
			}
			a++;
	}
	}
	  void  OnTriggerExit ( Collider collider  ){
		coll=false;
	      // Any exit hides the waypoint, not only Train3's.
	      waypoint.SetActive(false);

		if(collider.gameObject.name=="Train3"){

			// Instantiate names copies with a "(Clone)" suffix. Find returns one match, so each
			// call removes one clone.
			Destroy(GameObject.Find("Joan(Clone)"));
			Destroy(GameObject.Find("Joan 1(Clone)"));
			Destroy(GameObject.Find("Joan 2(Clone)"));
			Destroy(GameObject.Find("Joan 3(Clone)"));
			EnemyCollision.enemy=false;
			a=0;
			pass=false;
		}
	}


	 void OnGUI(){

	if(coll && EnemyCollision.enemy==false){
		// GUI.Button returns true on the frame the button is clicked.
		if (GUI.Button(new Rect(Screen.width *0.45f,  Screen.height *0.45f , Screen.width *0.15f , Screen.height *0.15f), "Pessanger"))
		{	
			waypoint.SetActive(true);
			pass=true;
		}
	}
	}
}
