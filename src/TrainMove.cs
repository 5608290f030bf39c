/*
 * Moves the train along the children of pathGroup, steering toward the current waypoint and
 * advancing once within minWaypointDistance. Speed is kept in the static moveSpeed, which
 * carriages and the game-over scripts read. Button callbacks raise or lower moveSpeed and the
 * displayed speedo. While GameOver reports the train outside a station and not stopped, Update
 * brakes it automatically.
 */
using UnityEngine;

[System.Serializable]
public class TrainMove : MonoBehaviour {
	public Transform[] path;
	public Transform pathGroup;
	public GameObject audio1;

	public int  curWaypoint;
	public int  maxWaypoint;

	public float minWaypointDistance = 0.1f ;
	/// <summary>
	/// 0 means halted; running speeds start at 12.
	/// </summary>
	public static float moveSpeed ;
	
	public int speed = 5;
	public int speedo ;
	/// <summary>
	/// Accumulator behind speedo. Each step is 0.3065134, so going from 0.25 to 80 takes about 261
	/// calls.
	/// </summary>
	public float s=0.25f;
		public static bool run;
		
		void  Start (){
			
			
			GetPath ();
			
			maxWaypoint = path.Length;
			audio1.SetActive(false);
			moveSpeed=0;
			EnemyCollision.count=0;
		}
		
		void  Update () {
	   
		if(!GameOver.inStation && !GameOver.stopped){
			// Above 12 the speed decays by 2 per second, below 12 it drops to 0, and exactly 12 is
			// left unchanged.
			if(moveSpeed>12)
				moveSpeed-=Time.deltaTime*2;
			else if(moveSpeed<12)
			{
				audio1.SetActive(false);
				moveSpeed=0;
			}
				
			// Only the displayed value is zeroed; s keeps its value.
			speedo=0;
		}
		
			move ();
			
		}
		
		
		 void GetPath (){
			var  b = 0;
			Transform[] _path = pathGroup.GetComponentsInChildren<Transform>();
			// One slot fewer because pathGroup itself is among the results and is skipped.
			path = new Transform[_path.Length-1];
			
			foreach (Transform node in _path)
			{
				if (node != pathGroup)
				{
					this.path[b] = node;
					b++;
				}
			}
		}
		
		
		  void  move (){
			
			// Wraps to the first waypoint before path is indexed.
			if (curWaypoint == maxWaypoint)
			{
				curWaypoint = 0;
			}
			
			transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
			Quaternion rotation = Quaternion.LookRotation(path[curWaypoint].position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, speed * Time.deltaTime);	
			

			// The target advances only once the train is within minWaypointDistance.
			if(Vector3.Distance (transform.position, path[curWaypoint].position) > minWaypointDistance)
			{
			}
			else
			{
				if (curWaypoint == maxWaypoint)
				{
					curWaypoint = 0;
				}
				else
				{	
					curWaypoint++;
				}
			}
			
			
		}
		 public void btnPress()
		{
			// From rest the speed jumps to 12, then rises by 0.05 per call while below 25.
			if(moveSpeed==0)
				moveSpeed=12;
			
			if(moveSpeed < 25){
				audio1.SetActive(true);
				moveSpeed +=0.05f;
			}
			if(speedo<80)
			{
				s+=0.3065134f;
				speedo=(int)s;
			}
		}
		
		public void btnUp()
		{
			if(speedo<80)speedo=(int)s;
		}
		
		public void btnPress1()
		{
			
			// Each call takes off 0.05. At or below 12.05 the speed is cut to 0: for example,
			// 12.04 drops straight to 0 and the audio goes off.
			if(moveSpeed>12.05f)
			moveSpeed-=0.05f;
			else if(moveSpeed<12.1f)
			{
				audio1.SetActive(false);
				moveSpeed=0;
			}
			if(speedo>0)
			{
				s-=0.3065134f;
				speedo=(int)s;
			}
			
		}
		
		public void btnUp1()
		{
			// Releasing the brake below 12 halts the train completely.
			if(moveSpeed<12)
			{
				audio1.SetActive(false);
				moveSpeed=0;
			}
			if(speedo>0){
				
				speedo=(int)s;
				}
			
			
		}
		
		void OnGUI(){
		GUI.Label(new Rect(Screen.width *0.01f, Screen.height *0.1f, Screen.width *0.5f, Screen.height *0.15f),"<size=25>Score:"+EnemyCollision.count+"</size>");
		GUI.Label(new Rect(Screen.width *0.75f, Screen.height *0.1f, Screen.width *0.5f, Screen.height *0.15f),"<size=25>Speed : "+speedo+"</size>");
			
			
		}	
}
