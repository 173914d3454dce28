// Stand-in for the Unity engine, which can't be had here: only the types and members that the
// game's scripts, the start and the tests call, doing plainly the engine's part that the game
// rests on (frames, coroutines, rigidbody motion, box triggers, prefabs, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public class HideInInspector : Attribute { }

	public static class Time
	{
		public static float time, deltaTime;
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static void InitState(int seed) => random = new System.Random(seed);
		// Both ends can come out.
		public static float Range(float min, float max) => min + (max - min) * random.Next(16777217) / 16777216f;
		// The upper end is left out.
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and are lost when the process ends, unlike Unity, which keeps
		/// PlayerPrefs on disk between runs.
		/// </summary>
		static readonly Dictionary<string, float> values = new Dictionary<string, float>();
		public static void SetFloat(string key, float value) => values[key] = value;
		public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) ? v : defaultValue;
		public static void DeleteAll() => values.Clear();
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// An object in the scene, or, made with prefab true, a prefab that neither runs nor collides.
	/// </summary>
	public class GameObject
	{
		public string name, tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name, bool prefab = false)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (!prefab) Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		/// <summary>Puts a copy of the object, with copies of its components, into the scene.</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.components.Clear();
			foreach (var c in original.components)
			{
				// This is a shallow copy. Fields referring to the original's own components still
				// point at them, and a started behaviour stays started, so its Start never runs.
				// Unity remaps such references and calls Start on the copy.
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Removes the object at once; Unity delays destruction until after the current frame's
		/// update.
		/// </summary>
		public static void Destroy(GameObject obj) => Engine.objects.Remove(obj);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;

		/// <summary>
		/// Moves along world axes and ignores rotation, unlike Unity's default, which moves along
		/// the object's own axes.
		/// </summary>
		public void Translate(Vector3 translation) => position += translation;

		/// <summary>
		/// Looks at the object and its direct children only; Unity also searches deeper
		/// descendants.
		/// </summary>
		public T GetComponentInChildren<T>() => Engine.objects.Where(o => o.transform.parent == this).Prepend(gameObject)
			.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Coroutine { owner = gameObject, routine = routine });
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	/// <summary>A box: position +/- size/2.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collider2D : Component { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Animator : Component { }

	/// <summary>The host's part: the scenes, the frame step and what runs in it.</summary>
	public static class Engine
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static string scene;
		internal static string pending;
		static List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();

		internal class Coroutine
		{
			public GameObject owner;
			public IEnumerator routine;
			public float wakeAt;
		}

		public static IEnumerable<T> FindAll<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();

		public static void Step(float deltaTime)
		{
			if (pending != null)
			{
				objects.Clear();
				coroutines.Clear();
				touching.Clear();
				scene = pending;
				pending = null;
				scenes[scene]();
			}
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (var b in FindAll<MonoBehaviour>().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (var r in FindAll<Rigidbody>())
				r.transform.position += r.velocity * deltaTime;
			Triggers();
			foreach (var b in FindAll<MonoBehaviour>().Where(b => b.started))
				Call(b, "Update");
			foreach (var c in coroutines.ToList())
				if (Time.time >= c.wakeAt) Resume(c);
		}

		internal static void Resume(Coroutine c)
		{
			coroutines.Remove(c);
			if (!objects.Contains(c.owner) || !c.routine.MoveNext()) return;
			c.wakeAt = Time.time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
			coroutines.Add(c);
		}

		// Calls a method of a live object's behaviour by its name, as the engine does.
		static void Call(MonoBehaviour b, string method, params object[] args)
		{
			if (objects.Contains(b.gameObject))
				b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
		}

		static Vector3 Box(Component c) => c is Collider box ? box.size
			: new Vector3(((BoxCollider2D)c).size.x, ((BoxCollider2D)c).size.y, float.PositiveInfinity);

		// 3D boxes meet 3D boxes, 2D boxes meet 2D boxes; a start or end of overlap goes to both.
		static void Triggers()
		{
			var boxes = FindAll<Component>().Where(c => c is Collider || c is BoxCollider2D).ToList();
			var now = new HashSet<(Component, Component)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					Component a = boxes[i], b = boxes[j];
					Vector3 p = a.transform.position, q = b.transform.position, s = Box(a), t = Box(b);
					// Here any two boxes of the same kind raise trigger messages. Unity sends them
					// only when one collider is a trigger and a rigidbody is involved.
					if (a is Collider == b is Collider && Math.Abs(p.x - q.x) < (s.x + t.x) / 2
						&& Math.Abs(p.y - q.y) < (s.y + t.y) / 2 && Math.Abs(p.z - q.z) < (s.z + t.z) / 2)
						now.Add((a, b));
				}
			foreach (var pair in now.Where(p => !touching.Contains(p)))
				Meet(pair, "OnTriggerEnter");
			foreach (var pair in touching.Where(p => !now.Contains(p)))
				Meet(pair, "OnTriggerExit");
			touching = now;
		}

		static void Meet((Component a, Component b) pair, string message)
		{
			if (!objects.Contains(pair.a.gameObject) || !objects.Contains(pair.b.gameObject)) return;
			if (pair.a is Collider2D) message += "2D";
			foreach (var (to, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
				foreach (var b in to.gameObject.components.OfType<MonoBehaviour>().ToList())
					Call(b, message, other);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads the scene at the next frame; an unknown name logs an error and the scene stays.</summary>
		public static void LoadSceneAsync(string sceneName)
		{
			if (Engine.scenes.ContainsKey(sceneName)) Engine.pending = sceneName;
			else Console.WriteLine($"Error: scene '{sceneName}' couldn't be loaded: it is not registered");
		}
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		Action listeners;
		public void AddListener(Action call) => listeners += call;
		public void Invoke() => listeners?.Invoke();
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Button : Component
	{
		public readonly Events.UnityEvent onClick = new Events.UnityEvent();
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}
