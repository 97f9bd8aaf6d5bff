// The engine stand-in's own frame loop and scene table (no engine API): the example and the tests
// play the engine player's part through it. Scripts get Awake, OnEnable, Start, Update, OnDisable,
// Invoke, coroutines and messages by name, as the engine gives them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer
		{
			public MonoBehaviour target;
			public string method;
			public IEnumerator routine;
			public float due;
		}

		/// <summary>Builds each scene by name, as its scene file would.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		/// <summary>Every object of the loaded scene; a prefab is kept out of it.</summary>
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Timer> invokes = new List<Timer>(), routines = new List<Timer>();
		internal static string pendingLevel;
		static bool loading;

		public static void Load(string name)
		{
			foreach (GameObject o in objects.ToArray())
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().Where(b => b.onEnabled).ToArray())
				{
					b.onEnabled = false;
					Call(b, "OnDisable");
				}
			foreach (GameObject o in objects)
			{
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			Application.loadedLevelName = name;
			loading = true;
			scenes[name]();
			loading = false;
			foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToArray())
				Wake(o);
		}

		/// <summary>One frame of the given length: Start where due, Update, then invokes and coroutines on
		/// scaled time; the input of the frame is cleared and a requested scene loads at its end.</summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			EachBehaviour(b => { if (!b.started) { b.started = true; Call(b, "Start"); } });
			EachBehaviour(b => { if (b.started) Call(b, "Update"); });
			foreach (Timer t in invokes.Where(t => t.due <= Time.time).ToArray())
			{
				invokes.Remove(t);
				if (!t.target.destroyed)
					Call(t.target, t.method);
			}
			foreach (Timer t in routines.Where(t => t.due <= Time.time).ToArray())
				Step(t);
			Input.keysDown.Clear();
			Input.mouseX = Input.mouseY = 0;
			Input.mouseDown = false;
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static void EachBehaviour(Action<MonoBehaviour> act)
		{
			for (int i = 0; i < objects.Count; i++)
				for (int j = 0; j < objects[i].components.Count; j++)
					if (objects[i].components[j] is MonoBehaviour b && b.enabled && objects[i].activeInHierarchy)
						act(b);
		}

		/// <summary>Takes the object and its children out of the scene, to be copied by Instantiate.</summary>
		public static GameObject Prefab(GameObject prefab)
		{
			prefab.inScene = false;
			objects.Remove(prefab);
			prefab.transform.children.ForEach(c => Prefab(c.gameObject));
			return prefab;
		}

		internal static void Step(Timer routine)
		{
			routines.Remove(routine);
			if (routine.target.destroyed || !routine.routine.MoveNext())
				return;
			WaitForSeconds wait = routine.routine.Current as WaitForSeconds;
			routine.due = Time.time + (wait == null ? 0 : wait.seconds);
			routines.Add(routine);
		}

		/// <summary>Brings each behaviour of the object and its children in line with its activity:
		/// Awake once and OnEnable when it becomes active, OnDisable when it stops.</summary>
		internal static void Wake(GameObject o)
		{
			if (loading || !o.inScene)
				return;
			bool on = o.activeInHierarchy;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().Where(b => b.onEnabled != on).ToArray())
			{
				b.onEnabled = on;
				if (on && !b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
				Call(b, on ? "OnEnable" : "OnDisable");
			}
			foreach (Transform child in o.transform.children.ToArray())
				Wake(child.gameObject);
		}

		internal static void Call(object target, string method)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null)
				m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		/// <summary>The fields that the engine serializes: public or [SerializeField].</summary>
		static IEnumerable<FieldInfo> Serialized(Type type)
		{
			for (; type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
						yield return f;
		}

		/// <summary>What the serializer gives a new component: "" for a string, an empty list or array,
		/// a new instance of a [Serializable] class.</summary>
		internal static void Defaults(Component component)
		{
			foreach (FieldInfo f in Serialized(component.GetType()).Where(f => f.GetValue(component) == null))
			{
				Type t = f.FieldType;
				if (t == typeof(string))
					f.SetValue(component, "");
				else if (t.IsArray)
					f.SetValue(component, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false))
					f.SetValue(component, Activator.CreateInstance(t));
			}
		}

		/// <summary>Copies the object with its children and components into the scene; references
		/// inside the copy point at the copy.</summary>
		internal static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			bool root = copies == null;
			copies = copies ?? new Dictionary<Object, Object>();
			GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			copies[original] = copy;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = copy;
				copy.components.Add(n);
				copies[c] = n;
			}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform, copies);
			if (root)
				foreach (Component c in copies.Keys.OfType<Component>())
					foreach (FieldInfo f in Serialized(c.GetType()))
					{
						object v = f.GetValue(c);
						f.SetValue(copies[c], v is Object o && copies.ContainsKey(o) ? copies[o] : v);
					}
			return copy;
		}
	}
}
