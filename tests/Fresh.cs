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

	protected static GameObject Open(string path) => (GameObject)Object.Instantiate(Resources.Load(path));
}
