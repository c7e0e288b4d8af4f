// Stand-in for Unity's math types: vectors, z-turn rotations, Mathf, Random and Rect.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public float magnitude => Mathf.Sqrt(x * x + y * y);

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	// Keeps its Euler angles, each in 0..360; Slerp turns the z angle the short way.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity => new Quaternion();

		public static Quaternion Euler(float x, float y, float z) =>
			new Quaternion { eulerAngles = new Vector3(Mathf.Repeat(x, 360f), Mathf.Repeat(y, 360f), Mathf.Repeat(z, 360f)) };

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			float turn = Mathf.Repeat(b.eulerAngles.z - a.eulerAngles.z + 180f, 360f) - 180f;
			// The result always has zero x and y angles, whatever a and b hold, whereas Unity's
			// Slerp interpolates the whole rotation.
			return Euler(0f, 0f, a.eulerAngles.z + turn * Mathf.Clamp01(t));
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(System.Math.PI / 180.0);
		public const float Rad2Deg = (float)(180.0 / System.Math.PI);

		public static float Sqrt(float f) => (float)System.Math.Sqrt(f);
		public static float Cos(float f) => (float)System.Math.Cos(f);
		public static float Sin(float f) => (float)System.Math.Sin(f);
		public static float Atan2(float y, float x) => (float)System.Math.Atan2(y, x);
		public static float Pow(float f, float p) => (float)System.Math.Pow(f, p);
		public static float Clamp01(float f) => f < 0f ? 0f : f > 1f ? 1f : f;
		public static float Repeat(float t, float length) => t - (float)System.Math.Floor(t / length) * length;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The upper bound is left out; equal bounds give min.
		public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
}
