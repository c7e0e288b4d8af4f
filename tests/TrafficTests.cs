/*
 * Tests for the traffic movers, their reaction to Player hits and to launcher.isCarCanMoveCheck,
 * the city bus and the train removal. Mover builds a solid body through Fresh.Body and adds one
 * mover component. Each mover is placed just past its wrap edge, so one frame shows both the jump
 * and the velocity it sets. HitAndLeave holds a body on a target for one frame and then moves it
 * far away, so each later hit is a new contact.
 */
using UnityEngine;
using Xunit;

// The traffic movers.
public class TrafficTests : Fresh
{
	static GameObject Mover<T>(string name, float x, float y) where T : Component, new()
	{
		GameObject car = Body(name, x, y);
		car.AddComponent<T>();
		return car;
	}

	static (double, double) Velocity(GameObject o) => (System.Math.Round(o.rigidbody2D.velocity.x, 2), System.Math.Round(o.rigidbody2D.velocity.y, 2));

	static void HitAndLeave(GameObject body, float x, float y)
	{
		body.transform.position = new Vector3(x, y, 0f);
		Frames(1);
		body.transform.position = new Vector3(100f, 100f, 0f);
		Frames(1);
	}

	[Fact]
	public void TheTrafficDrivesWrapsAndReactsToHits()
	{
		GameObject left = Mover<MoveCars>("left", -5.5f, 20f), down = Mover<MoveCarsBottom>("down", 20f, -9.5f);
		GameObject up = Mover<MoveCarsTop>("up", 30f, 6.5f), right = Mover<MoveCarsRightWay>("right", -10.5f, 40f);
		GameObject plain = Mover<move>("move", 50f, 0f), train = Mover<trainMov>("train", 60f, 0f);
		GameObject heading = Mover<Trafic_Control>("heading", 70f, 0f);
		heading.rigidbody2D.velocity = new Vector2(3f, 0f);
		Frames(1);
		// One frame wraps each car to its opposite start: -5.5 to 26 and -10.5 to 21 in x, -9.5 to
		// 13 and 6.5 to -13 in y.
		Assert.Equal((26f, 13f, -13f, 21f), (left.transform.position.x, down.transform.position.y, up.transform.position.y, right.transform.position.x));
		Assert.Equal(((-3.0, 0.0), (0.0, -5.0), (0.0, 5.0), (-5.0, 0.0)), (Velocity(left), Velocity(down), Velocity(up), Velocity(right)));
		// Trafic_Control keeps the speed of 3 but turns it from (3, 0) to (0, 3).
		Assert.Equal(((-5.0, 0.0), (-5.0, 0.0), (0.0, 3.0)), (Velocity(plain), Velocity(train), Velocity(heading)));

		GameObject player = Body("Player", 100f, 100f);
		player.rigidbody2D.velocity = new Vector2(0f, .1f);
		HitAndLeave(player, up.transform.position.x, up.transform.position.y);
		// A Player hit on a MoveCarsTop car sets the crash flag, stores its tag in TAGNAME and
		// gives the player drag 1; a later hit on the MoveCars car stops it.
		Assert.True(exploy.exploded);
		Assert.Equal(("up", 1f), (MoveCarsTop.TAGNAME, player.rigidbody2D.drag));
		HitAndLeave(player, left.transform.position.x, left.transform.position.y);
		Assert.Equal((0.0, 0.0), Velocity(left));

		GameObject starter = Mover<TraficControl>("starter", -50f, 0f), parked = Body("parked", -60f, 0f);
		starter.GetComponent<TraficControl>().car2 = parked;
		starter.GetComponent<TraficControl>().car2Velocity = new Vector2(1f, 2f);
		HitAndLeave(player, -50f, 0f);
		// The first Player hit starts car2 with car2Velocity; after the car is stopped, a second
		// hit leaves it still.
		Assert.Equal((1.0, 2.0), Velocity(parked));
		parked.rigidbody2D.velocity = new Vector2(0f, 0f);
		HitAndLeave(player, -50f, 0f);
		Assert.Equal((0.0, 0.0), Velocity(parked));

		var whole = new GameObject("trains");
		whole.AddComponent<trainRemoveScript>();
		var first = new GameObject("train1");
		first.transform.parent = whole.transform;
		first.transform.position = new Vector3(-17.5f, 0f, 0f);
		Frames(1);
		// The train group stays while its child is at x = -17.5 and is destroyed once the child
		// reaches -18.5.
		Assert.True(whole);
		first.transform.position = new Vector3(-18.5f, 0f, 0f);
		Frames(1);
		Assert.False(whole);
	}

	[Fact]
	public void MoversWrapOnlyWhileCarsCanMove()
	{
		launcher.isCarCanMoveCheck = false;
		GameObject down = Mover<MoveCarsBottom>("down", 0f, -9.5f), up = Mover<MoveCarsTop>("up", 10f, 6.5f), right = Mover<MoveCarsRightWay>("right", -10.5f, 20f);
		Frames(1);
		// While cars cannot move the movers stay past their edges; once the flag is back on, the
		// next frame wraps them to the same starts as above.
		Assert.True(down.transform.position.y < -9f && up.transform.position.y > 6f && right.transform.position.x < -10f);
		launcher.isCarCanMoveCheck = true;
		Frames(1);
		Assert.Equal((13f, -13f, 21f), (down.transform.position.y, up.transform.position.y, right.transform.position.x));
	}

	[Fact]
	public void ACityBusSteersUntilItSlowsAndLeavesTheBox()
	{
		GameObject bus = Mover<MoveCityBus>("bus", 0f, 0f);
		bus.transform.eulerAngles = new Vector3(0f, 0f, 90f);
		bus.rigidbody2D.velocity = new Vector2(0f, 4f);
		Frames(1);
		// Facing 90 degrees, a speed of 4 is turned to (-4, 0), the facing's up direction.
		Assert.Equal((-4.0, 0.0), Velocity(bus));
		bus.rigidbody2D.velocity = new Vector2(1f, 0f);
		Frames(1);
		bus.rigidbody2D.velocity = new Vector2(0f, 3f);
		Frames(1);
		// Once the speed has dropped to 1, the bus no longer steers, so a later (0, 3) is kept.
		Assert.Equal((0.0, 3.0), Velocity(bus));
		bus.transform.position = new Vector3(0f, 15.5f, 0f);
		Frames(1);
		// At y = 15.5 the bus has left its box and is destroyed.
		Assert.False(bus);
	}
}
