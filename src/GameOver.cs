using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameOver : MonoBehaviour { 
	/// <summary>
	/// True while inside a Finish zone; leaving one sets it false.
	/// </summary>
	public static bool gameend = true;
	public static bool notstop;

	void  Start (){ 
		gameend=true;
		notstop=false;
	}

	void  Update () {

	}	
	
	/// <summary>
	/// Standing still inside a Finish zone counts as stopped, which keeps the game going after
	/// leaving.
	/// </summary>
	void  OnTriggerStay ( Collider collider  ){
		 if (collider.gameObject.tag=="Finish" && TrainMove.moveSpeed==0)
		notstop=true;
		
	}

	

	void  OnTriggerEnter ( Collider collider  ){
		
		if(collider.gameObject.tag=="Finish")
		gameend=true;
		
	}
	void  OnTriggerExit ( Collider collider  ){
		if(collider.gameObject.tag=="Finish")
		gameend=false;
		
	}
	
	 /// <summary>
	 /// Game over shows while the train is outside every Finish zone without having stopped in one;
	 /// a new coroutine starts on every OnGUI call while this holds.
	 /// </summary>
	 void  OnGUI (){
		
		if(!gameend && !notstop){
				GUI.Label(new Rect(Screen.width *0.4f, Screen.height *0.2f, Screen.width *0.6f, Screen.height *0.3f),"<size=60>Game Over</size>");
				StartCoroutine(gameOver()); 
			}
	}
		
	
	 public IEnumerator gameOver(){
			
			if(!gameend && !notstop)
			{	
				// The one-second wait lets the message show before the main menu loads.
				yield return new WaitForSeconds (1);
				Application.LoadLevel("MainPage");	
				
	
			}
		}
}
