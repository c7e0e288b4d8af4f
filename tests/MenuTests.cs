/*
 * Tests for the story sequence, the main menu, level selection, the in-level buttons, the sound
 * toggle and button touch handling. Buttons are driven by name through Game.Tap, Game.Touch or
 * SendMessage. Texture reads a button's GUITexture name to see whether it shows its normal or
 * selected state. Many screen changes happen after a delay, so tests check the old screen before a
 * Game.Wait and the new one after it. Waits do not advance while Time.timeScale is 0, and the
 * static buttonScript.levelNo and buttonScript.interstitial are read after taps.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The story, the menus, the level selection, the in-level buttons, the sound setting
// and the buttons' touch handling.
public class MenuTests : Fresh
{
	/// <summary>
	/// The asserted names join the button name with "normal" or "selected", which is how
	/// highlighting is observed.
	/// </summary>
	static string Texture(string button) => GameObject.Find(button).GetComponent<GUITexture>().texture.name;

	[Fact]
	public void TheStoryStepsThroughItsSoundsAndOpensTheMenu()
	{
		GameObject story = GameObject.Find("story2");
		var sprite = story.GetComponent<SpriteRenderer>();
		var animator = story.GetComponent<Animator>();
		// The first frame starts the looping road-side sound.
		Frames(1);
		var sound = story.GetComponent<AudioSource>();
		Assert.True(sound.loop && sound.isPlaying);
		Assert.Equal("sound/1) Rabot on road side", sound.clip.name);

		// The story advances by sprite name: after a new name, the next frames switch the clip,
		// the volume and the animator's "s" value.
		sprite.sprite = new Sprite { name = "story8 - Copy (2)" };
		Frames(1);
		Assert.Equal(1, animator.GetInteger("s"));
		Assert.Equal(("sound/6) Friends sad voices", .5f), (sound.clip.name, sound.volume));
		sprite.sprite = new Sprite { name = "story8-3" };
		// On story8-3 the switch to Planning takes 51 frames; after 50 frames "s" still reads 1.
		Frames(50);
		Assert.Equal(1, animator.GetInteger("s"));
		Frames(1);
		Assert.Equal(("sound/7) Planning", .3f), (sound.clip.name, sound.volume));
		sprite.sprite = new Sprite { name = "story11" };
		// On story11, 101 frames bring the Vehicle clip and "s" = 3.
		Frames(101);
		Assert.Equal(("sound/8) Vehicle", 3), (sound.clip.name, animator.GetInteger("s")));
		sprite.sprite = new Sprite { name = "story15" };
		// On story15 the story is still there after 100 frames, with the back key's audio
		// disabled. Two frames later the main menu replaces it and that audio is enabled again.
		Frames(100);
		Assert.True(GameObject.Find("story2"));
		Assert.False(GameObject.Find("backkey").GetComponent<AudioSource>().enabled);
		Frames(2);
		Assert.False(GameObject.Find("story2"));
		Assert.True(GameObject.Find("MainMenu(Clone)"));
		Assert.True(GameObject.Find("backkey").GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void TheMainMenuButtonsOpenTheirScreens()
	{
		// Skip removes the story at once, whereas about swaps screens only after a delay.
		Game.Tap("skip");
		Assert.False(GameObject.Find("story2"));
		Game.Tap("about");
		// The about screen replaces the menu between 0.2 and 0.4 seconds after the tap.
		Game.Wait(.2f);
		Assert.True(GameObject.Find("MainMenu(Clone)"));
		Game.Wait(.2f);
		Assert.False(GameObject.Find("MainMenu(Clone)"));
		Assert.True(GameObject.Find("about(Clone)"));

		Game.Screen("Exit_Dialog(Clone)", "yesBtn", "noBtn");
		Game.Screen("select_level(Clone)", "backBtn");
		new GameObject("levelCompAnim(Clone)");
		Frames(1);
		// noBtn closes the exit dialog and opens a mainScene. backBtn removes the selection and
		// the levelCompAnim object and opens a second mainScene.
		Game.Tap("noBtn");
		Assert.False(GameObject.Find("Exit_Dialog(Clone)"));
		Assert.True(GameObject.Find("mainScene(Clone)"));
		Game.Tap("backBtn");
		Assert.False(GameObject.Find("select_level(Clone)") || GameObject.Find("levelCompAnim(Clone)"));
		Assert.Equal(2, Engine.Roots().Count(o => o.name == "mainScene(Clone)"));

		Open("MainMenu");
		Frames(1);
		// exit quits only after a delay, within 0.35 seconds, whereas yesBtn on the exit dialog
		// quits at once.
		Game.Tap("exit");
		Assert.False(Application.quitCalled);
		Game.Wait(.35f);
		Assert.True(Application.quitCalled);
		Application.quitCalled = false;
		Game.Screen("Exit_Dialog", "yesBtn");
		Frames(1);
		Game.Tap("yesBtn");
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void TheLevelButtonsOpenTheirLevels()
	{
		Game.Tap("skip");
		Game.Tap("play");
		Assert.False(GameObject.Find("MainMenu(Clone)"));
		Game.Tap("next");
		// The page buttons swap LevelSelection and LevelSelection1 within 0.35 seconds.
		Game.Wait(.35f);
		Assert.False(GameObject.Find("LevelSelection(Clone)"));
		Game.Tap("previous");
		Game.Wait(.35f);
		Assert.False(GameObject.Find("LevelSelection1(Clone)"));
		Game.Tap("next");
		Game.Wait(.35f);
		// A number button sets levelNo and replaces the page with the matching level prefab.
		Game.Tap("16");
		Game.Wait(.35f);
		Assert.Equal(16, buttonScript.levelNo);
		Assert.False(GameObject.Find("LevelSelection1(Clone)"));
		Assert.True(GameObject.Find("Level16(Clone)"));

		// An opened level leaves time scale at 0, as the in-level test shows, and waits stall
		// while paused, so it is reset before more taps.
		Time.timeScale = 1f;
		Open("LevelSelection");
		Frames(1);
		Game.Tap("1");
		Game.Wait(.35f);
		Assert.Equal(1, buttonScript.levelNo);
		Assert.False(GameObject.Find("LevelSelection(Clone)") || GameObject.Find("AdmobMIRETRAObject"));
		Assert.True(GameObject.Find("Level1(Clone)"));
	}

	[Fact]
	public void EscapeOnTheLevelSelectionGoesBackToTheMenu()
	{
		// The scene's backkey is replaced so that the test holds the instance whose sound it
		// checks.
		Object.Destroy(GameObject.Find("backkey"));
		var back = new GameObject("back");
		back.AddComponent<backkey>();
		Game.Tap("skip");
		Game.Tap("play");
		for (int i = 0; i < 2; i++)
		{
			// Escape is set anew before each of the two 0.2-second frames. These start the back
			// sound, and the next frame removes the page.
			Input.keys = new[] { KeyCode.Escape };
			Engine.Frame(.2f);
		}
		Assert.True(back.GetComponent<AudioSource>().isPlaying);
		Engine.Frame(.2f);
		Assert.False(GameObject.Find("LevelSelection(Clone)"));
		GameObject menu = GameObject.Find("MainMenu(Clone)");
		Engine.Frame(.2f);
		// The same menu object still exists a frame later.
		Assert.True(menu);
	}

	[Fact]
	public void EscapeDoesNothingWithoutASelectionPage()
	{
		Game.Tap("skip");
		GameObject menu = GameObject.Find("MainMenu(Clone)");
		Input.keys = new[] { KeyCode.Escape };
		Game.Wait(.5f);
		// Without a selection page, Escape leaves the menu in place with only one object tagged
		// "1".
		Assert.True(menu);
		Assert.Single(GameObject.FindGameObjectsWithTag("1"));
	}

	[Fact]
	public void TheInLevelButtonsPauseResumeAndLeaveTheLevel()
	{
		buttonScript.levelNo = 3;
		GameObject level = Open("Level3");
		Frames(1);
		// The level opens paused; start sets time scale to 1 and removes StartLevel.
		Assert.Equal(0f, Time.timeScale);
		Game.Tap("start");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(GameObject.Find("StartLevel"));
		Frames(1);
		Game.Tap("pauseBtn(Clone)");
		Assert.Equal(0f, Time.timeScale);
		Assert.False(GameObject.Find("pauseBtn(Clone)"));
		Frames(1);
		Game.Tap("Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(GameObject.Find("Pause(Clone)"));
		Frames(1);
		Game.Tap("pauseBtn(Clone)");
		Frames(1);
		// retry replaces the open level with a new Level3 clone within 0.35 seconds.
		Game.Tap("retry");
		Game.Wait(.35f);
		Assert.False(level);
		Assert.True(GameObject.Find("Level3(Clone)"));

		Time.timeScale = 1f;
		Open("LevelComplete");
		Frames(1);
		// nextLevel raises levelNo from 3 to 4 and swaps the level and the result screen for
		// Level4.
		Game.Tap("nextLevel");
		Game.Wait(.35f);
		Assert.Equal(4, buttonScript.levelNo);
		Assert.False(GameObject.Find("Level3(Clone)") || GameObject.Find("LevelComplete(Clone)"));
		Assert.True(GameObject.Find("Level4(Clone)"));

		Open("Pause");
		Frames(1);
		Game.Tap("LevelSelection");
		Game.Wait(.35f);
		Assert.Single(GameObject.FindGameObjectsWithTag("1"));
		Assert.True(GameObject.Find("LevelSelection(Clone)"));
		// Home restores time scale to 1 even from a paused game and leaves MainMenu as the object
		// tagged "1"; the interstitial is shown once.
		Time.timeScale = 0f;
		Open("Pause");
		Frames(1);
		Game.Tap("Home");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("MainMenu(Clone)", GameObject.FindWithTag("1").name);
		Assert.Equal(1, buttonScript.interstitial.shown);
	}

	[Fact]
	public void AWaitStartedWhilePausedEndsOnlyOnceTheGameRuns()
	{
		Game.Tap("skip");
		// A menu delay started at time scale 0 does not finish during a full second of paused
		// waiting, but finishes once time runs.
		Time.timeScale = 0f;
		Game.Tap("about");
		Game.Wait(1f);
		Assert.True(GameObject.Find("MainMenu(Clone)"));
		Time.timeScale = 1f;
		Game.Wait(.35f);
		Assert.True(GameObject.Find("about(Clone)"));

		buttonScript.levelNo = 2;
		Time.timeScale = 0f;
		Open("Pause");
		Frames(1);
		// retry tapped while paused still opens Level2 after 0.35 seconds.
		Game.Tap("retry");
		Game.Wait(.35f);
		Assert.True(GameObject.Find("Level2(Clone)"));
	}

	[Fact]
	public void TheSoundButtonTurnsAllSoundOffAndOn()
	{
		Game.Tap("skip");
		Frames(1);
		// Each tap flips the saved "sound" string, AudioListener.pause and the button texture
		// together.
		Game.Tap("sound_btn");
		Assert.Equal(("false", true), (PlayerPrefs.GetString("sound"), AudioListener.pause));
		Assert.Equal("sound_btn selected", Texture("sound_btn"));
		Game.Tap("sound_btn");
		Assert.Equal(("true", false), (PlayerPrefs.GetString("sound"), AudioListener.pause));
		Assert.Equal("sound_btn normal", Texture("sound_btn"));
	}

	[Fact]
	public void ASavedSoundOffPausesAudioWhenTheButtonsStart()
	{
		// A saved "false" pauses audio on the first frame. A newly opened main menu applies it
		// again and shows the selected texture.
		PlayerPrefs.SetString("sound", "false");
		Frames(1);
		Assert.True(AudioListener.pause);
		AudioListener.pause = false;
		Open("MainMenu");
		Frames(1);
		Assert.True(AudioListener.pause);
		Assert.Equal("sound_btn selected", Texture("sound_btn"));
	}

	[Fact]
	public void AButtonFiresWhenATouchBeginsAndEndsOnIt()
	{
		Game.Tap("skip");
		Frames(1);
		// Screen point (128, 576) is on the play button and (600, 300) is off it.
		Game.Touch(TouchPhase.Began, 128f, 576f);
		Assert.Equal("play selected", Texture("play"));
		Game.Touch(TouchPhase.Moved, 600f, 300f);
		Assert.Equal("play normal", Texture("play"));
		Game.Touch(TouchPhase.Stationary, 128f, 576f);
		Assert.Equal("play selected", Texture("play"));
		// The Ended touch on the button fires it, opening LevelSelection at once.
		Game.Touch(TouchPhase.Ended, 128f, 576f);
		Assert.True(GameObject.Find("LevelSelection(Clone)"));
	}

	[Fact]
	public void ButtonsIgnoreStrayCancelledAndLockedTouchesAndTakeTheEditorMouse()
	{
		Game.Tap("skip");
		Frames(1);
		// A touch that begins off the button and ends on it fires nothing, and neither does a
		// touch cancelled before it ends.
		Game.Touch(TouchPhase.Began, 600f, 300f);
		Game.Touch(TouchPhase.Ended, 128f, 576f);
		Game.Touch(TouchPhase.Began, 128f, 576f);
		Game.Touch(TouchPhase.Canceled, 128f, 576f);
		Game.Touch(TouchPhase.Ended, 128f, 576f);
		Game.Touch(TouchPhase.Began, 128f, 576f);
		// After a frame passes, the highlight is back to normal.
		Frames(1);
		Assert.Equal("play normal", Texture("play"));
		Game.Touch(TouchPhase.Ended, 128f, 576f);
		GameObject.Find("play").GetComponent<buttonScript>().LevelNo = 33;
		Game.Tap("play");
		// Neither the release above nor a tap with LevelNo 33 has opened the level selection.
		Assert.False(GameObject.Find("LevelSelection(Clone)"));

		// On the editor platform, mouse enter and exit toggle the highlight, and mouse up opens
		// about after the usual delay.
		Application.platform = RuntimePlatform.WindowsEditor;
		GameObject about = GameObject.Find("about");
		about.SendMessage("OnMouseEnter");
		Assert.Equal("about selected", Texture("about"));
		about.SendMessage("OnMouseExit");
		Assert.Equal("about normal", Texture("about"));
		about.SendMessage("OnMouseUp");
		Game.Wait(.35f);
		Assert.True(GameObject.Find("about(Clone)"));
	}
}
