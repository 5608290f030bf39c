/*
 * Tracks whether the train is inside a "Finish"-tagged trigger and whether it has halted there.
 * Leaving the trigger without halting shows Game Over and reloads MainPage after one second. The
 * station scripts also set these static flags, and TrainMove brakes while both are false.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameOver : MonoBehaviour { 
	public static bool inStation = true;
	public static bool stopped;

	void  Start (){ 
		inStation=true;
		stopped=false;
	}

	void  Update () {

	}	
	
	void  OnTriggerStay ( Collider collider  ){
		 // stopped is set only while inside the trigger at a speed of exactly zero.
		 if (collider.gameObject.tag=="Finish" && TrainMove.moveSpeed==0)
		stopped=true;
		
	}

	

	void  OnTriggerEnter ( Collider collider  ){
		
		if(collider.gameObject.tag=="Finish")
		inStation=true;
		
	}
	void  OnTriggerExit ( Collider collider  ){
		if(collider.gameObject.tag=="Finish")
		inStation=false;
		
	}
	
	 void  OnGUI (){
		
		if(!inStation && !stopped){
				GUI.Label(new Rect(Screen.width *0.4f, Screen.height *0.2f, Screen.width *0.6f, Screen.height *0.3f),"<size=60>Game Over</size>");
				// OnGUI can run several times per frame, so a new coroutine starts on each call
				// while the condition holds.
				StartCoroutine(gameOver()); 
			}
	}
		
	
	 public IEnumerator gameOver(){
			
			if(!inStation && !stopped)
			{	
				yield return new WaitForSeconds (1);
				Application.LoadLevel("MainPage");	
				
	
			}
		}
}
