// Stand-in for the Unity engine: the host's part. Unity builds the scene and runs the frames; here the
// example and the tests make the scene's objects and call Host.Frame, Host.Run, Host.Prefab and Host.Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wakeAt;
			public int frame;
		}

		/// <summary>Active objects in the scene.</summary>
		internal static IEnumerable<GameObject> Live() => objects.Where(g => g.InScene && g.activeInHierarchy).ToList();

		/// <summary>An object outside the scene: Find does not see it, Instantiate copies it into the scene.</summary>
		public static GameObject Prefab(string name) => new GameObject(name) { inScene = false };

		/// <summary>Empty scene, time 0, timeScale 1, empty prefs, input and records.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList()) Forget(g);
			destroys.Clear();
			routines.Clear();
			Physics.Reset();
			Input.EndFrame();
			Input.mousePosition = Vector3.zero;
			Time.now = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Random.InitState(0);
			PlayerPrefs.DeleteAll();
			AudioSource.played.Clear();
			GUI.drawn.Clear();
			Application.loadedLevelName = "";
			Application.quitRequested = false;
		}

		/// <summary>Runs frames for this many seconds of real time.</summary>
		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--) Frame(deltaTime);
		}

		/// <summary>
		/// One frame: time advances by deltaTime times timeScale; Start for behaviours not yet started, physics
		/// and its messages, OnMouseDown, Update, coroutines, OnGUI, then the destroys that are due.
		/// </summary>
		public static void Frame(float deltaTime = 0.02f)
		{
			frame++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.now += Time.deltaTime;
			GUI.drawn.Clear();
			List<MonoBehaviour> live = Behaviours();
			foreach (MonoBehaviour b in live)
				if (!b.started && Runs(b))
				{
					if (!b.awoken) Wake(b.gameObject);
					b.started = true;
					Call(b, "Start");
				}
			Physics.Step(Time.deltaTime);
			if (Input.GetMouseButtonDown(0) && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
				Send(hit.collider.gameObject, "OnMouseDown");
			foreach (MonoBehaviour b in live) if (b.started && Runs(b)) Call(b, "Update");
			foreach (Routine r in routines.ToList())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				if (r.frame < frame && Time.time >= r.wakeAt) Step(r);
			}
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) Call(b, "OnGUI");
			while (true)
			{
				(Object obj, float at)[] due = destroys.Where(d => d.at <= Time.time).ToArray();
				if (due.Length == 0) break;
				destroys.RemoveAll(d => d.at <= Time.time);
				foreach ((Object obj, float at) d in due) DestroyNow(d.obj);
			}
			Input.EndFrame();
		}

		static List<MonoBehaviour> Behaviours() => Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		static bool Runs(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		/// <summary>WaitForSeconds waits game time, so a timeScale of 0 holds it; anything else waits a frame.</summary>
		static void Step(Routine r)
		{
			if (!r.body.MoveNext()) { routines.Remove(r); return; }
			r.frame = frame;
			r.wakeAt = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		/// <summary>Awake (once) and OnEnable for the behaviours of an active scene object and its children.</summary>
		internal static void Wake(GameObject go)
		{
			if (!go.InScene || !go.activeInHierarchy) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				if (!b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
					if (b.enabled) Call(b, "OnEnable");
				}
			foreach (Transform child in go.transform.children.ToList()) Wake(child.gameObject);
		}

		internal static void Send(GameObject go, string message, params object[] args)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Call(b, message, args);
		}

		static void Call(MonoBehaviour b, string name, params object[] args)
		{
			Type type = b.GetType();
			if (!methods.TryGetValue((type, name, args.Length), out MethodInfo m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				methods[(type, name, args.Length)] = m;
			}
			if (m == null) return;
			try { m.Invoke(b, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		/// <summary>OnDestroy runs for each behaviour; children go with their parent.</summary>
		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is Component c)
			{
				if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			GameObject go = (GameObject)obj;
			List<GameObject> tree = new List<GameObject>();
			Collect(go, tree);
			foreach (GameObject g in tree)
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
					if (b.awoken) Call(b, "OnDestroy");
			go.transform.parentTransform?.children.Remove(go.transform);
			foreach (GameObject g in tree) Forget(g);
		}

		/// <summary>The object and its components equal null from now on and leave the scene.</summary>
		static void Forget(GameObject g)
		{
			g.destroyed = true;
			foreach (Component k in g.components) k.destroyed = true;
			objects.Remove(g);
		}

		static void Collect(GameObject go, List<GameObject> tree)
		{
			tree.Add(go);
			foreach (Transform child in go.transform.children) Collect(child.gameObject, tree);
		}
	}
}
