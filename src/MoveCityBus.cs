/*
 * Steers a bus along its facing and destroys it once it leaves the square from -15 to 15 on both
 * axes.
 */
using UnityEngine;

public class MoveCityBus : MonoBehaviour {

	// Use this for initialization
	public static string TAGNAME = "Tagless";
	private bool IsColliderOther;
	private bool IsVelocity;

	void Start () {	
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.x > 15 || transform.position.x < -15 || transform.position.y > 15 || transform.position.y < -15) {
			Destroy(gameObject);
		}

		if (!IsVelocity) {
			// The velocity keeps its speed but points at z rotation plus 90 degrees; at rotation 0
			// a speed of 4 gives (0, 4).
			rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.magnitude * Mathf.Cos (Mathf.Deg2Rad * (transform.eulerAngles.z + 90)), rigidbody2D.velocity.magnitude * Mathf.Sin (Mathf.Deg2Rad * (transform.eulerAngles.z + 90)));
		} else if (IsColliderOther) {
			if (!IsVelocity) {
				rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.magnitude * Mathf.Cos (Mathf.Deg2Rad * (transform.eulerAngles.z + 90)), rigidbody2D.velocity.magnitude * Mathf.Sin (Mathf.Deg2Rad * (transform.eulerAngles.z + 90)));
			}
		} 
		// Once speed drops below 2, IsVelocity latches true and the steering above stops for good.
		if (rigidbody2D.velocity.magnitude < 2) {
			IsVelocity =true;
		}
	}
		
}
