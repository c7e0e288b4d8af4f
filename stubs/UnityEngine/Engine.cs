// Stand-in for Unity's player loop: the host's part calls Frame to run one frame of the scene
// (Start, FixedUpdate with the physics step, Update, coroutines, destroys) and Reset to start over.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		const float FixedStep = 0.02f;
		internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float until)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static float fixedTime;

		// The objects at the top of the scene.
		public static GameObject[] Roots() => objects.Where(o => o.transform.parent == null).ToArray();

		public static void Reset()
		{
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			touching.Clear();
			Resources.assets.Clear();
			PlayerPrefs.values.Clear();
			Time.time = Time.deltaTime = fixedTime = 0f;
			Time.timeScale = 1f;
			Input.touches = new Touch[0];
			Input.keys = Input.held = new KeyCode[0];
			Input.mousePosition = new Vector3(0f, 0f, 0f);
			Screen.width = 1280;
			Screen.height = 720;
			Application.platform = RuntimePlatform.Android;
			Application.quitCalled = false;
			AudioListener.pause = false;
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			// Start is called here even on disabled behaviours, and there is no Awake or OnEnable.
			// Unity calls Awake when a script is created and delays Start until the script is
			// enabled.
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			for (fixedTime += Time.deltaTime; fixedTime >= FixedStep; fixedTime -= FixedStep)
			{
				Send("FixedUpdate");
				Step();
			}
			Send("Update");
			foreach (var r in routines.Where(r => Time.time >= r.until).ToList())
			{
				routines.Remove(r);
				Resume(r.owner, r.routine);
			}
			foreach (var d in destroys.Where(d => d.at <= Time.time).ToList())
			{
				destroys.Remove(d);
				Remove(d.obj);
			}
			routines.RemoveAll(r => r.owner.destroyed);
			Input.touches = new Touch[0];
			Input.held = Input.keys;
			Input.keys = new KeyCode[0];
		}

		// The fields that Unity's serializer keeps: public or [SerializeField] ones.
		internal static IEnumerable<FieldInfo> Serialized(Type type) =>
			type.GetFields(Members).Where(f => !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))));

		internal static void Call(Component c, string method, object value = null)
		{
			MethodInfo m = c.GetType().GetMethod(method, Members);
			if (m != null) Run(() => m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }));
		}

		// Runs a coroutine up to its next yield and keeps it until its wait is over.
		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			bool more = false;
			Run(() => more = routine.MoveNext());
			if (more) routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
		}

		// A script's exception is printed and the frame goes on, as in Unity.
		static void Run(Action action)
		{
			try { action(); }
			catch (Exception e) { Console.Error.WriteLine((e as TargetInvocationException)?.InnerException ?? e); }
		}

		static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

		static void Send(string method)
		{
			// Disabled behaviours get Update and FixedUpdate here too; Unity calls neither on a
			// disabled behaviour.
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Call(b, method);
		}

		static void Message(Component to, string method, object value)
		{
			foreach (Component c in to.gameObject.components.ToList()) Call(c, method, value);
		}

		static void Remove(Object obj)
		{
			if (obj is GameObject g)
			{
				foreach (GameObject o in g.Tree().ToList())
				{
					objects.Remove(o);
					o.components.ForEach(c => c.destroyed = true);
					o.destroyed = true;
				}
				g.transform.parent = null;
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		// Moves the bodies, then reports contacts between colliders taken as circles.
		static void Step()
		{
			foreach (Rigidbody2D b in objects.SelectMany(o => o.components).OfType<Rigidbody2D>().ToList())
			{
				// No gravity acts in this step, while a Unity Rigidbody2D falls under gravity by
				// default.
				b.velocity = (b.velocity + b.force * (FixedStep / b.mass)) * (1f / (1f + b.drag * FixedStep));
				b.force = new Vector2(0f, 0f);
				b.transform.position = b.transform.position + (Vector3)(b.velocity * FixedStep);
			}
			var colliders = objects.SelectMany(o => o.components).OfType<Collider2D>().ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || (a.rigidbody2D == null && b.rigidbody2D == null)) continue;
					if (((Vector2)(a.transform.position - b.transform.position)).magnitude >= Radius(a) + Radius(b)) continue;
					// Triggers get only OnTriggerStay2D, and solid contacts only
					// OnCollisionEnter2D. Unity also sends OnTriggerEnter2D, OnTriggerExit2D,
					// OnCollisionStay2D and OnCollisionExit2D.
					if (a.isTrigger || b.isTrigger)
					{
						Message(a, "OnTriggerStay2D", b);
						Message(b, "OnTriggerStay2D", a);
					}
					else if (now.Add((a, b)) && !touching.Contains((a, b)))
					{
						Message(a, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
						Message(b, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
					}
				}
			}
			touching = now;
		}

		static float Radius(Collider2D c) => c is CircleCollider2D circle ? circle.radius : c.transform.localScale.x / 2f;
	}
}
