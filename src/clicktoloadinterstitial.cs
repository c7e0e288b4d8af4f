/*
 * Finds the AdmobVNTIS_Interstitial component at start and asks it to show its interstitial
 * immediately on each click of this object.
 */
using UnityEngine;

public class clicktoloadinterstitial : MonoBehaviour {
		
	private AdmobVNTIS_Interstitial interstitial;
	// Use this for initialization
	void Start () {
		interstitial = (AdmobVNTIS_Interstitial)GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");
	}

	void OnMouseDown(){
		interstitial.showInterstitialImmediately();
	}
}
