// The host's part of the game: the opening scene and the assets that the scripts load, built from
// the project's classes as a Unity scene and its Resources folder would hold them, and the player's
// input. There is no art: sprites and textures are blank and named.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Game
{
	public const float FrameTime = 1f / 60f;

	public static void Load()
	{
		var mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
		mainCamera.AddComponent<Camera>();
		mainCamera.transform.position = new Vector3(0f, 0f, -10f);
		new GameObject("AdmobMIRETRAInterstitialObject").AddComponent<AdmobMIRETRA_Interstitial>();
		new GameObject("AdmobMIRETRAObject");
		var story = new GameObject("story2");
		story.AddComponent<Animator>();
		story.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "story1" };
		story.AddComponent<animScript>();
		Button("skip", story, .9f, .1f);
		var back = new GameObject("backkey");
		back.AddComponent<AudioSource>().enabled = false;
		back.AddComponent<backkey>();

		Register(Screen("MainMenu", "play", "about", "help", "exit", "sound_btn"));
		Register(Screen("LevelSelection", Enumerable.Range(1, 15).Select(n => n.ToString()).Append("next").ToArray()));
		Register(Screen("LevelSelection1", Enumerable.Range(16, 15).Select(n => n.ToString()).Append("previous").ToArray()));
		Register(Screen("Pause", "Resume", "Home", "retry", "LevelSelection"));
		foreach (string result in new[] { "LevelComplete", "LevelFail" })
		{
			GameObject screen = Screen(result, "retry", "nextLevel", "Home", "LevelSelection");
			screen.AddComponent<GUIText>();
			screen.AddComponent<positionChange>();
			Register(screen);
		}
		Register(Button("pauseBtn", null, .95f, .9f));
		for (int n = 1; n <= 30; n++) Register(Level("Level" + n));
		for (int n = 1; n <= 2; n++) Register(Car("car" + n));
		Register(new GameObject("red_pointer"));
		var blast = new GameObject("SmallCarExplosion");
		blast.AddComponent<Animator>();
		blast.AddComponent<BlastAnimationController>();
		Register(blast);
	}

	static void Register(GameObject prefab) => Resources.Register(prefab.name, prefab);

	// A button is named for its action and placed at a point of the screen in viewport units.
	public static GameObject Button(string name, GameObject parent, float x, float y)
	{
		var button = new GameObject(name);
		button.transform.parent = parent?.transform;
		button.transform.position = new Vector3(x, y, 0f);
		button.AddComponent<GUITexture>().pixelInset = new Rect(-60f, -30f, 120f, 60f);
		var script = button.AddComponent<buttonScript>();
		script.normalBtnImage = new Texture2D { name = name + " normal" };
		script.SelecterBtnImage = new Texture2D { name = name + " selected" };
		return button;
	}

	// A screen is tagged "1" and holds its buttons in rows of five.
	public static GameObject Screen(string name, params string[] buttons)
	{
		var screen = new GameObject(name) { tag = "1" };
		for (int i = 0; i < buttons.Length; i++) Button(buttons[i], screen, .1f + i % 5 * .2f, .8f - i / 5 * .2f);
		return screen;
	}

	// One lane of cars at y 2 driving left, a pad around (-3, -3) and the weapon beside it.
	public static GameObject Level(string name)
	{
		var level = new GameObject(name) { tag = "1" };
		var control = level.AddComponent<GameControler>();
		control.roadRows = 1;
		control.Start1 = 1;
		control.End1 = 3;
		control.Position1 = new Vector3(12f, 2f, 0f);
		control.Velocity1 = new Vector2(-3f, 0f);
		control.Rotation1 = 90f;
		control.CarDistance1 = 1f;
		control.MissionDestroyCar = 1;
		Child("pad", level, -3f, -3f).tag = "pad";
		GameObject weapon = Child("weapon", level, -6f, -3f);
		weapon.tag = "Player";
		weapon.AddComponent<Rigidbody2D>();
		weapon.AddComponent<PolygonCollider2D>().isTrigger = true;
		weapon.AddComponent<SpriteRenderer>();
		var launch = weapon.AddComponent<launcher>();
		launch.padPosLeft = -4f;
		launch.padPosRight = -2f;
		launch.padPosTop = -2f;
		launch.padPosBottom = -4f;
		Child("area", level, -3f, -3f).AddComponent<SpriteRenderer>();
		Child("Touch", level, -3f, -3f).AddComponent<SpriteRenderer>().enabled = false;
		Button("start", Child("StartLevel", level, 0f, 0f), .5f, .5f);
		return level;
	}

	static GameObject Child(string name, GameObject parent, float x, float y)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.position = new Vector3(x, y, 0f);
		return child;
	}

	public static GameObject Car(string name)
	{
		var car = new GameObject(name);
		car.AddComponent<Rigidbody2D>();
		car.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
		car.AddComponent<PolygonCollider2D>();
		car.AddComponent<CircleCollider2D>().isTrigger = true;
		var explosion = car.AddComponent<exploy>();
		explosion.Damage = new Sprite { name = name + " damaged" };
		explosion.DestroyCar = new Sprite { name = name + " destroyed" };
		car.AddComponent<MoveCityBus>();
		return car;
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Engine.Frame(FrameTime);
	}

	// One touch for one frame.
	public static void Touch(TouchPhase phase, float x, float y)
	{
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
		Engine.Frame(FrameTime);
	}

	// A finger down on the centre of the named button, lifted on the next frame.
	public static void Tap(string name)
	{
		GUITexture button = GameObject.Find(name)?.GetComponent<GUITexture>();
		if (button == null)
		{
			Console.WriteLine("no button " + name);
			return;
		}
		Rect inset = button.pixelInset;
		float x = button.transform.position.x * UnityEngine.Screen.width + inset.x + inset.width / 2f;
		float y = button.transform.position.y * UnityEngine.Screen.height + inset.y + inset.height / 2f;
		Touch(TouchPhase.Began, x, y);
		Touch(TouchPhase.Ended, x, y);
	}
}
