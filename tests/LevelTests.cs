/*
 * Tests for the traffic level, the rotating spawner level and the weapon launch, each starting
 * from the state Fresh resets. The tests drive the outcome by setting exploy.exploded and
 * exploy.MISSION_CAR_DESTROY_COUNT directly: a count of 1 ends in LevelComplete and the count of 0
 * left by Fresh ends in LevelFail. LaunchTests open Level1 and tap start in their constructor,
 * then steer the weapon with touches or the editor mouse.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The traffic level, the rotating spawner level and the weapon launch.
public class LevelTests : Fresh
{
	/// <summary>
	/// Matches on the name prefix only, so clones such as "car36(Clone)" are counted too.
	/// </summary>
	static int Cars() => Engine.Roots().Count(o => o.name.StartsWith("car"));

	/// <summary>
	/// Sets the first lane's spacing and its Start1/End1 bounds before any frame runs, and returns
	/// the controller so a test can configure more rows.
	/// </summary>
	static GameControler Lane(int start, int end)
	{
		var control = Open("Level1").GetComponent<GameControler>();
		control.CarDistance1 = .25f;
		control.Start1 = start;
		control.End1 = end;
		return control;
	}

	[Fact]
	public void TheTrafficLevelSpawnsItsLaneThenShowsTheResultOnce()
	{
		Lane(1, 3);
		// No car exists after a second of waiting; the lane starts only once Escape is pressed and
		// two frames pass.
		Game.Wait(1f);
		Assert.Equal(0, Cars());
		Input.keys = new[] { KeyCode.Escape };
		Frames(2);
		GameObject car = Engine.Roots().Single(o => o.name.StartsWith("car"));
		// The single car drives left at 3 units per second and is turned 90 degrees.
		Assert.Equal((-3f, 0f), (car.rigidbody2D.velocity.x, car.rigidbody2D.velocity.y));
		Assert.Equal(90f, car.transform.eulerAngles.z);
		Game.Wait(.5f);
		// With a crash and a destroy count of 1, the lane adds 7 more cars within two seconds.
		// LevelComplete appears only after a further two seconds, and exactly one interstitial is
		// shown.
		exploy.exploded = true;
		int before = Cars();
		exploy.MISSION_CAR_DESTROY_COUNT = 1;
		Game.Wait(2f);
		Assert.Equal(before + 7, Cars());
		Assert.False(GameObject.Find("LevelComplete(Clone)"));
		Game.Wait(2f);
		Assert.True(GameObject.Find("LevelComplete(Clone)"));
		Assert.Equal(1, buttonScript.interstitial.shown);
	}

	[Fact]
	public void LanesCountOnlyAfterACrashAndACar36LaneStopsAfterThree()
	{
		// Registered so that the second row, whose Start2 and End2 are both 36, can load car36 by
		// name.
		Resources.Register("car36", Game.Car("car36"));
		GameControler control = Lane(1, 2);
		control.roadRows = 2;
		control.Start2 = control.End2 = 36;
		control.Position2 = new Vector3(12f, -1f, 0f);
		control.CarDistance2 = .25f;
		Frames(1);
		Time.timeScale = 1f;
		Game.Wait(2f);
		int before = Cars(), before36 = Engine.Roots().Count(o => o.name == "car36(Clone)");
		// Before the crash both rows have spawned: more than 7 other cars and more than 3 from the
		// car36 row.
		Assert.True(before - before36 > 7 && before36 > 3);
		exploy.exploded = true;
		Game.Wait(2f);
		// After the crash 10 more cars appear, 3 of them car36, so the car36 row stops after three
		// while the other row keeps spawning.
		Assert.Equal((before + 10, before36 + 3), (Cars(), Engine.Roots().Count(o => o.name == "car36(Clone)")));
		Game.Wait(5f);
		// With the destroy count still 0, the level ends in one LevelFail and no LevelComplete.
		Assert.Single(Engine.Roots(), o => o.name == "LevelFail(Clone)");
		Assert.False(GameObject.Find("LevelComplete(Clone)"));
	}

	[Fact]
	public void TheRotatingLevelSpinsSpawnsChildrenAndShowsTheResultOnce()
	{
		// Tagged "spawned" so that the wheel's children can be found apart from the wheel itself.
		for (int n = 1; n <= 2; n++)
		{
			GameObject prefab = Game.Car("car" + n);
			prefab.tag = "spawned";
			Resources.Register(prefab.name, prefab);
		}
		var spinner = new GameObject("wheel").AddComponent<rotateCar>();
		spinner.time = .5f;
		spinner.end = 3;
		spinner.CarPos = new Vector3(1f, 2f, 0f);
		spinner.CarRotation = new Vector3(0f, 0f, 45f);
		spinner.MissionDestroyCar = 1;
		Frames(2);
		// 359.8 is -0.2 wrapped, so two frames turn the wheel slightly clockwise.
		Assert.Equal(359.8f, spinner.transform.eulerAngles.z, 3);
		Game.Wait(1f);
		// No child exists until time scale is set to 1. One frame later the first car sits under
		// the wheel at CarPos, turned by CarRotation's 45 degrees.
		Assert.Empty(GameObject.FindGameObjectsWithTag("spawned"));
		Time.timeScale = 1f;
		Frames(1);
		Transform car = GameObject.FindWithTag("spawned").transform;
		Assert.Same(spinner.transform, car.parent);
		Assert.Equal((1f, 2f, 45f), (car.position.x, car.position.y, car.eulerAngles.z));
		exploy.exploded = true;
		exploy.MISSION_CAR_DESTROY_COUNT = 1;
		Game.Wait(3.6f);
		// 3.6 seconds after the crash 8 children exist, and LevelComplete comes only after another
		// 3.2 seconds, exactly once.
		Assert.Equal(8, GameObject.FindGameObjectsWithTag("spawned").Length);
		Assert.False(GameObject.Find("LevelComplete(Clone)"));
		Game.Wait(3.2f);
		Assert.Single(Engine.Roots(), o => o.name == "LevelComplete(Clone)");
	}
}

// The weapon is dragged onto a pad, aimed and fired.
public class LaunchTests : Fresh
{
	readonly PhysicsMaterial2D material = new PhysicsMaterial2D();
	readonly GameObject weapon;

	public LaunchTests()
	{
		// Registered before the level opens so that the test can later read the friction on this
		// exact material instance.
		Resources.Register("bus_material", material);
		Open("Level1");
		weapon = GameObject.Find("weapon");
		Frames(1);
		Game.Tap("start");
	}

	(double, double) Velocity() => (System.Math.Round(weapon.rigidbody2D.velocity.x, 2), System.Math.Round(weapon.rigidbody2D.velocity.y, 2));

	[Fact]
	public void TheWeaponIsPlacedOnThePadAimedAndFired()
	{
		Assert.NotNull(Camera.main.GetComponent<changeCameraView>());
		Assert.NotNull(weapon.GetComponent<launchSpeed>());
		Assert.Equal(1f, material.friction);
		// Dragging to screen point (424, 144) puts the weapon on the pad at (-3, -3), with z = -1.
		Game.Touch(TouchPhase.Moved, 424f, 144f);
		Assert.Equal((-3.0, -3.0, -1.0), (System.Math.Round(weapon.transform.position.x, 2), System.Math.Round(weapon.transform.position.y, 2), weapon.transform.position.z));
		// Releasing on the pad places the weapon: a red pointer appears, the place sound plays,
		// the area marker goes and the Touch sprite is shown.
		Game.Touch(TouchPhase.Ended, 424f, 144f);
		GameObject pointer = GameObject.Find("red_pointer(Clone)");
		Assert.True(pointer);
		var place = weapon.GetComponent<AudioSource>();
		Assert.True(place.isPlaying && place.clip.name == "sound/Place weapon");
		Assert.False(GameObject.Find("area"));
		Assert.True(GameObject.Find("Touch").GetComponent<SpriteRenderer>().enabled);
		// Removing the place sound's source lets the later lookup return the source that plays the
		// fire sound.
		Object.Destroy(place);

		Game.Touch(TouchPhase.Moved, 784f, 504f);
		Game.Wait(2f);
		Assert.Equal(315f, weapon.transform.eulerAngles.z, 0);
		Game.Touch(TouchPhase.Ended, 784f, 504f);
		// The shot goes along the weapon's up direction at speed 25. At 315 degrees that is 25 ×
		// (sin 45°, cos 45°) = (17.68, 17.68).
		Assert.Equal((17.68, 17.68), Velocity());
		Assert.False(weapon.GetComponent<PolygonCollider2D>().isTrigger);
		Assert.False(pointer || GameObject.Find("pad"));
		Assert.Null(weapon.GetComponent<launcher>());
		weapon.transform.eulerAngles = new Vector3(0f, 0f, 90f);
		// Turning to 90 degrees gives (-25, 0) one frame later, so after launch the velocity keeps
		// following the facing.
		Frames(1);
		Assert.Equal((-25.0, 0.0), Velocity());
		var fire = weapon.GetComponent<AudioSource>();
		Assert.True(fire.isPlaying && fire.clip.name == "sound/Fire");
	}

	[Fact]
	public void AReleaseOffThePadsLeavesTheWeaponToDrag()
	{
		// A release at the screen centre hits no pad, so no pointer appears and the weapon can
		// still be dragged.
		Game.Touch(TouchPhase.Moved, 640f, 360f);
		Game.Touch(TouchPhase.Ended, 640f, 360f);
		Assert.False(GameObject.Find("red_pointer(Clone)"));
		Game.Touch(TouchPhase.Moved, 424f, 144f);
		Assert.Equal(-3.0, System.Math.Round(weapon.transform.position.x, 2));
	}

	[Fact]
	public void TheEditorMouseDragsPlacesAndFires()
	{
		// On the editor platform, mousePosition and OnMouseUp place and fire the weapon with the
		// same (17.68, 17.68) launch.
		Application.platform = RuntimePlatform.WindowsEditor;
		Input.mousePosition = new Vector3(424f, 144f, 0f);
		Frames(1);
		weapon.SendMessage("OnMouseUp");
		Assert.True(GameObject.Find("red_pointer(Clone)"));
		Input.mousePosition = new Vector3(784f, 504f, 0f);
		Frames(1);
		weapon.SendMessage("OnMouseUp");
		Assert.Equal((17.68, 17.68), Velocity());
		Frames(1);
		Assert.Null(weapon.GetComponent<launcher>());
	}
}
