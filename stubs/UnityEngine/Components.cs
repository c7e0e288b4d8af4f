// Stand-in for Unity's built-in components and assets that the scripts use: bodies and colliders,
// renderers, audio, GUI elements, the camera and the animator. Nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1f, drag, angularDrag = 0.05f;
		internal Vector2 force;

		public void AddForce(Vector2 f) => force = force + f;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class PolygonCollider2D : Collider2D { }

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class PhysicsMaterial2D : Object
	{
		public float friction = 0.4f;
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
		public Texture2D texture;
	}

	public class Texture2D : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>
		/// In this stub playOnAwake does nothing, and once Play sets isPlaying it stays true. In
		/// Unity an enabled source with a clip plays on awake, and isPlaying turns false when a
		/// non-looping clip ends.
		/// </summary>
		public bool loop, playOnAwake = true, isPlaying;
		public float volume = 1f;

		public void Play() => isPlaying = true;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public int GetInteger(string name) => parameters.TryGetValue(name, out object v) ? (int)v : 0;
	}

	// Its screen rectangle is transform.position in viewport units plus pixelInset.
	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition)
		{
			float left = transform.position.x * Screen.width + pixelInset.x, bottom = transform.position.y * Screen.height + pixelInset.y;
			return screenPosition.x >= left && screenPosition.x < left + pixelInset.width
				&& screenPosition.y >= bottom && screenPosition.y < bottom + pixelInset.height;
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
	}

	// An orthographic camera of size 5 around its position.
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float halfHeight = 5f, halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * halfWidth, c.y + (p.y / Screen.height * 2f - 1f) * halfHeight, c.z + p.z);
		}
	}
}
