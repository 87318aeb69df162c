// Stand-in for the Unity engine, which is not on these machines: the members of UnityEngine,
// UnityEngine.UI, UnityEngine.SceneManagement and UnityEngine.AI that src/ calls, plus the frame
// loop (Engine) that the example host runs. No rendering and no physics simulation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public override string ToString () => name;

		/// <summary>
		/// Destroy acts at once here: children, the scene list and the components go immediately.
		/// Unity defers the actual destruction until after the current frame's Update.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (obj is GameObject g) {
				foreach (Transform child in g.transform.children.ToArray ())
					Destroy (child.gameObject);
				g.transform.parent = null;
				Engine.objects.Remove (g);
				foreach (Component c in g.components)
					c.destroyed = true;
			} else if (obj is Component c)
				c.gameObject.components.Remove (c);
			obj.destroyed = true;
		}

		public static T[] FindObjectsOfType<T> () where T : Object =>
			Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<T> ()).ToArray ();
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public GameObject gameObject => this;
		public void SetActive (bool value) => activeSelf = value;
		public bool CompareTag (string value) => tag == value;

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

		/// <summary>Calls the method on every MonoBehaviour of this object that has it, private or public.</summary>
		public void SendMessage (string methodName, object value)
		{
			// A method no behaviour has is skipped silently here, whereas Unity's SendMessage by
			// default logs an error when nothing receives it.
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour> ())
				b.Call (methodName, value);
		}

		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		public static GameObject FindGameObjectWithTag (string tag) => Engine.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public bool CompareTag (string tag) => gameObject.CompareTag (tag);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal void Call (string methodName, params object[] args)
		{
			MethodInfo m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters ().Length != args.Length)
				return;
			try {
				m.Invoke (this, args);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException.GetType ().Name + " in " + GetType ().Name + "." + methodName + ": " + e.InnerException.Message);
			}
		}

		public void StartCoroutine (IEnumerator routine) => Engine.Step (new Engine.Routine { owner = this, body = routine });
		public void Invoke (string methodName, float time) =>
			Engine.routines.Add (new Engine.Routine { owner = this, method = methodName, at = Time.time + time });
		public void CancelInvoke (string methodName) =>
			Engine.routines.RemoveAll (r => r.owner == this && r.method == methodName);
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		Vector3 worldPosition;
		public Vector3 localEulerAngles;

		/// <summary>Moving a transform moves its children with it.</summary>
		public Vector3 position {
			get => worldPosition;
			set {
				Vector3 delta = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children)
					child.position = child.position + delta;
			}
		}

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Transform root => parent == null ? this : parent.root;
		public Transform GetChild (int index) => children [index];

		public Vector3 forward {
			get {
				double x = localEulerAngles.x * Math.PI / 180, y = localEulerAngles.y * Math.PI / 180;
				return new Vector3 ((float) (Math.Sin (y) * Math.Cos (x)), (float) -Math.Sin (x), (float) (Math.Cos (y) * Math.Cos (x)));
			}
		}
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

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static bool operator == (Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals (object other) => other is Vector3 v && v == this;
		public override int GetHashCode () => (x, y, z).GetHashCode ();
		public override string ToString () => FormattableString.Invariant ($"({x:0.##}, {y:0.##}, {z:0.##})");

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float distance = (float) Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
			return distance <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / distance);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// A fixed 1/60 s times timeScale, unlike Unity, which measures the real time of the last
		/// frame.
		/// </summary>
		public static float deltaTime => timeScale / 60f;
		internal static double time;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) => Engine.key == key;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
	}

	public enum RigidbodyConstraints { None, FreezeRotation }
	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		public RigidbodyConstraints constraints;

		public void AddForce (Vector3 force, ForceMode mode) => velocity = velocity + new Vector3 (force.x / mass, force.y / mass, force.z / mass);
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }
	public class CapsuleCollider : Collider { }

	public class Collision
	{
		public Collider collider;
	}

	public class Animator : Behaviour
	{
		/// <summary>The state played last and the bools, public so that the host can show them.</summary>
		public string state;
		public Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void Play (string stateName) => state = stateName;
		public void SetBool (string name, bool value) => bools [name] = value;
		public bool GetBool (string name) => bools.TryGetValue (name, out bool value) && value;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play () => isPlaying = true;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
		public static void LogWarning (object message) => Console.WriteLine ("Warning: " + message);
		public static void LogError (object message) => Console.WriteLine ("Error: " + message);
	}

	/// <summary>Kept in a small file in the working directory, so progress survives a restart.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read () => !File.Exists (file) ? new Dictionary<string, int> () :
			File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]));

		public static int GetInt (string key) => Read ().TryGetValue (key, out int value) ? value : 0;

		public static void SetInt (string key, int value)
		{
			Dictionary<string, int> prefs = Read ();
			prefs [key] = value;
			File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll () => File.Delete (file);
	}

	public static class Application
	{
		public static void OpenURL (string url) => Console.WriteLine ("Open URL: " + url);

		/// <summary>
		/// Only prints and sets Engine.quit, which ends the host loop; Unity would close the
		/// player.
		/// </summary>
		public static void Quit ()
		{
			Console.WriteLine ("Quit");
			Engine.quit = true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	/// <summary>
	/// Runs frames as Unity does: a pending scene load, Start once for each enabled MonoBehaviour on an
	/// active object, then Update, then due coroutines and Invokes. A frame is 1/60 s times timeScale.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject> ();
		public static KeyCode key;
		public static bool quit;
		public static double unscaledTime;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string method;
			public double at;
		}

		internal static List<Routine> routines = new List<Routine> ();

		public static void Reset ()
		{
			foreach (GameObject g in objects.ToArray ())
				Object.Destroy (g);
			routines.Clear ();
			Time.timeScale = 1;
			quit = false;
		}

		public static void Frame ()
		{
			SceneManager.LoadPending ();
			foreach (MonoBehaviour b in Running ())
				if (!b.started) {
					b.started = true;
					b.Call ("Start");
				}
			foreach (MonoBehaviour b in Running ())
				if (b.started)
					b.Call ("Update");
			foreach (Routine r in routines.ToArray ()) {
				// Coroutines stop with their object; both stop when their owner is destroyed.
				if (r.owner.destroyed || r.body != null && !r.owner.gameObject.activeInHierarchy)
					routines.Remove (r);
				else if (Time.time + 1e-4 >= r.at) {
					routines.Remove (r);
					if (r.body == null)
						r.owner.Call (r.method);
					else
						Step (r);
				}
			}
			Time.time += Time.deltaTime;
			unscaledTime += 1 / 60.0;
			key = KeyCode.None;
		}

		static IEnumerable<MonoBehaviour> Running () =>
			objects.ToArray ().SelectMany (g => g.GetComponents<MonoBehaviour> ())
				.Where (b => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy);

		internal static void Step (Routine r)
		{
			try {
				if (!r.body.MoveNext ())
					return;
			} catch (Exception e) {
				Debug.LogError (e.GetType ().Name + " in a coroutine of " + r.owner.GetType ().Name + ": " + e.Message);
				return;
			}
			r.at = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			routines.Add (r);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scenes in build order, registered by the host.</summary>
		public static (string name, Action build)[] scenesInBuild;
		static int? pending;

		public static void LoadScene (string sceneName) => pending = Array.FindIndex (scenesInBuild, s => s.name == sceneName);
		public static void LoadScene (int sceneBuildIndex) => pending = sceneBuildIndex;

		/// <summary>Removes every object of the old scene and builds the new one; static fields are kept.</summary>
		internal static void LoadPending ()
		{
			if (pending == null)
				return;
			var scene = scenesInBuild [pending.Value];
			pending = null;
			foreach (GameObject g in Engine.objects.ToArray ())
				Object.Destroy (g);
			Console.WriteLine ("Scene loaded: " + scene.name);
			scene.build ();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;
		public float fillAmount { get => fill; set => fill = Math.Clamp (value, 0, 1); }
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent
		{
			List<Action> listeners = new List<Action> ();
			public void AddListener (Action call) => listeners.Add (call);

			public void Invoke ()
			{
				foreach (Action call in listeners)
					call ();
			}
		}
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour { }
}

// src/ names these only in using lines.
namespace UnityStandardAssets.ImageEffects { }
namespace UnityStandardAssets.Utility { }
namespace UnityStandardAssets.CrossPlatformInput { }
