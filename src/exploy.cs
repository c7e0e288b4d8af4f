using UnityEngine;

/// <summary>
/// Exploding car. A hard hit pushes the other body, raises drag, spawns an explosion and may count
/// toward the mission. After that, the trigger pushes cars inside its growing radius.
/// </summary>
public class exploy : MonoBehaviour
{
	public Sprite Damage,DestroyCar;
	public float explosion_delay = 1.0f;
	public float explosion_rate = 1.0f;
	public float explosion_max_size = 1.0f;
	public float explosion_speed = 1.0f;
	
	public float current_radius;
	
	CircleCollider2D explosion_radius;
	
	public bool isBlast;
	
	Sprite exploycar;
	SpriteRenderer SR;
	public int targetCars;
	public static int MISSION_CAR_DESTROY_COUNT=0;
	private string hitNames = string.Empty;
	public static bool exploded = false;

	void Start ()
	{
		hitNames = string.Empty;
		explosion_radius = gameObject.GetComponent<CircleCollider2D>();
		SR = GetComponent<SpriteRenderer>();
	}
	void FixedUpdate ()
	{
		

		// The radius grows by explosion_rate each physics step and can overshoot the maximum, e.g.
		// rate 0.3 and max 1 stop at 1.2.
		if (current_radius < explosion_max_size) {
			 current_radius += explosion_rate;
		}

		explosion_radius.radius = current_radius;

	}

	void OnCollisionEnter2D(Collision2D col){
		// A hit counts when speed*mass*100 exceeds 2000 (mass 1 needs speed above 20), or when the
		// other object is tagged Player.
		if ((col.gameObject.rigidbody2D != null && col.gameObject.rigidbody2D.velocity.magnitude * col.gameObject.rigidbody2D.mass*100 > 2000) || col.gameObject.tag == "Player") { 
			// A non-empty hitNames marks this car as triggered, which turns on the pushes in
			// OnTriggerStay2D.
			hitNames += col.gameObject.name;
			Vector2 p1 = col.gameObject.transform.position; // FIND POSITION OF FIRST OBJECT
			Vector2 p2 = gameObject.transform.position; // FIND POSITION OF SECOND OBJECT    
			Vector2 dif = p1 - p2;               // FIND DIFFERENCE BETWEEN FIRST AND SECOND OBJECTS
			float force = 450/dif.magnitude;               // CONVERT DISTANCE AS A SCALAR AND RETURN A MAGNITUDE
			
			if (col.gameObject.rigidbody2D != null) {
				if (rigidbody2D == null) {
					col.gameObject.rigidbody2D.AddForce (dif *50* force);               // ADD FORCE TO THE RIGIDBODY BASED ON THE DIF AND FORCE
				}
				else{
					col.gameObject.rigidbody2D.AddForce (dif *rigidbody2D.mass* force);               // ADD FORCE TO THE RIGIDBODY BASED ON THE DIF AND FORCE
					gameObject.rigidbody2D.drag=4;
					gameObject.rigidbody2D.angularDrag = 1;
				}
				exploded = true;
				col.gameObject.rigidbody2D.drag=4;
				col.gameObject.rigidbody2D.angularDrag = 1.5f;
				targetCars ++;
				transform.parent=null;
				Instantiate(Resources.Load("SmallCarExplosion"),new Vector3(transform.position.x, transform.position.y, -7),Quaternion.identity);
				// An empty MISSION_CAR counts every destroyed car; otherwise only cars whose name
				// contains it are counted.
				if((gameObject.name.Contains(GameControler.MISSION_CAR) && GameControler.MISSION_CAR != null) || GameControler.MISSION_CAR == string.Empty){
					MISSION_CAR_DESTROY_COUNT++;
				}
				// This removes only this script after 0.2 s; the car object stays.
				Destroy (this,.2f);
			}
			SR.sprite = DestroyCar;
		}
		else if(SR.sprite != DestroyCar){
			SR.sprite = Damage;
			if(transform.parent!=null && (gameObject.name).Contains("car")){
				transform.parent = null;
				if (rigidbody2D != null) {
					rigidbody2D.velocity = new Vector2(5* Mathf.Cos ( Mathf.Deg2Rad * ( transform.eulerAngles.z + 90 )),5 * Mathf.Sin ( Mathf.Deg2Rad * ( transform.eulerAngles.z + 90 )));
				}
			}
		}
	}

	void OnTriggerStay2D(Collider2D col){
		if(hitNames != string.Empty){
				hitNames += col.gameObject.name;
				Vector2 p1 = col.gameObject.transform.position; // FIND POSITION OF FIRST OBJECT
				Vector2 p2 = gameObject.transform.position; // FIND POSITION OF SECOND OBJECT    
				Vector2 dif = p1 - p2;               // FIND DIFFERENCE BETWEEN FIRST AND SECOND OBJECTS
			float force = 10/dif.magnitude;               // CONVERT DISTANCE AS A SCALAR AND RETURN A MAGNITUDE
			if((col.gameObject.name).Contains("car") && col.gameObject.rigidbody2D != null){
				if (rigidbody2D == null) {
					col.gameObject.rigidbody2D.AddForce (dif *50* force);               // ADD FORCE TO THE RIGIDBODY BASED ON THE DIF AND FORCE
				}
				else{
					col.gameObject.rigidbody2D.AddForce (dif *rigidbody2D.mass* force);               // ADD FORCE TO THE RIGIDBODY BASED ON THE DIF AND FORCE
					gameObject.rigidbody2D.drag=4;
					gameObject.rigidbody2D.angularDrag = 1;
				}
				exploded = true;
				col.gameObject.rigidbody2D.drag=1.5f;
				col.gameObject.rigidbody2D.angularDrag = 0.5f;
				targetCars ++;
				transform.parent=null;
			}				
		}
	}
}
