// A plain stand-in for the Unity engine: only the members that the scripts in src/ call, and the few that
// example/ and tests/ need to do the engine's part. No rendering, physics or input; state is static.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Dead(Object o) => o is null || o.destroyed || o is Component c && c.gameObject.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) && Dead(b) || (object)a == b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		// The object goes at the end of the frame, or t s of scaled time later; a second call keeps the first.
		public static void Destroy(Object obj, float t = 0)
		{
			// Only a GameObject is marked. Any other Object is passed over, unlike Unity, which
			// also destroys a single component.
			if (obj is GameObject go) go.due ??= Engine.clock + t;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The copy keeps only the name plus (Clone), the tag, position and rotation, and
			// starts active. Unity also copies the components, children and active state. A
			// non-GameObject original throws here.
			var go = (GameObject)original;
			var copy = new GameObject(go.name + "(Clone)") { tag = go.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal double? due;
		internal readonly List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			(c as MonoBehaviour)?.Call("Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		// How contacts reach OnTriggerEnter and OnCollisionEnter, public or not.
		public void SendMessage(string method, object value)
		{
			if (activeSelf) foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(method, value);
		}

		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
		/// <summary>
		/// Inactive objects are returned too, unlike Unity's GameObject.Find, which returns only
		/// active ones.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal bool Runs => enabled && gameObject.activeSelf && !gameObject.destroyed;

		internal void Call(string method, params object[] args) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);

		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		readonly List<Transform> children = new();
		Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			// A null parent throws here, where Unity unparents the object.
			set { parentTransform = value; value.children.Add(this); }
		}

		public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public class Camera : Behaviour { }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> values = new();
		public void SetBool(string name, bool value) => values[name] = value;
		public bool GetBool(string name) => values.GetValueOrDefault(name);
	}

	public enum RigidbodyConstraints { None, FreezeAll }

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component { }

	public class Texture : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class MeshRenderer : Component
	{
		public Material material = new();
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 right => new Vector3(1, 0, 0);
		internal float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			var m = d.magnitude;
			return m <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / m);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			var n = axis * (1 / axis.magnitude);
			var half = angle * Math.PI / 360;
			var s = (float)Math.Sin(half);
			return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
		}

		// Turns +z toward forward with world up kept up: a yaw about y after a pitch about x.
		public static Quaternion LookRotation(Vector3 forward)
		{
			var toDegrees = 180 / Math.PI;
			var yaw = Math.Atan2(forward.x, forward.z) * toDegrees;
			var pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) * toDegrees;
			return AngleAxis((float)yaw, new Vector3(0, 1, 0)) * AngleAxis((float)pitch, Vector3.right);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			var t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new();
		public static int GetInt(string key) => values.GetValueOrDefault(key);
		/// <summary>
		/// Values are held in memory for the process only, not saved between runs as Unity saves
		/// them.
		/// </summary>
		public static void SetInt(string key, int value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Application
	{
		public static string loadedLevelName;

		// The objects of the scene that was loaded go at the end of the frame.
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			foreach (var o in Engine.objects) o.due = Engine.clock;
		}
	}

	// The host loop: Engine.Frame is one frame of it.
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double due, int frame)> routines = new();
		internal static double clock;
		static int frameCount;

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			frameCount++;
			var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in behaviours.Where(b => b.Runs && !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (var b in behaviours.Where(b => b.Runs)) b.Call("Update");
			foreach (var r in routines.ToList().Where(r => r.frame < frameCount && r.due <= clock))
			{
				routines.Remove(r);
				if (!r.owner.gameObject.destroyed) Resume(r.owner, r.routine);
			}
			foreach (var o in objects.Where(o => o.due <= clock).ToList())
			{
				o.destroyed = true;
				objects.Remove(o);
			}
		}

		// Runs the routine to its next yield and keeps it until that wait is over.
		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frameCount));
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
