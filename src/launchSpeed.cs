/*
 * Once launcher is removed, turns the velocity toward the object's facing each frame without
 * changing its speed, and plays the fire clip once.
 */
using UnityEngine;

public class launchSpeed : MonoBehaviour
{
	bool IsFirst = true;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (GetComponent<launcher>() == null) {
			// The angle is z plus 90 degrees. For example, at z = 0 a speed of 10 becomes (0, 10).
			rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.magnitude * Mathf.Cos (Mathf.Deg2Rad * (transform.eulerAngles.z + 90)), rigidbody2D.velocity.magnitude * Mathf.Sin (Mathf.Deg2Rad * (transform.eulerAngles.z + 90)));
			if(IsFirst)
			{
				IsFirst=false;
				AudioSource soundSource = gameObject.AddComponent<AudioSource>();				
				soundSource.clip = Resources.Load<AudioClip>("sound/Fire");
				soundSource.Play();
				soundSource.loop=false;
				soundSource.playOnAwake = false;
			}

			
		}
	} 
}
