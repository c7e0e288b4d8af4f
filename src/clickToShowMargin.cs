/*
 * On click, sets the AdmobVNTIS banner's margins to 0.3 and 0.3.
 */
using UnityEngine;

public class clickToShowMargin : MonoBehaviour {
	private AdmobVNTIS banner;

	// Use this for initialization
	void Start () {
		banner = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	void OnMouseDown(){
		banner.setMargins(0.3f,0.3f);
	}
}
