// Stand-in for the Unity engine (namespace UnityEngine): the members that the game's scripts call, and the
// host's part (Engine) that runs a scene as the engine does: scenes by index, Start once then Update for
// enabled behaviours on active objects, plain box physics with its messages, and coroutines on scaled time.
// No renderer, no sound device, no art.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object {
		static int lastId;
		internal readonly int id = ++lastId;
		public string name;

		/// <summary>
		/// True for any non-null reference, since nothing can be destroyed here; in Unity a
		/// destroyed object also tests false.
		/// </summary>
		public static implicit operator bool (Object obj) {
			return (object)obj != null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal int frame;
		internal double until;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			return Engine.StartCoroutine (this, routine);
		}

		public void StopAllCoroutines () {
			Engine.StopCoroutines (this, null);
		}

		/// <summary>
		/// Stops coroutines whose iterator method has this name, even when they were started with
		/// an IEnumerator. Unity's string overload stops only coroutines that were started by name.
		/// </summary>
		public void StopCoroutine (string methodName) {
			Engine.StopCoroutines (this, methodName);
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		bool active = true;
		internal List<Component> components = new List<Component> ();

		// typeof(RectTransform) among the types gives the object a RectTransform, as in Unity.
		public GameObject (string name, params Type[] types) {
			this.name = name;
			// Only RectTransform is taken from the types and any other listed type is not added,
			// whereas Unity adds every listed component.
			transform = Array.IndexOf (types, typeof(RectTransform)) >= 0 ? new RectTransform () : new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's scripts.
		/// </summary>
		public void SetActive (bool value) {
			active = value;
		}

		/// <summary>
		/// No Awake is called here, unlike Unity, which calls it as the component is added to an
		/// active object.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : class {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return null;
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (obj => obj.activeInHierarchy && obj.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			// A tag that was never defined gives null here, whereas Unity throws.
			return Engine.objects.Find (obj => obj.activeInHierarchy && obj.tag == tag);
		}

		/// <summary>
		/// A name that no script has is ignored silently; with its default options, Unity logs an
		/// error when nothing receives the message.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			Engine.Send (this, methodName, value);
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		/// <summary>
		/// localScale is kept but never applied to the positions below, unlike Unity.
		/// </summary>
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the world position and rotation; null detaches.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}

		public Transform FindChild (string name) {
			return children.Find (child => child.gameObject.name == name);
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate (float x, float y, float z) {
			localRotation = localRotation * Quaternion.Euler (x, y, z);
		}

		public void Rotate (Vector3 eulers) {
			Rotate (eulers.x, eulers.y, eulers.z);
		}

		public void LookAt (Transform target) {
			LookAt (target.position);
		}

		public void LookAt (Vector3 point) {
			Vector3 d = point - position;
			if (d.magnitude > 0) {
				float flat = (float)Math.Sqrt (d.x * d.x + d.z * d.z);
				rotation = Quaternion.Euler (-(float)Math.Atan2 (d.y, flat) * Mathf.Rad2Deg, (float)Math.Atan2 (d.x, d.z) * Mathf.Rad2Deg, 0);
			}
		}
	}

	public class RectTransform : Transform {
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public float this [int index] { get { return index == 0 ? x : index == 1 ? y : z; } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 0 ? this / m : zero; } }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d / m * maxDistanceDelta;
		}

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public override string ToString () {
			return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	// A rotation; Euler angles in degrees, applied z, then x, then y, as in Unity.
	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		static Quaternion AngleAxis (double degrees, double ax, double ay, double az) {
			double half = degrees * Math.PI / 360, s = Math.Sin (half);
			return new Quaternion ((float)(ax * s), (float)(ay * s), (float)(az * s), (float)Math.Cos (half));
		}

		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis (y, 0, 1, 0) * AngleAxis (x, 1, 0, 0) * AngleAxis (z, 0, 0, 1);
		}

		public static Quaternion Inverse (Quaternion q) {
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		public Vector3 eulerAngles {
			get {
				double m02 = 2 * (x * z + w * y), m12 = 2 * (y * z - w * x), m22 = 1 - 2 * (x * x + y * y);
				double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				double ex = Math.Asin (Math.Clamp (-m12, -1, 1)), ey = Math.Atan2 (m02, m22), ez = Math.Atan2 (m10, m11);
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
		}

		static float Degrees (double radians) {
			double d = radians * 180 / Math.PI;
			return (float)(d < 0 ? d + 360 : d);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public static class Mathf {
		public const float Rad2Deg = 57.29578f;

		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}

		// Interpolates the short way round.
		public static float LerpAngle (float a, float b, float t) {
			float delta = ((b - a) % 360 + 360) % 360;
			if (delta > 180) {
				delta -= 360;
			}
			return a + delta * Math.Clamp (t, 0f, 1f);
		}
	}

	public static class Random {
		static readonly System.Random generator = new System.Random ();

		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live in memory only and are lost when the process ends, whereas Unity saves them
		/// between runs; only ints are kept.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) {
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			ints [key] = value;
		}

		public static bool HasKey (string key) {
			return ints.ContainsKey (key);
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public enum KeyCode { None, Escape }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get; private set; }

		// The scene is dropped and built anew before the next frame.
		public static void LoadLevel (int index) {
			loadedLevel = index;
			Engine.pendingScene = index;
		}

		public static void OpenURL (string url) {
			// Prints the address instead of opening it.
			Console.WriteLine ("OpenURL " + url);
		}

		public static void Quit () {
			Console.WriteLine ("Application.Quit");
			Engine.quit = true;
		}
	}

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return Engine.keyDown == key;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}

		public bool GetBool (string name) {
			return bools.TryGetValue (name, out bool value) && value;
		}
	}

	public class Animation : Behaviour {
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Always returns true, and isPlaying never turns false. Unity returns false when there is
		/// no default clip, and its playback ends.
		/// </summary>
		public bool Play () {
			isPlaying = true;
			return true;
		}
	}

	public class AudioClip : Object {
	}

	// No sound device: the source keeps what it plays.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public readonly List<AudioClip> played = new List<AudioClip> ();
		public bool isPlaying { get; private set; }

		public void PlayOneShot (AudioClip oneShot) {
			played.Add (oneShot);
		}

		/// <summary>
		/// isPlaying stays true until Stop, since no clip ever ends; in Unity it turns false when a
		/// non-looping clip finishes.
		/// </summary>
		public void Play () {
			played.Add (clip);
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class Sprite : Object {
	}

	public class NavMeshAgent : Behaviour {
		/// <summary>
		/// Holds a speed only and never moves its object, unlike Unity's agent.
		/// </summary>
		public float speed;
	}

	public class Rigidbody : Component {
		/// <summary>
		/// Velocity is stored but never applied, and there is no gravity; in Unity the body moves
		/// by it.
		/// </summary>
		public Vector3 velocity;
	}

	// An axis-aligned box round its object's position.
	public class Collider : Component {
		/// <summary>
		/// Unlike Unity's BoxCollider, this box ignores its object's rotation and scale and has no
		/// centre offset.
		/// </summary>
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		internal bool Contains (Vector3 point) {
			Vector3 d = point - transform.position;
			return Math.Abs (d.x) <= size.x / 2 && Math.Abs (d.y) <= size.y / 2 && Math.Abs (d.z) <= size.z / 2;
		}

		internal bool Overlaps (Collider other) {
			Vector3 d = other.transform.position - transform.position;
			return Math.Abs (d.x) <= (size.x + other.size.x) / 2 && Math.Abs (d.y) <= (size.y + other.size.y) / 2 && Math.Abs (d.z) <= (size.z + other.size.z) / 2;
		}
	}

	public class Collision {
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		// The nearest active box that the ray enters within maxDistance; a box holding the origin is skipped.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			Vector3 dir = direction.normalized;
			foreach (Collider box in Engine.ActiveColliders ()) {
				if (box.Contains (origin)) {
					continue;
				}
				Vector3 centre = box.transform.position;
				float near = 0, far = maxDistance;
				for (int axis = 0; axis < 3 && near <= far; axis++) {
					float min = centre [axis] - box.size [axis] / 2, max = centre [axis] + box.size [axis] / 2;
					if (Math.Abs (dir [axis]) < 1e-6f) {
						if (origin [axis] < min || origin [axis] > max) {
							near = far + 1;
						}
						continue;
					}
					float t1 = (min - origin [axis]) / dir [axis], t2 = (max - origin [axis]) / dir [axis];
					near = Math.Max (near, Math.Min (t1, t2));
					far = Math.Min (far, Math.Max (t1, t2));
				}
				if (near <= far && (hitInfo.collider == null || near < hitInfo.distance)) {
					hitInfo.collider = box;
					hitInfo.distance = near;
				}
			}
			return hitInfo.collider != null;
		}
	}

	// The host's part of the engine: the example and the tests register scenes and call Frame.
	public static class Engine {
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static int pendingScene = -1;
		internal static KeyCode keyDown;
		static KeyCode keyPressed;
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static int frameCount;
		static double clock;

		// A fresh start: no objects, no coroutines, time running, the desktop platform.
		public static void Reset () {
			objects.Clear ();
			coroutines.Clear ();
			touching.Clear ();
			pendingScene = -1;
			quit = false;
			Time.timeScale = 1;
			Application.platform = RuntimePlatform.LinuxPlayer;
		}

		// The key is down in the next frame.
		public static void PressKey (KeyCode key) {
			keyPressed = key;
		}

		public static void Frame (float step) {
			if (pendingScene >= 0) {
				int scene = pendingScene;
				pendingScene = -1;
				objects.Clear ();
				coroutines.Clear ();
				touching.Clear ();
				scenes [scene] ();
			}
			frameCount++;
			keyDown = keyPressed;
			keyPressed = KeyCode.None;
			Time.deltaTime = step * Time.timeScale;
			clock += Time.deltaTime;
			foreach (MonoBehaviour behaviour in LiveBehaviours ()) {
				if (!behaviour.started) {
					behaviour.started = true;
					Call (behaviour, "Start", null);
				}
			}
			foreach (MonoBehaviour behaviour in LiveBehaviours ()) {
				if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
					Call (behaviour, "Update", null);
				}
			}
			// Contacts are reported after Update here, while Unity runs its physics step and these
			// messages before Update; FixedUpdate is never called.
			StepPhysics ();
			foreach (Coroutine routine in coroutines.ToArray ()) {
				// A coroutine whose object is inactive only waits and resumes once the object is
				// active again; Unity stops coroutines when their object is deactivated.
				if (!routine.done && routine.frame != frameCount && clock >= routine.until - 1e-6 && routine.owner.gameObject.activeInHierarchy) {
					Advance (routine);
				}
			}
			coroutines.RemoveAll (routine => routine.done);
			keyDown = KeyCode.None;
		}

		public static void Run (float seconds, float step = 0.02f) {
			for (float t = 0; t < seconds && !quit; t += step) {
				Frame (step);
			}
		}

		static List<MonoBehaviour> LiveBehaviours () {
			List<MonoBehaviour> live = new List<MonoBehaviour> ();
			foreach (GameObject obj in objects.ToArray ()) {
				if (obj.activeInHierarchy) {
					foreach (Component component in obj.components) {
						if (component is MonoBehaviour behaviour && behaviour.enabled) {
							live.Add (behaviour);
						}
					}
				}
			}
			return live;
		}

		internal static List<Collider> ActiveColliders () {
			List<Collider> colliders = new List<Collider> ();
			foreach (GameObject obj in objects) {
				Collider box = obj.GetComponent<Collider> ();
				if (box != null && obj.activeInHierarchy) {
					colliders.Add (box);
				}
			}
			return colliders;
		}

		// An object with a Rigidbody and a Collider against every other active collider.
		static void StepPhysics () {
			// Overlapping boxes are never pushed apart, and there is no OnCollisionStay or
			// OnCollisionExit, unlike Unity.
			List<Collider> colliders = ActiveColliders ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			foreach (Collider body in colliders) {
				if (body.GetComponent<Rigidbody> () == null) {
					continue;
				}
				foreach (Collider other in colliders) {
					if (other == body || !body.Overlaps (other)) {
						continue;
					}
					var pair = body.id < other.id ? (body, other) : (other, body);
					if (!now.Add (pair)) {
						continue;
					}
					bool trigger = body.isTrigger || other.isTrigger;
					if (!touching.Contains (pair)) {
						SendPair (pair, trigger ? "OnTriggerEnter" : "OnCollisionEnter");
					} else if (trigger) {
						SendPair (pair, "OnTriggerStay");
					}
				}
			}
			foreach (var pair in touching) {
				if (!now.Contains (pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger)) {
					SendPair (pair, "OnTriggerExit");
				}
			}
			touching = now;
		}

		static void SendPair ((Collider, Collider) pair, string message) {
			bool collision = message == "OnCollisionEnter";
			SendTo (pair.Item1.gameObject, message, collision ? new Collision { collider = pair.Item2 } : pair.Item2);
			SendTo (pair.Item2.gameObject, message, collision ? new Collision { collider = pair.Item1 } : pair.Item1);
		}

		static void SendTo (GameObject obj, string message, object value) {
			if (obj.activeInHierarchy) {
				Send (obj, message, value);
			}
		}

		internal static void Send (GameObject obj, string methodName, object value) {
			foreach (Component component in obj.components.ToArray ()) {
				if (component is MonoBehaviour behaviour) {
					Call (behaviour, methodName, value);
				}
			}
		}

		// Calls the method of that name that takes the value (or nothing, when there is none), as the engine does.
		static void Call (MonoBehaviour behaviour, string methodName, object value) {
			foreach (MethodInfo method in behaviour.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				ParameterInfo[] parameters = method.GetParameters ();
				bool fits = value == null ? parameters.Length == 0 : parameters.Length == 1 && parameters [0].ParameterType.IsInstanceOfType (value);
				if (method.Name == methodName && fits) {
					try {
						method.Invoke (behaviour, value == null ? null : new [] { value });
					} catch (TargetInvocationException e) {
						Console.Error.WriteLine (behaviour.GetType ().Name + "." + methodName + ": " + e.InnerException);
					}
					return;
				}
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine) {
			string typeName = routine.GetType ().Name;
			int close = typeName.IndexOf ('>');
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine, methodName = close > 1 ? typeName.Substring (1, close - 1) : typeName };
			coroutines.Add (coroutine);
			Advance (coroutine);
			return coroutine;
		}

		static void Advance (Coroutine routine) {
			bool more;
			try {
				more = routine.routine.MoveNext ();
			} catch (Exception e) {
				Console.Error.WriteLine (routine.owner.GetType ().Name + "." + routine.methodName + ": " + e);
				more = false;
			}
			if (!more) {
				routine.done = true;
				return;
			}
			WaitForSeconds wait = routine.routine.Current as WaitForSeconds;
			routine.frame = frameCount;
			routine.until = wait == null ? 0 : clock + wait.seconds;
		}

		internal static void StopCoroutines (MonoBehaviour owner, string methodName) {
			foreach (Coroutine routine in coroutines) {
				if (routine.owner == owner && (methodName == null || routine.methodName == methodName)) {
					routine.done = true;
				}
			}
		}
	}
}
