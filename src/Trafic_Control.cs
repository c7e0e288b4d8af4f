using UnityEngine;

public class Trafic_Control : MonoBehaviour {
	private GameObject truckGameObj;
	private Rigidbody2D truckBody;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps the speed but points the velocity along the body's local up axis, e.g. z = 0 moves
		// straight up in +y.
		rigidbody2D.velocity=new Vector2(rigidbody2D.velocity.magnitude*Mathf.Cos(Mathf.Deg2Rad*(transform.eulerAngles.z+90)),rigidbody2D.velocity.magnitude*Mathf.Sin(Mathf.Deg2Rad*(transform.eulerAngles.z+90)));
	}
	void OnCollisionEnter2D(Collision2D coll) {
		
	}
}
