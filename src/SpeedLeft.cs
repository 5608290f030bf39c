/*
 * Entering a "Finish"-tagged trigger clears the Speedlimit.limit flag, which hides its label.
 */
using UnityEngine;

[System.Serializable]
public class SpeedLeft : MonoBehaviour {

	void  Start (){

	}
	
	void  Update () {

	}

	void  OnTriggerEnter ( Collider collider  ){
		
		if(collider.gameObject.tag=="Finish")
			Speedlimit.limit=false;
	}
}
