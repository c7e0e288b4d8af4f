using UnityEngine;

public class positionChange : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
		// The count is read once in Start and not updated afterwards.
		guiText.text = "Destroy Car = "+exploy.MISSION_CAR_DESTROY_COUNT;
		// Font scales with screen height: 21 at 480 pixels, 42 at 960.
		guiText.fontSize = (21*Screen.height)/480;
		 
		if(GameObject.Find("pauseBtn(Clone)"))
		{
			Destroy(GameObject.Find("pauseBtn(Clone)"));
		}

	}
	
	// Update is called once per frame
	void Update () {
	
		 

	}
}
