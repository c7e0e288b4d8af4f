/*
 * On click, applies two layout rules to the AdmobVNTIS banner, left alignment and vertical
 * centering, with their count of 2.
 */
using UnityEngine;

public class clickToShowRules : MonoBehaviour {
	private AdmobVNTIS banner;

	// Use this for initialization
	void Start () {
		banner = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	void OnMouseDown(){
		banner.setRules(new[]{AdmobVNTIS.Rules.ALIGN_PARENT_LEFT, AdmobVNTIS.Rules.CENTER_VERTICAL}, 2);
	}
}
