// Stand-in for the Unity engine, which no registry serves: only what the scripts and the start call.
// It leaves out rendering, the camera's turn and field of view, mass and inertia (a torque adds its
// degrees a second to the spin) and quaternions (Rotate sums the angles).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 up = new Vector3(0, 1, 0), down = new Vector3(0, -1, 0), right = new Vector3(1, 0, 0);
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		/// <summary>
		/// The comparison here is exact, whereas Unity's == treats vectors that differ by a tiny
		/// amount as equal.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		public override string ToString () => "(" + x + ", " + y + ", " + z + ")";
	}

	public struct Color {
		public float a;
	}

	public struct Ray {
		public Vector3 origin, direction;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Time {
		/// <summary>
		/// Every frame here lasts exactly 1/60 second, whereas Unity measures each frame's real
		/// length.
		/// </summary>
		public static float deltaTime = 1 / 60f, time;
	}

	public static class Screen {
		public static int width = 480, height = 800;
	}

	public static class Random {
		internal static System.Random generator;
		public static int Range (int min, int max) => generator.Next(min, max);
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent (Type type) => gameObject.GetComponent(type);
		public bool CompareTag (string tag) => gameObject.tag == tag;
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void StartCoroutine (IEnumerator routine) { Engine.Resume(routine); }
	}

	public class Transform : Component {
		/// <summary>
		/// eulerAngles are raw sums that can go negative or past 360, unlike Unity, which reports
		/// each angle from 0 up to 360.
		/// </summary>
		public Vector3 position, eulerAngles;
		public Transform parent;
		public void Rotate (Vector3 eulers) { eulerAngles = eulerAngles + eulers; }
	}

	public class Rigidbody : Component {
		Vector3 spin;
		public void AddTorque (float x, float y, float z) { spin = spin + new Vector3(x, y, z); }
		internal void Spin () {
			transform.Rotate(spin * Time.deltaTime);
			spin = spin * (1 - 0.05f * Time.deltaTime);
		}
	}

	public class Material {
		public Color color = new Color { a = 1 };
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Collider : Component {
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Camera : Component {
		/// <summary>
		/// With no object tagged MainCamera this throws on the empty array, whereas Unity's
		/// Camera.main gives null.
		/// </summary>
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera")[0].GetComponent<Camera>();

		// Looks along +z, the screen one unit away and one unit high.
		public Ray ScreenPointToRay (Vector2 p) => new Ray { origin = transform.position, direction = new Vector3((p.x - Screen.width / 2f) / Screen.height, p.y / Screen.height - .5f, 1) };
	}

	public static class Physics {
		// The nearest collider whose object's unit box the ray passes through.
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject o in Engine.scene.Where(o => o.GetComponent<Collider>() != null)) {
				Vector3 c = o.transform.position - ray.origin, d = ray.direction;
				var (x, y, z) = (Slab(c.x, d.x), Slab(c.y, d.y), Slab(c.z, d.z));
				float enter = Math.Max(Math.Max(0, x.enter), Math.Max(y.enter, z.enter));
				if (enter <= Math.Min(x.exit, Math.Min(y.exit, z.exit)) && enter < nearest) {
					nearest = enter;
					hit.collider = o.GetComponent<Collider>();
				}
			}
			return hit.collider != null;
		}

		static (float enter, float exit) Slab (float centre, float direction) {
			float a = (centre - .5f) / direction, b = (centre + .5f) / direction;
			return (Math.Min(a, b), Math.Max(a, b));
		}
	}

	public class GameObject {
		public string name, tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Renderer renderer => GetComponent<Renderer>();

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent (Type type) => components.Find(type.IsInstanceOfType);

		/// <summary>
		/// A message that no component takes is dropped silently here, whereas Unity by default
		/// logs an error when nothing receives it.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			components.OfType<MonoBehaviour>().ToList().ForEach(b => Engine.Call(b, methodName, value));
		}

		public static GameObject Find (string name) => Engine.scene.Find(o => o.name == name);
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.scene.Where(o => o.tag == tag).ToArray();
	}

	// The engine's loop, which the start drives.
	public static class Engine {
		public static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<(float at, IEnumerator routine)> waiting = new List<(float, IEnumerator)>();

		public static void Reset () {
			scene.Clear();
			waiting.Clear();
			Time.time = 0;
			Random.generator = new System.Random(0);
		}

		// Each frame: Start once, Update, the coroutines that are due, the rigidbodies' spin, LateUpdate.
		public static void Frames (int count) {
			for (int i = 0; i < count; i++) {
				Time.time += Time.deltaTime;
				List<Component> components = scene.SelectMany(o => o.components).ToList();
				List<MonoBehaviour> behaviours = components.OfType<MonoBehaviour>().ToList();
				foreach (MonoBehaviour b in behaviours.Where(b => !b.started)) {
					b.started = true;
					Call(b, "Start");
				}
				behaviours.ForEach(b => Call(b, "Update"));
				foreach (var due in waiting.Where(w => w.at <= Time.time).ToList()) {
					waiting.Remove(due);
					Resume(due.routine);
				}
				components.OfType<Rigidbody>().ToList().ForEach(r => r.Spin());
				behaviours.ForEach(b => Call(b, "LateUpdate"));
			}
		}

		// Runs the coroutine to its next yield, then waits out its WaitForSeconds.
		internal static void Resume (IEnumerator routine) {
			// A coroutine that yields anything but a WaitForSeconds, such as null, fails this cast
			// here, whereas Unity takes null as a wait of one frame.
			if (routine.MoveNext())
				waiting.Add((Time.time + ((WaitForSeconds)routine.Current).seconds, routine));
		}

		// Calls the method whether public or private, as the engine does.
		internal static void Call (Component c, string method, params object[] args) {
			c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length)?.Invoke(c, args);
		}
	}
}
