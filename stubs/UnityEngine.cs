// Stand-in for the Unity engine, which is not on these machines: not Unity's code, but the few
// members that the game's scripts and the example call, written from those calls. It runs the
// scripts as the engine would: Start and Update by reflection, scaled time for Invoke, coroutines
// and delayed Destroy, a scene load at the end of the frame. Nothing is drawn or played.
// Members for the host only, which Unity does not have:
//   Application.levels        the build list: each scene's name and the code that sets it up
//   Application.Frame(s)      runs one frame that lasts s seconds
//   Application.quit          whether Application.Quit was called
//   PlayerPrefs.file          the file that Save writes; setting it reads the file back
//   Resources.Add(name, go)   registers a prefab for Resources.Load
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		/// <summary>
		/// Nothing overrides equality here, so a destroyed object still compares unequal to null,
		/// unlike Unity, where a destroyed object equals null.
		/// </summary>
		internal bool destroyed;

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			// Passing a component throws InvalidCastException in this stub; Unity's Destroy
			// removes just that component.
			GameObject go = (GameObject)obj;
			Application.Schedule(go, t, go.Remove);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = ((GameObject)original).Clone(null);
			go.name = original.name + "(Clone)";
			go.transform.position = position;
			go.transform.rotation = rotation;
			return go;
		}

		// Only the components of objects active in the hierarchy, as in Unity.
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.Active().SelectMany(go => go.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> roots = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return Active().FirstOrDefault(go => go.name == name);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			foreach (GameObject go in Tree().ToList())
				foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
					Application.Send(behaviour, methodName);
		}

		internal static List<GameObject> Active()
		{
			return roots.SelectMany(go => go.Tree()).ToList();
		}

		IEnumerable<GameObject> Tree()
		{
			if (!activeSelf)
				yield break;
			yield return this;
			foreach (Transform child in transform.children)
				foreach (GameObject go in child.gameObject.Tree())
					yield return go;
		}

		internal void Remove()
		{
			if (destroyed)
				return;
			transform.parent = null;
			roots.Remove(this);
			MarkDestroyed();
		}

		void MarkDestroyed()
		{
			destroyed = true;
			foreach (Transform child in transform.children)
				child.gameObject.MarkDestroyed();
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject go = new GameObject(name);
			go.activeSelf = activeSelf;
			go.transform.parent = parent;
			go.transform.position = transform.position;
			go.transform.rotation = transform.rotation;
			foreach (Component component in components.Where(c => !(c is Transform)))
				go.components.Add(component.Copy(go));
			foreach (Transform child in transform.children)
				child.gameObject.Clone(go.transform);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			copy.started = false;
			return copy;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform == null)
					GameObject.roots.Remove(gameObject);
				else
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value == null)
					GameObject.roots.Add(gameObject);
				else
					value.children.Add(this);
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// relativeTo is ignored, so the move always uses world axes. Unity with Space.Self first
		/// turns the translation by the transform's rotation.
		/// </summary>
		public void Translate(Vector3 translation, Space relativeTo)
		{
			position = position + translation;
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Console.Error.WriteLine(message);
		}

		public void Invoke(string methodName, float time)
		{
			Application.Schedule(gameObject, time, () => Application.Send(this, methodName));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Application.Schedule(gameObject, time, () => {
				InvokeRepeating(methodName, repeatRate, repeatRate);
				Application.Send(this, methodName);
			});
		}

		public void StartCoroutine(string methodName)
		{
			Step((IEnumerator)Application.Method(GetType(), methodName).Invoke(this, null));
		}

		void Step(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				// Any yield other than WaitForSeconds, including null, is scheduled at the current
				// clock. A coroutine started in Start or Update therefore resumes in the same
				// frame's timer pass, unlike Unity, where yield null resumes on the next frame.
				Application.Schedule(gameObject, wait == null ? 0 : wait.seconds, () => Step(routine));
			}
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

	public static class Application
	{
		public static List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		public static bool quit;
		public static int loadedLevel;
		static int pending = -1;
		static double clock;
		static List<Timer> timers = new List<Timer>();
		static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		public static void LoadLevel(int index)
		{
			pending = index;
		}

		public static void LoadLevel(string name)
		{
			// An unknown name gives -1, which loads nothing, logs nothing and cancels any earlier
			// pending load; Unity logs an error instead.
			pending = levels.FindIndex(level => level.Key == name);
		}

		public static void Quit()
		{
			quit = true;
		}

		public static void OpenURL(string url)
		{
			// The URL is written to standard output instead of being opened in a browser as Unity
			// does.
			Console.WriteLine(url);
		}

		// A level asked for during a frame is loaded once it ends, before the next one starts.
		// Objects activated or made during a frame start on the next one.
		public static void Frame(float seconds)
		{
			if (pending >= 0)
			{
				foreach (GameObject go in GameObject.roots.ToList())
					go.Remove();
				timers.Clear();
				loadedLevel = pending;
				pending = -1;
				levels[loadedLevel].Value();
			}
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			Behaviour[] behaviours = Object.FindObjectsOfType<Behaviour>();
			foreach (Behaviour behaviour in behaviours.Where(b => !b.started))
			{
				behaviour.started = true;
				Run(() => Send(behaviour, "Start"));
			}
			foreach (Behaviour behaviour in behaviours.Where(b => !b.gameObject.destroyed && b.gameObject.activeInHierarchy))
				Run(() => Send(behaviour, "Update"));
			foreach (Timer timer in timers.ToList())
			{
				if (timer.owner.destroyed)
					timers.Remove(timer);
				else if (clock >= timer.due)
				{
					timers.Remove(timer);
					Run(timer.action);
				}
			}
		}

		// Counts scaled time, so it stalls while timeScale is 0; it ends with its object.
		internal static void Schedule(GameObject owner, float delay, Action action)
		{
			timers.Add(new Timer { owner = owner, due = clock + delay, action = action });
		}

		class Timer
		{
			public GameObject owner;
			public double due;
			public Action action;
		}

		internal static MethodInfo Method(Type type, string name)
		{
			var key = Tuple.Create(type, name);
			if (!methods.ContainsKey(key))
				methods[key] = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return methods[key];
		}

		internal static void Send(Component target, string message)
		{
			MethodInfo method = Method(target.GetType(), message);
			if (method != null)
				method.Invoke(target, null);
		}

		// As in Unity, a script's exception is logged and the frame goes on.
		static void Run(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e.InnerException ?? e);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		public static string file
		{
			get { return path; }
			set
			{
				path = value;
				if (File.Exists(path))
					foreach (string[] line in File.ReadAllLines(path).Select(l => l.Split('\t', 3)))
						values[line[0]] = line[1] == "int" ? (object)int.Parse(line[2]) : line[2];
			}
		}

		public static string GetString(string key)
		{
			return values.TryGetValue(key, out object value) && value is string ? (string)value : "";
		}

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out object value) && value is int ? (int)value : 0;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		public static void Save()
		{
			if (path != null)
				File.WriteAllLines(path, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : "string") + "\t" + v.Value));
		}
	}

	public static class Resources
	{
		static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

		// A prefab is no part of the scene.
		public static void Add(string name, GameObject prefab)
		{
			GameObject.roots.Remove(prefab);
			prefabs[name] = prefab;
		}

		public static Object Load(string path)
		{
			return prefabs.TryGetValue(path, out Object prefab) ? prefab : null;
		}
	}

	// Moves its transform straight toward the destination, as if nothing stood in the way.
	public class NavMeshAgent : Behaviour
	{
		public float speed;
		Vector3? destination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		void Update()
		{
			if (destination == null)
				return;
			Vector3 way = destination.Value - transform.position;
			float step = speed * Time.deltaTime;
			transform.position = way.magnitude <= step ? destination.Value : transform.position + way.normalized * step;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		// Hits the nearest enabled collider whose object lies within one unit of the ray.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Vector3 ray = direction.normalized;
			float nearest = float.MaxValue;
			foreach (Collider collider in Object.FindObjectsOfType<Collider>().Where(c => c.enabled))
			{
				Vector3 to = collider.transform.position - origin;
				float along = Vector3.Dot(to, ray);
				if (along > 0 && along < nearest && (to - ray * along).magnitude <= 1)
				{
					nearest = along;
					hitInfo.transform = collider.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class CapsuleCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Animation : Component
	{
		string playing;

		public void CrossFade(string animation)
		{
			playing = animation;
		}

		public void CrossFade(string animation, float fadeLength)
		{
			playing = animation;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Component
	{
		public bool mute;
		/// <summary>
		/// Stays true from Play until Pause, since no clip ever runs out. In Unity, isPlaying turns
		/// false when a non-looping clip ends.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Pause()
		{
			isPlaying = false;
		}

		/// <summary>
		/// Empty body: nothing is recorded, where Unity plays the clip once on this source.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawSphere(Vector3 center, float radius)
		{
			// Prints one line on standard output, where Unity draws the sphere in the Scene view.
			Console.WriteLine("sphere " + color + " at " + center + " radius " + radius);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }

		public override string ToString()
		{
			return FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 0 ? this * (1 / magnitude) : this; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public override string ToString()
		{
			return FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Turns about the up axis, then tilts, so that forward points along the given direction.
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			double yaw = Math.Atan2(f.x, f.z) / 2, pitch = -Math.Asin(f.y) / 2;
			float cy = (float)Math.Cos(yaw), sy = (float)Math.Sin(yaw), cp = (float)Math.Cos(pitch), sp = (float)Math.Sin(pitch);
			return new Quaternion(cy * sp, sy * cp, -sy * sp, cy * cp);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public class SerializeField : Attribute
	{
	}

	public enum Space { World, Self }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public float fillAmount;
	}

	public class Button : Component
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			Action listeners;

			public void AddListener(Action call)
			{
				listeners += call;
			}

			public void Invoke()
			{
				if (listeners != null)
					listeners();
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// Empty: the loading scripts name this namespace but call nothing in it.
	class SceneManager
	{
	}
}
