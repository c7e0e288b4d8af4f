using UnityEngine;

public class move : MonoBehaviour {
	// Use this for initialization
    
	void Start () {
		// Sets a constant leftward speed of 5 once; nothing here changes it later.
		rigidbody2D.velocity=new Vector2(-5,0);
	
 
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
		
	}
}
