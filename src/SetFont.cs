using UnityEngine;

public class SetFont : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Scales 24 pt at 480 px tall. Multiplying first keeps integer precision, so 800 px gives
		// 40.
		guiText.fontSize = 24 * Screen.height / 480;
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
