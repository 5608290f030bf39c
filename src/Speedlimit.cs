/*
 * Sets the static limit flag on entering a "Finish"-tagged trigger and shows a speed-limit label
 * while it is set.
 */
using UnityEngine;

[System.Serializable]
public class Speedlimit : MonoBehaviour {
	public static bool limit;
		
		void  Start (){

			// Static values outlive scene reloads, so the flag is reset here.
			limit=false;
		}
		
		void  Update () {

		}
		
		void  OnTriggerEnter ( Collider collider  ){
			
			if(collider.gameObject.tag=="Finish")
				limit=true;
		}
		 void  OnGUI () {
			if(limit)
				GUI.Label(new Rect(Screen.width *0.4f, Screen.height *0.1f, Screen.width *0.6f, Screen.height *0.3f),"<size=25>Speed Limit : 50</size>");			
		}
}
