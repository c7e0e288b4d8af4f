/*
 * Hides the AdmobVNTISObject banner whenever this object is clicked.
 */
using UnityEngine;

public class clickToHideBanner : MonoBehaviour {
	private AdmobVNTIS banner;

	// Use this for initialization
	void Start () {
		banner = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	void OnMouseDown(){
		banner.hideBanner();
	}
}
