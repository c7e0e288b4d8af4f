using UnityEngine;

// Each test starts from a fresh engine with the game's opening scene and assets, one test at a time.
public abstract class Fresh
{
	protected Fresh()
	{
		Engine.Reset();
		Game.Load();
		GameControler.MISSION_CAR = "";
		exploy.MISSION_CAR_DESTROY_COUNT = 0;
		exploy.exploded = false;
		launcher.isCarCanMoveCheck = true;
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame(Game.FrameTime);
	}

	// A body with a solid collider, tagged with its name.
	protected static GameObject Body(string name, float x, float y, Vector2 velocity = default)
	{
		var body = new GameObject(name) { tag = name };
		body.transform.position = new Vector3(x, y, 0f);
		body.AddComponent<Rigidbody2D>().velocity = velocity;
		body.AddComponent<PolygonCollider2D>();
		return body;
	}

	protected static GameObject Open(string path) => (GameObject)Object.Instantiate(Resources.Load(path));
}
