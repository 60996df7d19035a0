// A plain stand-in for the Unity engine, for running the scripts in src/ where Unity can't run: objects,
// components, the frame loop, coroutines, transforms and sphere triggers. It draws nothing and plays nothing.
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

		/// <summary>
		/// False once destroyed, as in Unity.
		/// </summary>
		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		public static GameObject Instantiate(GameObject original)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach(Component part in original.components.Where(part => !(part is Transform)))
			{
				copy.Add(part.Copy());
			}
			return copy;
		}

		/// <summary>
		/// The object leaves the scene at the end of the frame t seconds on.
		/// </summary>
		public static void Destroy(Object obj, float t = 0)
		{
			Engine.destroys.Add((obj, Time.time + t));
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Engine.scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(new T());
		}

		internal Component Add(Component part)
		{
			part.gameObject = this;
			part.name = name;
			components.Add(part);
			if(part is MonoBehaviour behaviour)
				Engine.fresh.Add(behaviour);
			return part;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.scene.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
		}

		/// <summary>
		/// Active objects only.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// This object first, then its children, depth first.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			for(int i = 0; found == null && i < transform.children.Count; i++)
				found = transform.children[i].GetComponentInChildren<T>();
			return found;
		}

		public bool CompareTag(string tag)
		{
			return gameObject.tag == tag;
		}

		internal Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// The engine calls Awake, Start, Update, LateUpdate and OnTriggerEnter by name, public or private.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Runs the routine at once to its first yield.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = this, routine = routine };
			Engine.routines.Add(co);
			co.Step();
			return co;
		}

		public void StopCoroutine(Coroutine co)
		{
			Engine.routines.Remove(co);
		}

		public void StopAllCoroutines()
		{
			Engine.routines.RemoveAll(co => co.owner == this);
		}

		internal void Call(string method, params object[] args)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wake;
		internal int frame;

		/// <summary>
		/// Runs to the next yield: null wakes it next frame, WaitForSeconds that many seconds on.
		/// </summary>
		internal void Step()
		{
			frame = Engine.frame;
			if(!routine.MoveNext())
				Engine.routines.Remove(this);
			wake = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Position and rotation in the parent's space, degrees, Unity's axes; no scale.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		/// <summary>
		/// Turns about the object's own axes.
		/// </summary>
		public void Rotate(Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler(eulers);
		}
	}

	/// <summary>
	/// What Unity's player loop does each frame; one call of Frame is one frame.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<MonoBehaviour> fresh = new List<MonoBehaviour>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<(Object obj, float time)> destroys = new List<(Object obj, float time)>();
		internal static int frame;
		static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

		public static void Frame()
		{
			List<MonoBehaviour> starting = fresh.Where(behaviour => scene.Contains(behaviour.gameObject)).ToList();
			fresh.Clear();
			starting.ForEach(behaviour => behaviour.Call("Awake"));
			starting.ForEach(behaviour =>
			{
				behaviour.started = true;
				behaviour.Call("Start");
			});

			CallAll("Update");
			foreach(Coroutine co in routines.ToList())
			{
				if(routines.Contains(co) && co.frame < frame && Time.time >= co.wake)
					co.Step();
			}
			CallAll("LateUpdate");
			Touch();

			foreach(var due in destroys.Where(due => due.time <= Time.time).ToList())
			{
				destroys.Remove(due);
				Remove(due.obj);
			}
			if(SceneManagement.SceneManager.next != null)
			{
				string next = SceneManagement.SceneManager.next;
				Unload();
				SceneManagement.SceneManager.builder(next);
			}
			Input.EndFrame();
			frame++;
		}

		/// <summary>
		/// Starts anew at time 0 with an empty scene and no input.
		/// </summary>
		public static void Reset()
		{
			Unload();
			frame = 0;
			Input.Hold(false);
			Input.EndFrame();
		}

		static void CallAll(string method)
		{
			foreach(GameObject go in scene.ToList())
			{
				foreach(MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>())
				{
					if(behaviour.started && behaviour.enabled && go.activeInHierarchy)
						behaviour.Call(method);
				}
			}
		}

		/// <summary>
		/// Calls OnTriggerEnter on both objects of each pair of enabled spheres that begin to overlap.
		/// </summary>
		static void Touch()
		{
			SphereCollider[] spheres = Object.FindObjectsOfType<SphereCollider>().Where(sphere => sphere.enabled).ToArray();
			var now = new HashSet<(SphereCollider, SphereCollider)>();
			var entering = new List<(SphereCollider a, SphereCollider b)>();
			for(int i = 0; i < spheres.Length; i++)
			{
				for(int j = i + 1; j < spheres.Length; j++)
				{
					SphereCollider a = spheres[i], b = spheres[j];
					if(a.gameObject == b.gameObject || (a.transform.position - b.transform.position).magnitude >= a.radius + b.radius)
						continue;
					now.Add((a, b));
					if(!touching.Contains((a, b)))
						entering.Add((a, b));
				}
			}
			touching = now;
			foreach(var pair in entering)
			{
				Enter(pair.a.gameObject, pair.b);
				Enter(pair.b.gameObject, pair.a);
			}
		}

		static void Enter(GameObject go, Collider other)
		{
			foreach(MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
				behaviour.Call("OnTriggerEnter", other);
		}

		static void Remove(Object obj)
		{
			obj.destroyed = true;
			if(!(obj is GameObject go))
				return;
			scene.Remove(go);
			go.components.ForEach(part => part.destroyed = true);
			routines.RemoveAll(co => co.owner.gameObject == go);
			go.transform.children.ForEach(child => Remove(child.gameObject));
		}

		static void Unload()
		{
			scene.ToList().ForEach(Remove);
			fresh.Clear();
			destroys.Clear();
			touching.Clear();
			SceneManagement.SceneManager.next = null;
		}
	}

	public static class Time
	{
		public static float deltaTime
		{
			get { return 1f / 60; }
		}

		public static float time
		{
			get { return Engine.frame * deltaTime; }
		}
	}

	public enum KeyCode
	{
		Alpha1 = 49,
		Alpha2,
		Alpha3
	}

	/// <summary>
	/// The left button and the number keys, as the host holds, lets go or presses them.
	/// </summary>
	public static class Input
	{
		static bool held;
		static bool heldBefore;
		static bool clicked;
		static KeyCode? pressed;

		public static void Hold(bool down)
		{
			held = down;
		}

		/// <summary>
		/// The left button down for one frame.
		/// </summary>
		public static void Click()
		{
			held = clicked = true;
		}

		/// <summary>
		/// The key down for one frame.
		/// </summary>
		public static void PressKey(KeyCode key)
		{
			pressed = key;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && held;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && held && !heldBefore;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return pressed == key;
		}

		internal static void EndFrame()
		{
			heldBefore = held;
			held = held && !clicked;
			clicked = false;
			pressed = null;
		}
	}

	/// <summary>
	/// The prefabs that Unity would load from a Resources folder; the host adds them.
	/// </summary>
	public static class Resources
	{
		static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

		/// <summary>
		/// A prefab belongs to no scene.
		/// </summary>
		public static void Add(string path, GameObject prefab)
		{
			Engine.scene.Remove(prefab);
			prefabs[path] = prefab;
		}

		public static T Load<T>(string path) where T : Object
		{
			return prefabs.TryGetValue(path, out Object found) ? found as T : null;
		}
	}

	public static class Random
	{
		static System.Random source = new System.Random();

		/// <summary>
		/// max left out.
		/// </summary>
		public static int Range(int min, int max)
		{
			return source.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)source.NextDouble() * (max - min);
		}
	}

	public static class Application
	{
		public static int targetFrameRate;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class SerializeField : Attribute
	{
	}

	public class HideInInspector : Attribute
	{
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class SpaceAttribute : Attribute
	{
	}
}

namespace UnityEngine.Assertions
{
	public static class Assert
	{
		public static void IsNotNull<T>(T value, string message) where T : class
		{
			if(value == null)
				throw new Exception(message);
		}
	}
}

namespace UnityEngine.Assertions.Must
{
	/// <summary>
	/// Only imported by the scripts.
	/// </summary>
	public static class MustExtensions
	{
	}
}
