using UnityEngine;

/// <summary>
/// Drives left at 5 units/s and wraps from x below -10 to 21 while launcher.isCarCanMoveCheck
/// holds; no tag is recorded.
/// </summary>
public class MoveCarsRightWay : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		rigidbody2D.velocity = new Vector2 (-5f, 0f);
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.x < -10f && launcher.isCarCanMoveCheck) {
			transform.position = new Vector3 (21f, transform.position.y, 0f);
		}
	}

	void OnCollisionEnter2D(Collision2D coll){ 
		
		if (coll.gameObject.tag == "Player") {
			exploy.exploded= true;
		}
		Rigidbody2D otherBody = coll.gameObject.GetComponent<Rigidbody2D>();
		
		// A moving body with mass gets drag so it slows after the hit.
		if (otherBody != null && KineticEnergy(otherBody)>0f) {
			
			otherBody.drag =1f; 
			
		}
	}
		
	// Camputes Kinetic energy given the mass and speed of and object 
	public static float KineticEnergy(Rigidbody2D rb) 
	{
		return .5f * rb.mass * (Mathf.Pow(rb.velocity.magnitude, 2)); 
	}
}
