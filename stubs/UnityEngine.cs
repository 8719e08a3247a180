// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI), which is not here. It holds only
// the members that src/ calls, and Engine: the frame loop and scene loading that the start drives.
// Nothing is drawn and no physics runs; sounds, addresses and logs are printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static List<GameObject> Objects = new List<GameObject> ();
		public static bool Quit;
		internal static int frame;
		internal static double time;
		internal static int? next;
		static Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		public static void Register (int level, Action build)
		{
			scenes[level] = build;
		}

		public static void Load (int level)
		{
			Objects.Clear ();
			next = null;
			Application.loadedLevel = level;
			scenes[level] ();
		}

		public static GameObject Find (string name)
		{
			return Objects.FirstOrDefault (o => o.name == name);
		}

		/// <summary>
		/// Start once before the first Update, then Update, then coroutines, for every behaviour whose
		/// object is active in its hierarchy. A level asked for during the frame is loaded at its end.
		/// </summary>
		public static void Frame ()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			time += Time.deltaTime;
			// Only Start, Update and coroutines run here; unlike Unity, no Awake, OnEnable,
			// FixedUpdate or LateUpdate is ever called.
			var all = Objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (var b in all.Where (b => !b.started && b.gameObject.activeInHierarchy))
			{
				b.started = true;
				Call (b, "Start");
			}
			foreach (var b in all.Where (b => b.started && b.gameObject.activeInHierarchy))
			{
				Call (b, "Update");
			}
			foreach (var b in all.Where (b => b.started && b.gameObject.activeInHierarchy))
			{
				b.Step ();
			}
			Input.down.Clear ();
			if (next != null)
			{
				Load (next.Value);
			}
		}

		static void Call (MonoBehaviour b, string name)
		{
			var key = (b.GetType (), name);
			if (!methods.TryGetValue (key, out var method))
			{
				methods[key] = method = key.Item1.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			}
			Guard (() => method?.Invoke (b, null));
		}

		/// <summary>
		/// Runs the action and prints what it throws, as the engine's console would.
		/// </summary>
		public static void Guard (Action action)
		{
			try
			{
				action ();
			}
			catch (Exception e)
			{
				e = (e as TargetInvocationException)?.InnerException ?? e;
				Console.WriteLine ("error: " + e.GetType ().Name + ": " + e.Message);
			}
		}
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Only null gives false here; Unity's operator also gives false for a destroyed object.
		/// </summary>
		public static implicit operator bool (Object o)
		{
			return o != null;
		}

		/// <summary>
		/// This includes components on inactive objects, unlike Unity's FindObjectOfType, which
		/// skips them.
		/// </summary>
		public static T FindObjectOfType<T> () where T : Object
		{
			return Engine.Objects.SelectMany (o => o.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object
	{
		public readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		/// <summary>
		/// typeof(RectTransform) among the types makes a UI object; the other types are added as components.
		/// </summary>
		public GameObject (string name, params Type[] types)
		{
			this.name = name;
			transform = types.Contains (typeof (RectTransform)) ? new RectTransform () : new Transform ();
			Attach (transform);
			foreach (var type in types.Where (t => t != typeof (RectTransform)))
			{
				Attach ((Component)Activator.CreateInstance (type));
			}
			Engine.Objects.Add (this);
		}

		Component Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only the flag changes; Unity would also call OnEnable or OnDisable on the object's
		/// behaviours.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			return (T)Attach (new T ());
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		class Routine
		{
			public IEnumerator body;
			public int frame;
			public double at;
		}
		internal bool started;
		List<Routine> routines = new List<Routine> ();

		/// <summary>
		/// Runs to the first yield at once; the rest goes on in the frames after.
		/// </summary>
		public void StartCoroutine (IEnumerator body)
		{
			var r = new Routine { body = body };
			routines.Add (r);
			Advance (r);
		}

		public void StopAllCoroutines ()
		{
			routines.Clear ();
		}

		void Advance (Routine r)
		{
			if (!r.body.MoveNext ())
			{
				routines.Remove (r);
				return;
			}
			r.frame = Engine.frame;
			r.at = Engine.time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
		}

		/// <summary>
		/// Coroutines of an inactive object only pause here and go on when it is active again;
		/// Unity stops them when the object is deactivated.
		/// </summary>
		internal void Step ()
		{
			foreach (var r in routines.ToArray ())
			{
				if (routines.Contains (r) && Engine.frame > r.frame && Engine.time >= r.at)
				{
					Engine.Guard (() => Advance (r));
				}
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		List<Transform> children = new List<Transform> ();
		Transform up;
		/// <summary>
		/// A world position that does not follow the parent; in Unity a child moves with its
		/// parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler (0, 0, 0);
		public Vector3 localScale = new Vector3 (1, 1, 1);

		/// <summary>
		/// Setting it moves this transform to the new parent's children; null detaches it.
		/// </summary>
		public Transform parent
		{
			get { return up; }
			set
			{
				up?.children.Remove (this);
				up = value;
				up?.children.Add (this);
			}
		}

		public int childCount => children.Count;
		/// <summary>
		/// The same value as rotation whatever the parent, where Unity makes it relative to the
		/// parent.
		/// </summary>
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 localEulerAngles => rotation.eulerAngles;

		public Transform GetChild (int index)
		{
			return children[index];
		}

		public Transform FindChild (string childName)
		{
			return children.FirstOrDefault (c => c.gameObject.name == childName);
		}

		public void Rotate (Vector3 angles)
		{
			rotation = rotation * Quaternion.Euler (angles.x, angles.y, angles.z);
		}

		public void LookAt (Transform target)
		{
			LookAt (target.position);
		}

		public void LookAt (Vector3 point)
		{
			var d = point - position;
			if (d.magnitude > 0)
			{
				rotation = Quaternion.Euler ((float)(-Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI), 0);
			}
		}
	}

	public class RectTransform : Transform
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3 (0, 0, 1);
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float step)
		{
			var d = target - current;
			return d.magnitude <= step ? target : current + d * (step / d.magnitude);
		}

		public override string ToString ()
		{
			return $"({x:0.##}, {y:0.##}, {z:0.##})";
		}
	}

	/// <summary>
	/// Wraps System.Numerics. Euler angles are in degrees and turn about z, then x, then y.
	/// </summary>
	public struct Quaternion
	{
		N.Quaternion q;

		static N.Quaternion Axis (N.Vector3 axis, float degrees)
		{
			return N.Quaternion.CreateFromAxisAngle (axis, degrees * MathF.PI / 180);
		}

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { q = Axis (N.Vector3.UnitY, y) * Axis (N.Vector3.UnitX, x) * Axis (N.Vector3.UnitZ, z) };
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };

		public static Vector3 operator * (Quaternion a, Vector3 v)
		{
			var r = N.Vector3.Transform (new N.Vector3 (v.x, v.y, v.z), a.q);
			return new Vector3 (r.X, r.Y, r.Z);
		}

		static float Degrees (double radians)
		{
			return (float)((radians * 180 / Math.PI % 360 + 360) % 360);
		}

		public Vector3 eulerAngles => new Vector3 (
			Degrees (Math.Asin (Math.Clamp (2 * (q.W * q.X - q.Y * q.Z), -1, 1))),
			Degrees (Math.Atan2 (2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y))),
			Degrees (Math.Atan2 (2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z))));
	}

	public static class Mathf
	{
		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}

		/// <summary>
		/// Lerps the short way round.
		/// </summary>
		public static float LerpAngle (float a, float b, float t)
		{
			float d = ((b - a) % 360 + 360) % 360;
			return Lerp (a, a + (d > 180 ? d - 360 : d), t);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel (int level)
		{
			Engine.next = level;
		}

		public static void Quit ()
		{
			Engine.Quit = true;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open: " + url);
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			return ints.GetValueOrDefault (key);
		}

		public static void SetInt (string key, int value)
		{
			ints[key] = value;
		}

		public static bool HasKey (string key)
		{
			return ints.ContainsKey (key);
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static HashSet<KeyCode> down = new HashSet<KeyCode> ();
		public static Vector3 acceleration;

		public static bool GetKeyDown (KeyCode key)
		{
			return down.Contains (key);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void PlayOneShot (AudioClip sound)
		{
			Console.WriteLine ("sound: " + sound.name);
		}

		public void Play ()
		{
			PlayOneShot (clip);
		}

		public void Stop ()
		{
			Console.WriteLine ("sound: stop " + clip?.name);
		}
	}

	public class AnimationState
	{
		public float speed, time, length;
	}

	public class Animation : Component
	{
		public readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public bool isPlaying { get; private set; }
		public AnimationState this[string stateName] => states[stateName];

		/// <summary>
		/// Only the flag is set; no state's time advances, unlike Unity, where the clip plays.
		/// </summary>
		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Sprite : Object
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		float fill = 1;

		public float fillAmount
		{
			get { return fill; }
			set { fill = Math.Clamp (value, 0f, 1f); }
		}

		public RectTransform rectTransform => transform as RectTransform;
	}
}
