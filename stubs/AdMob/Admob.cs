// Stand-ins for the AdMob plugin's banner and interstitial components. No ad is served: each keeps
// what it was asked and logs it.
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour
{
	public enum Rules { ALIGN_PARENT_BOTTOM, ALIGN_PARENT_LEFT, CENTER_VERTICAL }

	public bool bannerShown;
	public float marginX, marginY;
	public Rules[] rules = new Rules[0];

	public void showBanner()
	{
		bannerShown = true;
		Debug.Log("ad: banner shown");
	}

	public void hideBanner()
	{
		bannerShown = false;
		Debug.Log("ad: banner hidden");
	}

	public void setMargins(float x, float y)
	{
		marginX = x;
		marginY = y;
		Debug.Log("ad: banner margins " + x + " " + y);
	}

	public void setRules(Rules[] rules, int count)
	{
		this.rules = rules;
		Debug.Log("ad: banner rules " + string.Join(" ", rules) + " (" + count + ")");
	}
}

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public int shown;

	public void showInterstitialImmediately()
	{
		shown++;
		Debug.Log("ad: interstitial shown");
	}
}

public class AdmobMIRETRA_Interstitial : MonoBehaviour
{
	public int shown;

	public void showInterstitial()
	{
		shown++;
		Debug.Log("ad: interstitial shown");
	}
}
