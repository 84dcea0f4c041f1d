// Stand-in for the Unity engine, which is not rebuilt here: just the members the game calls, on a
// plain object model, and the engine's frame loop (Engine) that the console host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			return ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// A destroyed component is removed at the frame's end without the OnDestroy call Unity
		/// makes.
		/// </summary>
		public static void Destroy(Object obj) { Engine.doomed.Add(obj); }
		/// <summary>
		/// Does nothing here: LoadScene destroys this object with the rest, whereas in Unity it
		/// survives a scene load.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { }

		public static Object[] FindObjectsOfType(Type type)
		{
			// Results come in creation order, so the last is the newest; Unity documents no order
			// for this search.
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

		// Copies a GameObject, or a component's GameObject, with its children and its arrays; references
		// inside the copy that point into the original point at their copies.
		public static Object Instantiate(Object original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Copy(source, null, map);
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(c);
						if (value is Object o && map.TryGetValue(o, out Object mapped))
							f.SetValue(c, mapped);
						else if (value is Object[] array)
						{
							var copied = (Object[])array.Clone();
							for (int i = 0; i < copied.Length; i++)
								if (copied[i] is not null && map.TryGetValue(copied[i], out Object element)) copied[i] = element;
							f.SetValue(c, copied);
						}
					}
			if (copy.activeInHierarchy) copy.Activate();
			return map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			// The copy keeps the source's name, while Unity's Instantiate appends "(Clone)" to the
			// copied object's name.
			var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.position = source.transform.position;
			copy.transform.localPosition = source.transform.localPosition;
			foreach (Component c in source.components.Where(c => c is not Transform))
			{
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour b) b.awoken = b.started = false;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			if (!activeInHierarchy) return new T[0];
			return components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		// Awake, then OnEnable, on each behaviour of an object that has just become active, and its children.
		internal void Activate()
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
			{
				if (!b.awoken) { b.awoken = true; b.Send("Awake"); }
				if (b.enabled) b.Send("OnEnable");
			}
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.activeSelf) child.gameObject.Activate();
		}

		public void SetActive(bool value)
		{
			// Turning an object off sends no OnDisable here; Unity sends it to each enabled
			// behaviour that goes inactive.
			if (activeSelf == value) return;
			activeSelf = value;
			if (value && activeInHierarchy) Activate();
		}

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			var receivers = components.OfType<MonoBehaviour>().Where(b => Engine.Method(b.GetType(), methodName) != null).ToArray();
			// A missing receiver throws here; Unity logs an error and carries on.
			if (receivers.Length == 0 && options == SendMessageOptions.RequireReceiver)
				throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
			foreach (MonoBehaviour b in receivers) b.Send(methodName);
		}

		/// <summary>
		/// Only an exact name match is tried; Unity also reads a name containing '/' as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		/// <summary>
		/// Any tag string is accepted here; Unity throws for a tag not defined in its tag manager.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		internal void Kill()
		{
			destroyed = true;
			Engine.objects.Remove(this);
			transform.parent?.children.Remove(transform);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Kill();
			foreach (Component c in components)
			{
				c.destroyed = true;
				// Unity sends OnDisable before OnDestroy; this stub goes straight to OnDestroy.
				if (c is MonoBehaviour b && b.awoken) b.Send("OnDestroy");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.collider; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Vector3 localPosition;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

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
		public IEnumerator GetEnumerator() { return children.GetEnumerator(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void Send(string methodName)
		{
			Engine.Method(GetType(), methodName)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.now + time, rate = repeatRate });
		}
		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		}
	}

	public class Collider : Behaviour { }
	public class ParticleEmitter : Component { public bool emit; }

	public class Camera : Behaviour
	{
		// No renderer here: screen and world coordinates are the same.
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class AudioClip : Object { }
	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Prints the clip's name instead of playing audio.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { Debug.Log("Sound: " + clip.name); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
	}

	public struct Touch { public Vector2 position; }

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static event Action quitting;
		public static void Quit() { Debug.Log("Application.Quit"); quitting?.Invoke(); }
		/// <summary>
		/// Prints the address instead of opening it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	// Kept in a file outside the checkout, so that a later run sees what an earlier one saved;
	// PLAYERPREFS_FILE chooses another file.
	public static class PlayerPrefs
	{
		static string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "hidden-objects", "playerprefs.txt");
		static Dictionary<string, string> prefs;

		public static string path
		{
			get { return file; }
			set { file = value; prefs = null; }
		}
		static Dictionary<string, string> Prefs
		{
			get
			{
				return prefs ??= File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
					: new Dictionary<string, string>();
			}
		}
		public static string GetString(string key) { return Prefs.TryGetValue(key, out string value) ? value : ""; }
		public static void SetString(string key, string value) { Prefs[key] = value; }
		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, Prefs.Select(p => p.Key + "\t" + p.Value));
		}
	}

	// The Android device's stand-in: each object records the calls that built it, and a call with no
	// result (such as startActivity) prints that record.
	public class AndroidJavaObject
	{
		string record;
		public AndroidJavaObject(string className) { record = className; }

		static string Describe(string method, object[] args) { return "." + method + "(" + string.Join(", ", args) + ")"; }
		public T Call<T>(string method, params object[] args) { record += Describe(method, args); return (T)(object)this; }
		public void Call(string method, params object[] args) { Debug.Log("Android: " + record + Describe(method, args)); }
		public T CallStatic<T>(string method, params object[] args) { return (T)(object)new AndroidJavaObject(record + Describe(method, args)); }
		public T GetStatic<T>(string field)
		{
			// A string field gives back its own name, not the Java field's value as the real class
			// does.
			return typeof(T) == typeof(string) ? (T)(object)field : (T)(object)new AndroidJavaObject(record + "." + field);
		}
		public override string ToString() { return record; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	// The engine's part: the scene's objects, the frame loop and game time.
	public static class Engine
	{
		public const float frameTime = 0.02f;
		internal static double now;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<Invocation> invokes = new List<Invocation>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; method == null && t != null; t = t.BaseType)
					method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				methods[(type, name)] = method;
			}
			return method;
		}

		// Ends the scene that runs, builds a fresh one, wakes its active objects and runs its first frame.
		public static void LoadScene(Action build)
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			doomed.Clear();
			invokes.Clear();
			now = 0;
			Time.timeScale = 1;
			build();
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && g.activeSelf).ToArray()) g.Activate();
			Step(null, 0);
		}

		// One frame: Start where due, the input, Update, the due Invokes, then the frame's destroys.
		public static void Step(Action input = null, float frame = frameTime)
		{
			Time.deltaTime = frame * Time.timeScale;
			now += Time.deltaTime;
			MonoBehaviour[] running;
			while ((running = Running()).Any(b => !b.started))
				foreach (MonoBehaviour b in running.Where(b => !b.started))
				{
					b.started = true;
					b.Send("Start");
				}
			input?.Invoke();
			foreach (MonoBehaviour b in Running())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) b.Send("Update");
			foreach (Invocation i in invokes.ToArray())
				if (!i.target.destroyed && i.due <= now + 1e-6 && invokes.Contains(i))
				{
					if (i.rate < 0) invokes.Remove(i);
					else i.due += i.rate;
					i.target.Send(i.method);
				}
			Object[] ending = doomed.ToArray();
			doomed.Clear();
			foreach (Object o in ending)
			{
				if (o is GameObject g && !g.destroyed) g.Kill();
				else if (o is Component c && !c.destroyed)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			invokes.RemoveAll(i => i.target.destroyed);
		}

		public static void Advance(float seconds)
		{
			for (int frames = (int)Math.Round(seconds / frameTime); frames > 0; frames--) Step();
		}

		static MonoBehaviour[] Running()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToArray();
		}
	}
}
