/*
 * Lets the player drag this object onto one of two rectangular pads by touch, or by mouse in the
 * Windows editor. Once it is on a pad, it turns toward the pointer, and a later release launches
 * it. Start attaches changeCameraView and launchSpeed and finds the pad. A launch sets a velocity
 * of 25 along targetAngle, makes the collider solid, sets exploy.exploded, and removes the pad,
 * the pointer and this component, after which launchSpeed steers. isOnPad and isCarCanMoveCheck
 * are static and shared by every instance.
 */
using UnityEngine;

public class launcher : MonoBehaviour {

	public static bool isOnPad;
	public static bool isCarCanMoveCheck = true;
	private Vector2 movement;
	/// <summary>
	/// Degrees in world space from Atan2 of movement. The sprite is rotated to targetAngle - 90 so
	/// that its up side faces the pointer.
	/// </summary>
	private float targetAngle;
	private float speed;
	private GameObject padObject;
	private GameObject redPointerObject;
	private GameObject truckGameObj;
	private PhysicsMaterial2D material;
	[SerializeField]
	private float turnSpeed=5f;
	/// <summary>
	/// The bounds are exclusive: a position exactly on an edge counts as off the pad.
	/// </summary>
	public float padPosLeft;
	public float padPosRight;
	public float padPosTop;
	public float padPosBottom;
	public float pad2PosLeft;
	public float pad2PosRight;
	 
	public float pad2PosTop;
	public float pad2PosBottom;

	private Rigidbody2D truckBody;
	private bool isFirst = true;
	private Vector2 moveTowards;
	

	// Use this for initialization

	void Start () {
		GameObject.Find ("Main Camera").AddComponent<changeCameraView> ();
		speed = turnSpeed;
		gameObject.AddComponent<launchSpeed>();
		isOnPad = false;
		padObject = GameObject.FindGameObjectWithTag ("pad");

		material = Resources.Load ("bus_material", typeof(PhysicsMaterial2D)) as PhysicsMaterial2D;
		material.friction = 1;
	}

	void OnMouseUp()  {

		if (Application.platform == RuntimePlatform.WindowsEditor) {

			// Runs on a release after a pointer has been placed. For example, a targetAngle of 90
			// launches with velocity (0, 25).
			if (!isFirst) {
				rigidbody2D.velocity = new Vector2 (25 * Mathf.Cos (Mathf.Deg2Rad * targetAngle), 25 * Mathf.Sin (Mathf.Deg2Rad * targetAngle));

				PolygonCollider2D polyBoxColl = gameObject.GetComponent<PolygonCollider2D> ();
				polyBoxColl.isTrigger = false;

				exploy.exploded = true;
				Destroy (redPointerObject);
				Destroy (padObject);
				Destroy (this);
				isFirst = false;
			}

			if ((transform.position.x > padPosLeft && transform.position.x < padPosRight && transform.position.y < padPosTop && transform.position.y > padPosBottom) || (transform.position.x > pad2PosLeft && transform.position.x < pad2PosRight && transform.position.y < pad2PosTop && transform.position.y > pad2PosBottom)) {
				isOnPad = true;	
				
				Debug.Log (" inside the box");
			}

			// The pointer is found by its clone name. If a red_pointer clone already exists while
			// isFirst is still true, the else branch launches straight away.
			if (isOnPad && GameObject.Find ("red_pointer(Clone)") == null) {
				Instantiate (Resources.Load ("red_pointer"), transform.position, gameObject.transform.rotation);
				AudioSource soundSource = gameObject.AddComponent<AudioSource>();				
				soundSource.clip = Resources.Load<AudioClip>("sound/Place weapon");
				soundSource.Play();
				soundSource.loop=false;
				soundSource.playOnAwake = false;
								
				redPointerObject = GameObject.Find ("red_pointer(Clone)");
				isFirst = false;
			} else if (isOnPad && isFirst) {
				rigidbody2D.velocity = new Vector2 (25 * Mathf.Cos (Mathf.Deg2Rad * targetAngle), 25 * Mathf.Sin (Mathf.Deg2Rad * targetAngle));
				
				PolygonCollider2D polyBoxColl = gameObject.GetComponent<PolygonCollider2D> ();
				polyBoxColl.isTrigger = false;
				Destroy (padObject);
				Destroy (this);
				isFirst = false;
			}
		}
	}
	void Update () {

		Vector2 objectPos = transform.position;

		if (Input.touchCount > 0 && isCarCanMoveCheck && Time.timeScale == 1) {
			foreach (Touch touch in Input.touches) {
				 
				// Before the object is on a pad, a moving touch drags it with z fixed at -1.
				// Afterwards, a moving touch only updates the aim vector.
				if (touch.phase == TouchPhase.Moved && isOnPad == false) { 
					Vector3 temp = Camera.main.ScreenToWorldPoint (touch.position);
					transform.position = new Vector3(temp.x, temp.y, -1); 
				} else if (touch.phase == TouchPhase.Moved) {
					moveTowards = Camera.main.ScreenToWorldPoint (touch.position);
					movement = moveTowards - objectPos;
				}
				if (touch.phase == TouchPhase.Ended && touch.phase != TouchPhase.Canceled) { 

					// Releasing off both pads clears isOnPad, so the object can be dragged again.
					if ((transform.position.x > padPosLeft && transform.position.x < padPosRight && transform.position.y < padPosTop && transform.position.y > padPosBottom) || (transform.position.x > pad2PosLeft && transform.position.x < pad2PosRight && transform.position.y < pad2PosTop && transform.position.y > pad2PosBottom)) {
						isOnPad = true;	 					
						Debug.Log (" inside the box");
					
					} else {
						isOnPad = false;	
					}

					// The first release on a pad places the aim pointer, removes the "area" object
					// and shows the "Touch" sprite.
					if (isOnPad && GameObject.Find ("red_pointer(Clone)") == null) {
						Instantiate (Resources.Load ("red_pointer"), transform.position, gameObject.transform.rotation);
						redPointerObject = GameObject.Find ("red_pointer(Clone)");
						AudioSource soundSource = gameObject.AddComponent<AudioSource>();				
						soundSource.clip = Resources.Load<AudioClip>("sound/Place weapon");
						if(GameObject.Find("area"))
						{							
							Destroy(GameObject.Find("area"));
							GameObject.Find("Touch").GetComponent<SpriteRenderer>().enabled=true;
						}
						soundSource.Play();
						soundSource.loop=false;
						soundSource.playOnAwake = false;
					} else if (isOnPad) {
					
						if(GameObject.Find("Touch"))
						{
							Destroy(GameObject.Find("Touch"));
							
						}
						rigidbody2D.velocity = new Vector2 (25 * Mathf.Cos (Mathf.Deg2Rad * targetAngle), 25 * Mathf.Sin (Mathf.Deg2Rad * targetAngle));
						PolygonCollider2D polyBoxColl = gameObject.GetComponent<PolygonCollider2D> ();
						polyBoxColl.isTrigger = false;
											
						
						exploy.exploded = true;
						Destroy (redPointerObject);
						Destroy (padObject);
						Destroy (this);

					}
				
				}

			}
			
		}
			// If movement is still zero, Atan2 returns 0. Rotation eases toward the target by
			// turnSpeed * deltaTime of the remaining turn each frame, for example 5 * 0.02 = 0.1.
			if (isOnPad) {
			if (Application.platform == RuntimePlatform.WindowsEditor) {
				moveTowards = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			movement = moveTowards - objectPos;
			}
			targetAngle = Mathf.Atan2 (movement.y, movement.x) * Mathf.Rad2Deg;
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0, 0, targetAngle - 90), turnSpeed * Time.deltaTime);
		}

		// The pointer copies the object's rotation so it shows the current aim.
		if (redPointerObject != null) {
			redPointerObject.transform.rotation = transform.rotation;

		}
		// In the editor, the object follows the mouse until it lands on a pad.
		if (!isOnPad) {
			if (Application.platform == RuntimePlatform.WindowsEditor) {
				Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				transform.position = new Vector3(pos.x, pos.y, -1);			
		}
		}
	
		

	}


}
