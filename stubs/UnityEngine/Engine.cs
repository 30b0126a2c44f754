// Stand-in for Unity's UnityEngine core (Object, Component, Behaviour, MonoBehaviour, GameObject,
// coroutines) and for the engine's frame loop, which the host drives through EngineLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal double destroyAt = double.PositiveInfinity;

		internal bool gone
		{
			get { return EngineLoop.time >= destroyAt; }
		}

		public static void Destroy (Object obj)
		{
			Destroy(obj, 0);
		}

		public static void Destroy (Object obj, float t)
		{
			// A delay of zero makes the object gone at once for Find and the frame loop in this
			// stub, while Unity destroys it only after the current Update loop.
			obj.destroyAt = EngineLoop.time + t;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent (string type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return EngineLoop.StartCoroutine(this, routine);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			EngineLoop.objects.Add(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public static GameObject Find (string name)
		{
			return EngineLoop.objects.Find(o => o.name == name && o.active && !o.gone);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			// Awake waits here for the next EngineLoop.Frame, unlike Unity, which calls it inside
			// AddComponent on an active object.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public Component GetComponent (string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		// Calls the named method on every component that has it, whatever its visibility.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, EngineLoop.anyInstance);
				// A message that no component handles is dropped silently in this stub, whereas
				// Unity logs an error by default when there is no receiver.
				if (method != null) method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}

	public class Coroutine
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	// The host's side of the engine: Frame runs one frame, Clear empties the scene for the next screen.
	public static class EngineLoop
	{
		internal const BindingFlags anyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static double time;
		internal static int frameCount;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
			public int frame;
		}

		public static void Clear ()
		{
			objects.Clear();
			routines.Clear();
			keys.Clear();
			time = 0;
			frameCount = 0;
		}

		// Awake then Start for behaviours added since the last frame, Update, the coroutines that are
		// due, then OnGUI with GUI.drawn emptied first.
		public static void Frame (float seconds, params KeyCode[] pressed)
		{
			time += seconds;
			frameCount++;
			keys = new HashSet<KeyCode>(pressed);
			List<MonoBehaviour> added = Running().FindAll(b => !b.started);
			foreach (MonoBehaviour behaviour in added) Call(behaviour, "Awake");
			foreach (MonoBehaviour behaviour in added)
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Running())
				if (behaviour.started) Call(behaviour, "Update");
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.owner.gameObject.gone) routines.Remove(routine);
				else if (routine.frame < frameCount && time >= routine.due) Resume(routine);
			}
			GUI.drawn.Clear();
			foreach (MonoBehaviour behaviour in Running())
			{
				GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1));
				Call(behaviour, "OnGUI");
			}
		}

		// Runs the coroutine to its first yield at once.
		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Resume(routine);
			return new Coroutine();
		}

		static void Resume (Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.due = time + (wait != null ? wait.seconds : 0);
			routine.frame = frameCount;
		}

		static List<MonoBehaviour> Running ()
		{
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects.ToArray())
				foreach (Component component in gameObject.components.ToArray())
					if (component is MonoBehaviour && IsRunning((MonoBehaviour)component)) running.Add((MonoBehaviour)component);
			return running;
		}

		static bool IsRunning (MonoBehaviour behaviour)
		{
			// Only the GameObject's destroy time counts here, so a destroyed component keeps
			// running, unlike in Unity, which removes it.
			return behaviour.enabled && behaviour.gameObject.activeSelf && !behaviour.gameObject.gone;
		}

		static void Call (MonoBehaviour behaviour, string methodName)
		{
			MethodInfo method = behaviour.GetType().GetMethod(methodName, anyInstance, null, Type.EmptyTypes, null);
			if (method != null && IsRunning(behaviour)) method.Invoke(behaviour, null);
		}
	}
}
