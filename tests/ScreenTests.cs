/*
 * Tests for the level result text, for fitting the camera and the GUI to the screen size, and for
 * the ad test buttons. Viewport rounds the main camera's rect to five places so that fractional
 * values compare exactly. The fitting tests set Screen.width and Screen.height before adding the
 * fitting components, and one frame applies them.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The result screen, screen fitting and the ad buttons.
public class ScreenTests : Fresh
{
	static (double, double, double, double) Viewport()
	{
		Rect r = Camera.main.rect;
		return (System.Math.Round(r.x, 5), System.Math.Round(r.y, 5), System.Math.Round(r.width, 5), System.Math.Round(r.height, 5));
	}

	[Fact]
	public void TheResultScreenCountsTheDestroyedCars()
	{
		// Opening LevelComplete removes an open pause button and writes the destroy count into its
		// text.
		Open("pauseBtn");
		exploy.MISSION_CAR_DESTROY_COUNT = 3;
		GUIText text = Open("LevelComplete").GetComponent<GUIText>();
		Frames(1);
		Assert.Equal(("Destroy Car = 3", 31), (text.text, text.fontSize));
		Assert.False(GameObject.Find("pauseBtn(Clone)"));
	}

	[Fact]
	public void TheViewAndTheGuiFollowTheScreen()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		Camera.main.gameObject.AddComponent<changeCameraView>();
		var element = new GameObject("title");
		element.AddComponent<GUIText>();
		element.AddComponent<SetFont>();
		element.AddComponent<GUIAspectRatioScale>();
		var prefab = new GameObject("car");
		var texture = new Texture2D();
		prefab.AddComponent<SpriteRenderer>().sprite = new Sprite { texture = texture };
		element.AddComponent<GUITexture>();
		element.AddComponent<GetPrefabsTexture>().txture = prefab;
		Frames(1);
		// At 1920×1080 the view is 0.9375 wide with 0.03125 side bars: 0.9375 × 1920/1080 = 5/3.
		Assert.Equal((.03125, 0, .9375, 1), Viewport());
		Assert.Equal(54, element.GetComponent<GUIText>().fontSize);
		// The vertical scale is 0.1 × width / height, so it falls back to 0.1 once the width
		// becomes 1080.
		Assert.Equal(.1f * 1920f / 1080f, element.transform.localScale.y, 5);
		// GetPrefabsTexture puts the prefab sprite's texture into the element's GUITexture.
		Assert.Same(texture, element.GetComponent<GUITexture>().texture);
		Screen.width = 1080;
		Frames(1);
		Assert.Equal(.1f, element.transform.localScale.y, 5);
	}

	[Fact]
	public void ANarrowScreenGetsALetterbox()
	{
		Screen.width = 1024;
		Screen.height = 768;
		Camera.main.gameObject.AddComponent<changeCameraView>();
		Frames(1);
		// A 4:3 screen keeps full width and 0.8 of the height with 0.1 bands, and (4/3) / 0.8 =
		// 5/3 matches the wide case.
		Assert.Equal((0, .1, 1, .8), Viewport());
	}

	[Fact]
	public void TheAdButtonsDriveTheBannerAndTheInterstitial()
	{
		var banner = new GameObject("AdmobVNTISObject").AddComponent<AdmobVNTIS>();
		var interstitial = new GameObject("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();
		var show = new GameObject("show");
		show.AddComponent<GUIText>();
		show.AddComponent<clickToShowBanner>();
		new GameObject("hide").AddComponent<clickToHideBanner>();
		new GameObject("margin").AddComponent<clickToShowMargin>();
		new GameObject("align").AddComponent<clickToShowMarginAndThenAlign>();
		new GameObject("rules").AddComponent<clickToShowRules>();
		new GameObject("full").AddComponent<clicktoloadinterstitial>();
		Frames(1);

		// Every ad button acts on OnMouseDown; show also writes "384 216" into its text.
		show.SendMessage("OnMouseDown");
		Assert.True(banner.bannerShown);
		Assert.Equal("384 216", show.GetComponent<GUIText>().text);
		GameObject.Find("hide").SendMessage("OnMouseDown");
		Assert.False(banner.bannerShown);
		GameObject.Find("margin").SendMessage("OnMouseDown");
		Assert.Equal((.3f, .3f), (banner.marginX, banner.marginY));
		GameObject.Find("align").SendMessage("OnMouseDown");
		// align replaces the margins with (0.1, 0) and sets the bottom rule; rules then replaces
		// the list with left and vertical centre.
		Assert.Equal((.1f, 0f), (banner.marginX, banner.marginY));
		Assert.Equal(new[] { AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM }, banner.rules);
		GameObject.Find("rules").SendMessage("OnMouseDown");
		Assert.Equal(new[] { AdmobVNTIS.Rules.ALIGN_PARENT_LEFT, AdmobVNTIS.Rules.CENTER_VERTICAL }, banner.rules);
		GameObject.Find("full").SendMessage("OnMouseDown");
		Assert.Equal(1, interstitial.shown);
	}
}
