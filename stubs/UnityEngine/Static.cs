// Stand-in for Unity's static services: time, input, screen, application, saved settings,
// resources, logging and coroutine waits. The host's part sets the input and registers assets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1f;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// Touches and keys hold for the next frame only; a key set again on the next frame is held down,
	// so GetKeyDown sees only the first frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static KeyCode[] keys = new KeyCode[0];
		internal static KeyCode[] held = new KeyCode[0];
		public static Vector3 mousePosition;

		public static int touchCount => touches.Length;

		public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !held.Contains(key);

		public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));
	}

	public static class Screen
	{
		public static int width = 1280, height = 720, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum RuntimePlatform { Android, WindowsEditor }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool quitCalled;

		public static void Quit() => quitCalled = true;
	}

	// Kept in memory.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetString(string key, string value) => values[key] = value;
	}

	// Serves what the host registered; an unregistered path gives a blank placeholder named after it.
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// A registered prefab leaves the scene.
		public static void Register(string path, Object asset)
		{
			assets[path] = asset;
			if (asset is GameObject prefab)
				foreach (GameObject o in prefab.Tree()) Engine.objects.Remove(o);
		}

		public static Object Load(string path) => assets.TryGetValue(path, out Object a) ? a : new GameObject(path, false);

		public static Object Load(string path, Type type)
		{
			if (assets.TryGetValue(path, out Object a) && type.IsInstanceOfType(a)) return a;
			var blank = (Object)Activator.CreateInstance(type);
			blank.name = path;
			return blank;
		}

		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
