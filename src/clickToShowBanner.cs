/*
 * Shows the AdmobVNTIS banner on click and writes 30% of the screen width and height into this
 * GUIText.
 */
using UnityEngine;

public class clickToShowBanner : MonoBehaviour {
	AdmobVNTIS banner;

	// Use this for initialization
	void Start () {
		banner = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	void OnMouseDown(){
		banner.showBanner();
		guiText.text = 0.3*Screen.width + " "  + 0.3*Screen.height;
	}
}
