/*
 * Starts this object's body moving left at 5 units per second.
 */
using UnityEngine;

public class trainMov : MonoBehaviour {

	GameObject newTrainObj;
	public float nextTrainTime = 2f;
	public Vector2 position ;

	// Use this for initialization
	void Start () {
		rigidbody2D.velocity=new Vector2(-5,0);		 
	}	 
	void Update () {
	}
}
