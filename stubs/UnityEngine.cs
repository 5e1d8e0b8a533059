// Stand-in for the Unity engine (UnityEngine), not a rebuild: it keeps the live objects, sends the
// script messages and runs frames when the host asks (Host), with only the members the scripts call.
// There is no renderer, physics, sound or device: such members keep the values set on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public enum SendMessageOptions { DontRequireReceiver }
	public enum KeyCode { None, Escape }
	public enum TextureFormat { ARGB32 }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	/// <summary>Kept as Euler angles: nothing here composes rotations.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion (); } }
		public static Quaternion Euler (Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class Object
	{
		public string name;

		public static Object Instantiate (Object original) { return ((GameObject)original).Clone (); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Clone ();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy (Object obj) { ((GameObject)obj).Remove (); }

		public static void DontDestroyOnLoad (Object obj) { ((GameObject)obj).kept = true; }
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept, destroyed;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = Attach (new Transform ());
			all.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		/// <summary>The component wakes at once on an active object, else when the object is first turned on.</summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T c = Attach (new T ());
			if (activeInHierarchy)
				Enabled (c, true);
			return c;
		}

		T Attach<T> (T c) where T : Component
		{
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			List<GameObject> tree = Tree ();
			bool[] before = tree.Select (g => g.activeInHierarchy).ToArray ();
			active = value;
			for (int i = 0; i < tree.Count; i++)
				if (tree [i].activeInHierarchy != before [i])
					tree [i].Switched (!before [i]);
		}

		List<GameObject> Tree ()
		{
			List<GameObject> tree = new List<GameObject> { this };
			foreach (Transform child in transform.children)
				tree.AddRange (child.gameObject.Tree ());
			return tree;
		}

		void Switched (bool on)
		{
			foreach (Component c in components.ToArray ())
				Enabled (c, on);
		}

		static void Enabled (Component c, bool on)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || !b.enabled)
				return;
			if (on && !b.awoken) {
				b.awoken = true;
				b.Send ("Awake", null);
			}
			b.Send (on ? "OnEnable" : "OnDisable", null);
		}

		internal void Remove ()
		{
			if (destroyed)
				return;
			if (activeInHierarchy)
				Switched (false);
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Remove ();
			destroyed = true;
			all.Remove (this);
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ())
				b.Send ("OnDestroy", null);
			transform.parent = null;
		}

		/// <summary>Calls every method of that name on the object's scripts; an inactive object gets nothing.</summary>
		public void SendMessage (string methodName, SendMessageOptions options)
		{
			SendMessage (methodName, (object)null);
		}

		public void SendMessage (string methodName, object value)
		{
			if (!activeInHierarchy)
				return;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ())
				b.Send (methodName, value);
		}

		public static GameObject Find (string name) { return all.FirstOrDefault (g => g.activeInHierarchy && g.name == name); }

		public static GameObject FindGameObjectWithTag (string tag) { return all.FirstOrDefault (g => g.activeInHierarchy && g.tag == tag); }

		/// <summary>Copies the object, its children and the serialized fields of their components, pointing
		/// references inside the copied tree at the copies; the copy then wakes like a loaded object.</summary>
		internal GameObject Clone ()
		{
			Dictionary<object, object> map = new Dictionary<object, object> (ReferenceEqualityComparer.Instance);
			GameObject copy = Build (this, null, map);
			copy.name = name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component)
					CopyFields (pair.Key, pair.Value, map);
				else
					((GameObject)pair.Value).active = ((GameObject)pair.Key).active;
			copy.transform.localPosition = transform.position;
			foreach (GameObject g in copy.Tree ())
				if (g.activeInHierarchy)
					g.Switched (true);
			return copy;
		}

		static GameObject Build (GameObject from, Transform parent, Dictionary<object, object> map)
		{
			GameObject g = new GameObject (from.name) { tag = from.tag, active = false };
			map [from] = g;
			map [from.transform] = g.transform;
			foreach (Component c in from.components.Skip (1))
				map [c] = g.Attach ((Component)Activator.CreateInstance (c.GetType ()));
			g.transform.parent = parent;
			foreach (Transform child in from.transform.children)
				Build (child.gameObject, g.transform, map);
			return g;
		}

		static void CopyFields (object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType (); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || t.Assembly == typeof(Component).Assembly) && !f.IsDefined (typeof(NonSerializedAttribute)))
						f.SetValue (to, Remap (f.GetValue (from), map));
		}

		static object Remap (object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value != null && map.TryGetValue (value, out mapped))
				return mapped;
			Array array = value as Array;
			if (array == null || !(value is Object[]))
				return value;
			Array copy = (Array)array.Clone ();
			for (int i = 0; i < copy.Length; i++)
				copy.SetValue (Remap (copy.GetValue (i), map), i);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		public void SendMessage (string methodName, SendMessageOptions options) { gameObject.SendMessage (methodName, options); }
	}

	/// <summary>Position is the parent's position plus the local one; rotation and scale are not composed.</summary>
	public class Transform : Component
	{
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion rotation { get; set; }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting it keeps the world position, as Unity does.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children [index]; }

		public void Translate (Vector3 translation) { position = position + translation; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		class Call
		{
			public string method;
			public float left, every;
		}

		[NonSerialized] internal bool awoken, started;
		[NonSerialized] readonly List<Call> calls = new List<Call> ();

		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, 0); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			calls.Add (new Call { method = methodName, left = time, every = repeatRate });
		}

		public void CancelInvoke () { calls.Clear (); }

		/// <summary>Runs the coroutine through at once: what it waits for (WWW) is already finished. An
		/// exception ends that coroutine only and is logged; the caller goes on, as in Unity.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			try {
				while (routine.MoveNext ())
					if (routine.Current is IEnumerator)
						StartCoroutine ((IEnumerator)routine.Current);
			} catch (Exception e) {
				Debug.Log (e);
			}
		}

		public static void print (object message) { Debug.Log (message); }

		/// <summary>Calls the method of that name (any visibility, with no or one argument), if there is one.</summary>
		internal void Send (string methodName, object value)
		{
			MethodInfo method = GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault (m => m.Name == methodName && m.GetParameters ().Length <= 1);
			if (method == null)
				return;
			try {
				method.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		internal void RunCalls (float deltaTime)
		{
			foreach (Call call in calls.ToArray ()) {
				if (!calls.Contains (call))
					continue;
				call.left -= deltaTime;
				if (call.left > 0.0001f)
					continue;
				if (call.every > 0)
					call.left += call.every;
				else
					calls.Remove (call);
				Send (call.method, null);
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public int sortingLayerID;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Collider2D : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, int> integers = new Dictionary<string, int> ();
		public float speed = 1;

		public void SetInteger (string name, int value) { integers [name] = value; }

		public int GetInteger (string name)
		{
			int value;
			integers.TryGetValue (name, out value);
			return value;
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>No sound is made: the source keeps whether it plays.</summary>
	public class AudioSource : Behaviour
	{
		[NonSerialized] bool playing;
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get { return playing; } }

		public void Play () { playing = true; }

		public void Stop () { playing = false; }

		public void Pause () { playing = false; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Sprite : Object
	{
		public Texture2D texture;

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
	}

	public class RenderTexture : Object
	{
		public static RenderTexture active;
		public int width, height;

		public RenderTexture (int width, int height, int depth) { this.width = width; this.height = height; }
	}

	/// <summary>Nothing is drawn, so the pixels read from a render target stay blank; the PNG is real.</summary>
	public class Texture2D : Object
	{
		readonly byte[] pixels;
		public int width, height;

		public Texture2D (int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 4];
		}

		public void ReadPixels (Rect source, int destX, int destY) { }

		public void Apply () { }

		public byte[] EncodeToPNG ()
		{
			MemoryStream png = new MemoryStream ();
			new StbImageWriteSharp.ImageWriter ().WritePng (pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, png);
			return png.ToArray ();
		}
	}

	/// <summary>Draws nothing; the screen and the world share one set of coordinates.</summary>
	public class Camera : Behaviour
	{
		public float aspect;
		public RenderTexture targetTexture;

		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectWithTag ("MainCamera");
				return g == null ? null : g.GetComponent<Camera> ();
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }

		public void Render () { }
	}

	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime;
		public static float timeScale = 1;
	}

	/// <summary>Set by the host: where the pointer is and which key went down this frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static KeyCode keyDown;

		public static bool GetKeyDown (KeyCode key) { return key == keyDown; }
	}

	/// <summary>Loading a level drops the objects not kept; the level, the url and the quit are recorded for the host.</summary>
	public static class Application
	{
		public static string loadedLevelName = "";
		public static string openedURL;
		public static bool quitRequested;
		public static NetworkReachability internetReachability;
		public static bool isEditor { get { return false; } }

		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			foreach (GameObject g in GameObject.all.ToArray ())
				if (g.transform.parent == null && !g.kept)
					g.Remove ();
		}

		public static void OpenURL (string url) { openedURL = url; }

		public static void Quit () { quitRequested = true; }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) { return GetInt (key, 0); }

		public static int GetInt (string key, int defaultValue)
		{
			int value;
			return values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) { values [key] = value; }
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		public static int seed { set { generator = new System.Random (value); } }

		public static int Range (int min, int max) { return generator.Next (min, max); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine (message); }
	}

	/// <summary>A real HTTP GET, finished when the constructor returns; error is set when it fails.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (5) };
		public string text = "";
		public string error;

		public WWW (string url)
		{
			try {
				HttpResponseMessage response = client.GetAsync (url).Result;
				response.EnsureSuccessStatusCode ();
				text = response.Content.ReadAsStringAsync ().Result;
			} catch (Exception e) {
				error = e.GetBaseException ().Message;
			}
		}
	}

	/// <summary>The host's part: what Unity does between frames, and the pointer and contacts it reports.</summary>
	public static class Host
	{
		/// <summary>Runs one frame: Start once, Update on every enabled script of every active object, then
		/// the due Invoke calls. A script's exception is logged and the frame goes on, as in Unity.</summary>
		public static void Frame (float seconds = 1f / 60)
		{
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			MonoBehaviour[] scripts = GameObject.all.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToArray ();
			foreach (MonoBehaviour b in scripts)
				if (Runs (b) && !b.started) {
					b.started = true;
					Call (() => b.Send ("Start", null));
				}
			foreach (MonoBehaviour b in scripts)
				if (Runs (b) && b.started)
					Call (() => b.Send ("Update", null));
			foreach (MonoBehaviour b in scripts)
				if (!b.gameObject.destroyed)
					Call (() => b.RunCalls (Time.deltaTime));
			Input.keyDown = KeyCode.None;
		}

		static bool Runs (MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

		static void Call (Action action)
		{
			try {
				action ();
			} catch (Exception e) {
				Debug.Log (e);
			}
		}

		/// <summary>Frames of 1/60 s for the given time.</summary>
		public static void Wait (float seconds)
		{
			for (int i = (int)Math.Round (seconds * 60); i > 0; i--)
				Frame ();
		}

		/// <summary>A press and release on the object, which only an enabled collider receives.</summary>
		public static void Tap (GameObject g)
		{
			if (!Touchable (g))
				return;
			g.SendMessage ("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			g.SendMessage ("OnMouseUp", SendMessageOptions.DontRequireReceiver);
			g.SendMessage ("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>Two trigger colliders meet: each object gets OnTriggerEnter2D with the other's collider.</summary>
		public static void Touch (GameObject a, GameObject b)
		{
			if (Touchable (a) && Touchable (b))
				a.SendMessage ("OnTriggerEnter2D", b.collider2D);
			if (Touchable (a) && Touchable (b))
				b.SendMessage ("OnTriggerEnter2D", a.collider2D);
		}

		static bool Touchable (GameObject g) { return g.activeInHierarchy && g.collider2D != null && g.collider2D.enabled; }

		/// <summary>Drops every object and what the engine remembers, for a fresh start.</summary>
		public static void Reset ()
		{
			foreach (GameObject g in GameObject.all.ToArray ())
				g.Remove ();
			PlayerPrefs.values.Clear ();
			Time.timeScale = 1;
			AudioListener.pause = false;
			Input.mousePosition = Vector3.zero;
			Application.loadedLevelName = "";
			Application.openedURL = null;
			Application.quitRequested = false;
			Application.internetReachability = NetworkReachability.NotReachable;
		}
	}
}
