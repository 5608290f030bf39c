/*
 * Ends the game when the train enters a "Finish"-tagged trigger faster than 20.16. It shows "Speed
 * fast" and loads MainPage one second later. The flags are reset only in Start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameOver1 : MonoBehaviour { 
	public static bool slowEnough = true;
	public static bool stopped;

	void  Start (){ 
		slowEnough=true;
		stopped=false;
	}

	void  Update () {


	}	
		
	void  OnTriggerEnter ( Collider collider  ){
		
		// At exactly 20.16 or slower, nothing changes.
		if(collider.gameObject.tag=="Finish" && TrainMove.moveSpeed > 20.16f){
		stopped=false;
		slowEnough=false;
		}	
	}
		
	 void  OnGUI (){
		
		if(!slowEnough && !stopped){
			GUI.Label(new Rect(Screen.width *0.4f, Screen.height *0.2f, Screen.width *0.6f, Screen.height *0.3f),"<size=60>Speed fast</size>");
				StartCoroutine(gameOver()); 
			}
	}
		
	
	 public IEnumerator gameOver(){
			
			if(!slowEnough && !stopped)
				{
				yield return new WaitForSeconds (1);
				Application.LoadLevel("MainPage");	
				
	
			}
		}
}
