using UnityEngine;

/// <summary>
/// Drives down at 5 units/s and wraps from below -9 to 13, but only while
/// launcher.isCarCanMoveCheck holds.
/// </summary>
public class MoveCarsBottom : MonoBehaviour {
	
	// Use this for initialization
	public static string TAGNAME = "Tagless";
	void Start () {
		rigidbody2D.velocity = new Vector2 (0f, -5f);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.y < -9f && launcher.isCarCanMoveCheck) {
			transform.position = new Vector3 (transform.position.x, 13f, 0f);
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll){ 
		
		// Hitting the player flags a crash and records this car's tag.
		if (coll.gameObject.tag == "Player") {
			exploy.exploded = true;
			TAGNAME = gameObject.tag; 
		}

		Rigidbody2D otherBody = coll.gameObject.GetComponent<Rigidbody2D>();
		
		// A moving body with mass gets drag so it slows after the hit.
		if (otherBody != null && KineticEnergy(otherBody)>0f) {
			
			otherBody.drag =1f; 
			
			TAGNAME = gameObject.tag; 
		}
		
		
	}
	
	// Camputes Kinetic energy given the mass and speed of and object 
	public static float KineticEnergy(Rigidbody2D rb) 
	{
		return .5f * rb.mass * (Mathf.Pow(rb.velocity.magnitude, 2)); 
	}
}
