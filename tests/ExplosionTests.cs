using Console = System.Console;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A car with exploy hit by a fast body explodes; a soft hit only damages it.
public class ExplosionTests : Fresh
{
	[Fact]
	public void AHardHitExplodesTheCarAndASoftHitDamagesIt()
	{
		GameObject car = Game.Car("car1"), other = Game.Car("car2");
		other.transform.parent = new GameObject("wheel").transform;
		// The position is set after the parent, so car2 stands at x 10 in world space whatever the
		// wheel's position.
		other.transform.position = new Vector3(10f, 0f, 0f);
		GameObject weapon = Body("weapon", 0f, -2f, new Vector2(0f, 25f));
		// This body moves at 3 against 25 for the first, so it gives the soft hit that should only
		// damage car2.
		Body("weapon", 10f, -1.2f, new Vector2(0f, 3f));
		Game.Wait(.1f);

		Assert.True(weapon.rigidbody2D.velocity.y < 25f);
		Assert.Equal((4f, 4f), (car.rigidbody2D.drag, weapon.rigidbody2D.drag));

		// Instantiate adds "(Clone)" to the original's name, so this finds the explosion that the
		// hard hit spawned.
		Assert.Equal(-7f, GameObject.Find("SmallCarExplosion(Clone)").transform.position.z);
		Assert.Equal(1, exploy.MISSION_CAR_DESTROY_COUNT);
		Assert.Equal("car1 destroyed", car.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("car2 damaged", other.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Null(other.transform.parent);
		Assert.Equal(5f, other.rigidbody2D.velocity.y, 3);
		Assert.NotNull(car.GetComponent<exploy>());
		// exploy must stay on car1 for one more frame at least, and be gone 0.2 seconds later only
		// from the exploded car.
		Game.Wait(.2f);
		Assert.Null(car.GetComponent<exploy>());
		Assert.NotNull(other.GetComponent<exploy>());
	}

	[Fact]
	public void ACarWithoutItsOwnBodyTakesASoftHitAndTheBlast()
	{
		// Engine.Run prints script exceptions to Console.Error and the frame goes on, so the error
		// stream is captured to show that a car without its own Rigidbody2D raises none.
		TextWriter stderr = Console.Error, errors = new StringWriter();
		Console.SetError(errors);
		GameObject car = Game.Car("car1"), carried = Game.Car("car2");
		carried.transform.parent = new GameObject("wheel").transform;
		carried.transform.position = new Vector3(1.2f, 0f, 0f);
		// Destroy only queues the removal until the end of an Engine.Frame, so a frame must pass
		// before the body and MoveCityBus are gone.
		Object.Destroy(carried.rigidbody2D);
		Object.Destroy(carried.GetComponent<MoveCityBus>());
		Frames(1);
		Body("weapon", 1.2f, -1.2f, new Vector2(0f, 3f));
		Game.Wait(.1f);
		Body("weapon", 0f, -2f, new Vector2(0f, 25f));
		Game.Wait(.1f);
		Console.SetError(stderr);
		Assert.Equal("", errors.ToString());
		Assert.Equal("car2 damaged", carried.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Null(carried.transform.parent);
		Assert.Equal(4f, car.rigidbody2D.drag);
	}

	[Fact]
	public void TheBlastAnimationStartsOnItsFirstFrame()
	{
		var blast = new GameObject("SmallCarExplosion");
		Animator animator = blast.AddComponent<Animator>();
		blast.AddComponent<BlastAnimationController>();
		Engine.Frame(Game.FrameTime);
		// A single frame runs Start and then Update, so either of them must set IsBlast.
		Assert.Equal(true, animator.parameters["IsBlast"]);
	}

	[Fact]
	public void ANamedMissionCarCountsOnlyCarsThatCarryItsName()
	{
		GameControler.MISSION_CAR = "car2";
		Game.Car("car1");
		Game.Car("car2").transform.position = new Vector3(10f, 0f, 0f);
		// The hit on car1 must leave the count at 0; the hit on car2 at x 10 must raise it to 1.
		Body("weapon", 0f, -2f, new Vector2(0f, 25f));
		Game.Wait(.1f);
		Assert.Equal(0, exploy.MISSION_CAR_DESTROY_COUNT);
		Body("weapon", 10f, -2f, new Vector2(0f, 25f));
		Game.Wait(.1f);
		Assert.Equal(1, exploy.MISSION_CAR_DESTROY_COUNT);
	}

	[Fact]
	public void TheBlastPushesCarsInItsGrowingRadiusOnlyAfterAHardHit()
	{
		GameObject car = Game.Car("car1"), near = Game.Car("car2");
		car.GetComponent<exploy>().explosion_rate = .3f;
		near.transform.position = new Vector3(1.2f, 0f, 0f);
		Frames(2);
		Assert.Equal(.3f, car.GetComponent<CircleCollider2D>().radius, 3);
		Game.Wait(.5f);
		Assert.Equal(1.2f, car.GetComponent<CircleCollider2D>().radius, 3);
		// car2 at x 1.2 lies inside the grown radius, yet it must not move or gain drag until car1
		// takes a hard hit.
		Assert.Equal((0f, 0f), (near.rigidbody2D.velocity.x, near.rigidbody2D.drag));
		Body("weapon", 0f, -2f, new Vector2(0f, 25f));
		Game.Wait(.1f);
		Assert.True(near.rigidbody2D.velocity.x > 0f);
		Assert.Equal(1.5f, near.rigidbody2D.drag);
	}
}
