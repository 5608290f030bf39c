/*
 * Each frame moves this carriage forward at TrainMove's shared moveSpeed and turns it gradually
 * toward the train transform.
 */
using UnityEngine;

[System.Serializable]
public class DabbaMove : MonoBehaviour {
    public Transform train;	
	public float speed =5;
	void  Update (){
		move ();	
	}
    public void  move (){


        Quaternion rotation = Quaternion.LookRotation (train.position - transform.position);
        transform.Translate(Vector3.forward * TrainMove.moveSpeed * Time.deltaTime);
        // A Slerp fraction of speed*deltaTime eases the turn instead of snapping to it.
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, speed * Time.deltaTime);
				
		}
}
