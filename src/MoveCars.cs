/*
 * Drives this car left at 3 units per second, wraps it from x below -5 back to x 26, and halts it
 * on any collision.
 */
using UnityEngine;
using System.Collections;

public class MoveCars : MonoBehaviour {

	// Use this for initialization
	void Start () {
		rigidbody2D.velocity = new Vector2(-3f,0f);
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.x < -5f) {
			transform.position = new Vector3(26f, transform.position.y,0f);
		}
	}

	IEnumerator makecar() {
		yield return new WaitForSeconds(5f);
		Instantiate(gameObject, new Vector3(3.42567f, -1.456865f, 0), gameObject.transform.rotation);
	}

	void OnCollisionEnter2D(Collision2D coll) {
		rigidbody2D.velocity = new Vector2(0f,0f);
	}

}
