/*
 * Spins this object about z by Rotation degrees each frame and spawns a random car as its child
 * every `time` seconds, so the cars ride the spin. Once exploy.exploded is set, spawns are counted
 * up to seven. The seventh schedules LevelComplete or LevelFail three seconds later, depending on
 * MISSION_CAR_DESTROY_COUNT.
 */
using UnityEngine;

public class rotateCar : MonoBehaviour {
	float timeElapsed = 0;
	public Vector3 CarPos;
	public Vector3 CarRotation;
	public float Rotation = 0.2f;
	 
	private float nextCarTime = 1;
	public float time;
	 
	int NoCarAdd = 0;
	float ResultDialog = 100000f;
	 
	public int MissionDestroyCar;
	
	public int start = 1 , end = 35;
	// Use this for initialization
	void Start () {
		nextCarTime = Time.time;
		ResultDialog = 100000f;

		// Pauses time at start, and launcher ignores touches until timeScale is 1.
		Time.timeScale = 0;		
	}
	// Update is called once per frame
	void Update () {
		transform.eulerAngles = new Vector3(0,0,timeElapsed);
		timeElapsed = timeElapsed -Rotation;

		if(Time.time >nextCarTime && NoCarAdd<7){
			nextCarTime = nextCarTime + time;
			 
			// Random.Range on ints excludes end, so the defaults pick car1 to car34.
			GameObject otherCar = Instantiate(Resources.Load("car"+Random.Range(start,end)),CarPos,Quaternion.identity) as GameObject;
			otherCar.transform.parent = transform;
			otherCar.transform.eulerAngles = CarRotation;

			if( exploy.exploded){
				NoCarAdd ++;
			}
			if(NoCarAdd == 7){
				ResultDialog = Time.time + 3f;			
			}
			 
		}

		if(Time.time>ResultDialog && !(GameObject.Find("LevelComplete(Clone") || GameObject.Find("LevelFail(Clone)")) && Time.time > ResultDialog){
			if(exploy.MISSION_CAR_DESTROY_COUNT >= MissionDestroyCar){
				Instantiate(Resources.Load("LevelComplete"));
			}else{
				Instantiate(Resources.Load("LevelFail"));	
			}
			// Pushes the deadline far ahead so the dialog spawns once.
			ResultDialog = Time.time + 1000000;	
			 
		}

	}
}
