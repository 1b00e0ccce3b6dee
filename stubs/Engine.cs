// Stand-in for the Unity engine's core, not Unity itself: objects, components, the scripts' life cycle,
// coroutines, invokes, scene switches and a frame loop that a host drives. Only what src/ calls,
// plus the host's handles in Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's object model and frame loop for a host to drive. Each GameObject joins
	/// Engine.objects as it is constructed. AddComponent wakes a script at once, except while
	/// Engine.Load is building a scene, after which Load wakes them all. Each Engine.Frame runs
	/// Start for newly live scripts, then Update, then due invokes, coroutines and destructions,
	/// clears pressed keys and switches scene last. A destroyed object leaves Engine.objects and
	/// from then on tests false and equals null.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal virtual bool Alive => !destroyed;

		public static implicit operator bool(Object o) => !(o is null) && o.Alive;
		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>At the end of the frame, or of the first frame t seconds on.</summary>
		public static void Destroy(Object o, float t = 0)
		{
			if (o) Engine.toDestroy.Add((o, Engine.now + t));
		}

		public static T FindObjectOfType<T>() where T : Object =>
			Engine.Live().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = (Transform)AddComponent(typeof(Transform));
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.Activation(this, !was);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			// The component's name is copied once from its object here, whereas Unity's
			// Component.name reads the object's current name, so renaming the object later changes
			// it in Unity but not in this stub.
			c.name = name;
			components.Add(c);
			if (c is MonoBehaviour m) Engine.Wake(m);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>Active objects only.</summary>
		public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);

		/// <summary>Calls the named method, private ones too, on every script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var m in components.OfType<MonoBehaviour>().ToList())
				if (Engine.Call(m, methodName, value, out var result))
				{
					received = true;
					if (result is IEnumerator routine) Engine.StartCoroutine(m, routine);
				}
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		internal override bool Alive => !destroyed && gameObject;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T[] GetComponentsInChildren<T>() =>
			transform.Subtree().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>The rotation in degrees, 0 to 360, as Quaternion.Euler takes them.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				var q = rotation;
				double x = Math.Asin(Math.Clamp(-2 * (q.y * q.z - q.w * q.x), -1, 1));
				double y = Math.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y));
				double z = Math.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z));
				float Degrees(double radians) => (float)((radians * 180 / Math.PI + 360) % 360);
				return new Vector3(Degrees(x), Degrees(y), Degrees(z));
			}
		}

		public Vector3 position
		{
			// World position here is only the parents' positions plus the local offset, ignoring
			// the parents' rotation and scale, which Unity applies.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var kept = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = kept;
			}
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;

		internal IEnumerable<Transform> Subtree() => new[] { this }.Concat(children.ToList().SelectMany(c => c.Subtree()));
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub: setting it calls neither OnEnable nor OnDisable, unlike
		/// Unity's enabled property; here OnEnable comes only from Engine.Wake and OnDisable only
		/// from Engine.Sleep.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;

		public void Invoke(string methodName, float time) =>
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.now + time });

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public Coroutine StartCoroutine(string methodName)
		{
			Engine.Call(this, methodName, null, out var routine);
			return StartCoroutine(routine as IEnumerator);
		}

		public static void print(object message) => Debug.Log(message);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int resumeFrame;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		public bool allowSceneActivation = true;
		internal string scene;
	}

	/// <summary>The host's side of the engine: it loads scenes, runs frames, presses keys and delivers triggers.</summary>
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public double due; }

		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object o, double due)> toDestroy = new List<(Object, double)>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static double now;
		static int frame;
		static bool building;
		internal static string nextScene;
		internal static AsyncOperation loading;

		/// <summary>Seconds a frame.</summary>
		public static float step = 0.02f;
		/// <summary>Builds the named scene's objects; with none the scene is empty.</summary>
		public static Func<string, bool> SceneBuilder;
		public static string openedURL;
		public static bool quit;
		public static IDictionary<string, object> Prefs => PlayerPrefs.values;

		/// <summary>Back to a new start: no objects, time 0, nothing saved, the plug-in stand-ins as new.</summary>
		public static void Reset()
		{
			objects.Clear(); toDestroy.Clear(); coroutines.Clear(); invokes.Clear(); keys.Clear();
			PlayerPrefs.values.Clear();
			now = 0; frame = 0; nextScene = null; loading = null; openedURL = null; quit = false;
			Application.loadedLevelName = null; SceneBuilder = null;
			GoogleIAB.Reset(); Prime31.PlayGameServices.Reset(); gameConfigs.Reset(); PlusButtonsAPIExample.mee = null;
		}

		/// <summary>Destroys the scene's objects, builds the named one and wakes its scripts.</summary>
		public static void Load(string scene)
		{
			foreach (var g in objects.ToList()) Remove(g);
			coroutines.Clear(); invokes.Clear(); toDestroy.Clear();
			nextScene = null; loading = null;
			Application.loadedLevelName = scene;
			building = true;
			try { SceneBuilder?.Invoke(scene); }
			finally { building = false; }
			foreach (var g in objects.ToList())
				foreach (var m in g.components.OfType<MonoBehaviour>().ToList()) Wake(m);
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / step); i > 0; i--) Frame();
		}

		/// <summary>The key is down for the next frame.</summary>
		public static void PressKey(KeyCode key) => keys.Add(key);

		/// <summary>The other collider enters the trigger: OnTriggerEnter on the trigger's scripts.</summary>
		public static void TriggerEnter(GameObject trigger, Collider other)
		{
			var collider = trigger.GetComponent<Collider>();
			if (!trigger.activeInHierarchy || (collider && !collider.enabled)) return;
			foreach (var m in trigger.components.OfType<MonoBehaviour>().ToList()) Call(m, "OnTriggerEnter", other, out _);
		}

		public static void Frame()
		{
			frame++;
			now += step;
			foreach (var m in Scripts())
				if (m.live && !m.started)
				{
					m.started = true;
					Call(m, "Start", null, out var result);
					if (result is IEnumerator routine) StartCoroutine(m, routine);
				}
			foreach (var m in Scripts())
				if (m.live && m.started) Call(m, "Update", null, out _);
			foreach (var i in invokes.Where(i => Due(i.due)).OrderBy(i => i.due).ToList())
			{
				invokes.Remove(i);
				if (i.owner) Call(i.owner, i.method, null, out _);
			}
			foreach (var c in coroutines.ToList())
			{
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if (c.resumeFrame <= frame && Due(c.resumeAt)) Advance(c);
			}
			foreach (var d in toDestroy.Where(d => Due(d.due)).ToList())
			{
				toDestroy.Remove(d);
				DestroyNow(d.o);
			}
			keys.Clear();
			var next = nextScene ?? (loading != null && loading.allowSceneActivation ? loading.scene : null);
			if (next != null) Load(next);
		}

		/// <summary>Whether a time has come, allowing for the rounding of the summed frame steps.</summary>
		static bool Due(double at) => at <= now + 1e-6;

		internal static List<GameObject> Live() => objects.Where(g => g.activeInHierarchy).ToList();

		public static List<MonoBehaviour> Scripts() => Live().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

		/// <summary>Calls the script's method of that name that takes the value, or none if value is null; logs what it throws.</summary>
		public static bool Call(MonoBehaviour m, string name, object value, out object result)
		{
			result = null;
			int count = value == null ? 0 : 1;
			var key = (m.GetType(), name, count);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = m.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == count);
			if (method == null) return false;
			try { result = method.Invoke(m, count == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Log(m, name, e.InnerException); }
			return true;
		}

		static void Log(MonoBehaviour m, string name, Exception e) =>
			Debug.Log(e.GetType().Name + " in " + m.GetType().Name + "." + name + ": " + e.Message);

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			if (routine == null) return c;
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Log(c.owner, c.routine.GetType().Name, e); more = false; }
			if (!more) { coroutines.Remove(c); return; }
			c.resumeFrame = frame + 1;
			c.resumeAt = now + (c.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
		}

		internal static void Activation(GameObject g, bool on)
		{
			foreach (var m in g.components.OfType<MonoBehaviour>().ToList())
				if (on) Wake(m); else Sleep(m);
			foreach (var child in g.transform.children.ToList())
				if (child.gameObject.activeSelf) Activation(child.gameObject, on);
		}

		/// <summary>Awake once, then OnEnable, when the script's object is active; not while a scene is being built.</summary>
		internal static void Wake(MonoBehaviour m)
		{
			if (building || m.live || !m.gameObject.activeInHierarchy) return;
			if (!m.awoken)
			{
				m.awoken = true;
				Call(m, "Awake", null, out _);
			}
			if (!m.enabled || !m.gameObject.activeInHierarchy) return;
			m.live = true;
			Call(m, "OnEnable", null, out _);
		}

		static void Sleep(MonoBehaviour m)
		{
			if (!m.live) return;
			m.live = false;
			Call(m, "OnDisable", null, out _);
		}

		static void DestroyNow(Object o)
		{
			if (o is GameObject g)
			{
				foreach (var t in g.transform.Subtree().Reverse().ToList()) Remove(t.gameObject);
				g.transform.parent?.children.Remove(g.transform);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour m) Sleep(m);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		static void Remove(GameObject g)
		{
			// Scripts get OnDisable but never OnDestroy in this stub, either here or when a
			// component alone is destroyed, unlike Unity, which calls OnDestroy on each script it
			// destroys.
			foreach (var m in g.components.OfType<MonoBehaviour>()) Sleep(m);
			g.destroyed = true;
			objects.Remove(g);
		}
	}
}
