/*
 * On click, sets the banner margins to 0.1 and 0, then applies one rule aligning it to the
 * parent's bottom, passing a count equal to the array length.
 */
using UnityEngine;

public class clickToShowMarginAndThenAlign : MonoBehaviour {
	private AdmobVNTIS banner;

	// Use this for initialization
	void Start () {
		banner = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	void OnMouseDown(){
		banner.setMargins(0.1f,0f);
		banner.setRules(new AdmobVNTIS.Rules[]{AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM}, 1);
	}
}
