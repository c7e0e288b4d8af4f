using UnityEngine;

public class trainRemoveScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Drops the whole train once its train1 child passes x = -18.
		if (transform.FindChild ("train1").position.x < -18) {
			Destroy (gameObject);
							
		}
	}
}
