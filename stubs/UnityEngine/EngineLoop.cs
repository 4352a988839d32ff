// Stands in for the Unity engine: the frame loop (lifecycle, Invoke, coroutines, destruction, simulated time).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	/// <summary>
	/// The engine's part: the player and tests call Step/RunFrames/RunUntilIdle; Reset clears everything.
	/// </summary>
	public static partial class EngineLoop
	{
		/// <summary>
		/// Every frame lasts exactly this long in simulated time, unlike Unity, where the delta
		/// follows the real frame duration; at 1/30 s, RunSeconds(1) runs 30 frames.
		/// </summary>
		public const float FrameTime = 1f / 30f;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

		/// <summary>HTTP requests under way; the HTTP stand-in counts them up and down (Interlocked). Reset keeps it: a request still out ends and counts down later.</summary>
		public static int PendingRequests;

		/// <summary>Counts the HTTP requests that have ended, so that an answer that came in as a second of
		/// frames ended is still handed to its coroutine.</summary>
		public static int EndedRequests;

		/// <summary>The player's --server value (null when not given).</summary>
		public static string ServerUrl;

		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested { get; internal set; }

		/// <summary>Exceptions thrown by game code that the engine caught and logged (as Unity does).</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		/// <summary>Clears all objects, coroutines, the scene, time, input, loaded resources, PlayerPrefs and ServerUrl.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroys.Clear();
			Exceptions.Clear();
			pendingScene = null;
			SceneManager.activeScene = new Scene("");
			Time.Reset();
			Input.Reset();
			Resources.Reset();
			PlayerPrefs.DeleteAll();
			ServerUrl = null;
			QuitRequested = false;
		}

		/// <summary>Root objects of the scene, in creation order.</summary>
		public static List<GameObject> Roots
		{
			get
			{
				List<GameObject> roots = new List<GameObject>();
				foreach (GameObject go in objects)
				{
					if (!go.destroyed && go.transform.parent == null) roots.Add(go);
				}
				return roots;
			}
		}

		internal static List<GameObject> AllObjects() { return new List<GameObject>(objects); }

		internal static int RootIndex(GameObject go) { return Roots.IndexOf(go); }

		internal static void Register(GameObject go) { objects.Add(go); }

		/// <summary>Holds the key down during the next frame (Input.GetKeyDown/GetKey), up the frame after.</summary>
		public static void PressKey(KeyCode key) { Input.Press(key); }

		/// <summary>Runs n frames.</summary>
		public static void RunFrames(int n)
		{
			for (int i = 0; i < n && !QuitRequested; i++) Step();
		}

		/// <summary>Runs frames for the given simulated seconds.</summary>
		public static void RunSeconds(float seconds)
		{
			RunFrames(Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-4)));
		}

		/// <summary>
		/// Runs frames until no HTTP request is pending and then one more simulated second has passed
		/// (again while a request started or ended meanwhile; at most realTimeout seconds of waiting).
		/// </summary>
		public static void RunUntilIdle(float realTimeout = 30f)
		{
			DateTime limit = DateTime.UtcNow.AddSeconds(realTimeout);
			int ended;
			do
			{
				while (Volatile.Read(ref PendingRequests) > 0 && DateTime.UtcNow < limit && !QuitRequested)
				{
					Step();
					Thread.Sleep(5);
				}
				ended = Volatile.Read(ref EndedRequests);
				RunSeconds(1f);
			}
			while ((Volatile.Read(ref PendingRequests) > 0 || Volatile.Read(ref EndedRequests) != ended) && DateTime.UtcNow < limit && !QuitRequested);
		}

		/// <summary>One frame: Start, Update, Invoke, coroutines, LateUpdate, end of frame, destruction, scene load.</summary>
		public static void Step()
		{
			// No FixedUpdate or physics step runs in this frame, unlike Unity, which calls
			// FixedUpdate on a fixed time step.
			Time.Advance(FrameTime);
			Input.BeginFrame();
			List<MonoBehaviour> live = LiveBehaviours();
			foreach (MonoBehaviour mb in live)
			{
				if (!mb.started && mb.isActiveAndEnabled)
				{
					mb.started = true;
					object r = CallLifecycle(mb, "Start");
					if (r is IEnumerator) StartCoroutine(mb, (IEnumerator)r, "Start");
				}
			}
			foreach (MonoBehaviour mb in live)
			{
				if (mb.started && mb.isActiveAndEnabled) CallLifecycle(mb, "Update");
			}
			RunInvokes();
			ResumeCoroutines(false);
			foreach (MonoBehaviour mb in LiveBehaviours())
			{
				if (mb.started && mb.isActiveAndEnabled) CallLifecycle(mb, "LateUpdate");
			}
			ResumeCoroutines(true);
			RunDestroys();
			if (pendingScene != null) LoadPendingScene();
			Input.EndFrame();
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.destroyed) list.Add(mb);
				}
			}
			return list;
		}

		// ---- components and activation ----

		internal static Component AddComponent(GameObject go, Type type, bool fill)
		{
			if (go.destroyed) throw new InvalidOperationException("AddComponent on a destroyed object");
			if (type == typeof(Transform)) return go.transform;
			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
				throw new ArgumentException("AddComponent: " + type + " is not a concrete component");
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = go;
			go.components.Add(c);
			if (fill) FieldFiller.Fill(c);
			if (go.activeInHierarchy) Awaken(c);
			return c;
		}

		static void Awaken(Component c)
		{
			if (c.awoken || c.destroyed) return;
			c.awoken = true;
			if (c is MonoBehaviour) CallLifecycle(c, "Awake");
			Behaviour b = c as Behaviour;
			if (b != null && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy && b is MonoBehaviour) CallLifecycle(c, "OnEnable");
		}

		/// <summary>After go's activeSelf or parent changed: Awake/OnEnable or OnDisable through the subtree.</summary>
		internal static void HierarchyActivationChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (now == wasActive) return;
			foreach (GameObject g in Subtree(go))
			{
				if (!g.activeSelf && g != go) continue;
				if (now)
				{
					if (!g.activeInHierarchy) continue;
					foreach (Component c in g.components.ToArray())
					{
						if (!c.awoken) Awaken(c);
						else if (c is MonoBehaviour && ((Behaviour)c).enabled && !c.destroyed) CallLifecycle(c, "OnEnable");
					}
				}
				else
				{
					if (!IsActiveIgnoring(g, go)) continue;
					foreach (Component c in g.components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb == null || mb.destroyed || !mb.awoken) continue;
						StopCoroutines(mb, x => true);
						if (mb.enabled) CallLifecycle(mb, "OnDisable");
					}
				}
			}
		}

		// Whether g was active in hierarchy before go (an ancestor or itself) was turned off.
		static bool IsActiveIgnoring(GameObject g, GameObject go)
		{
			for (GameObject x = g; x != go; x = x.transform.parent.gameObject)
			{
				if (!x.activeSelf) return false;
			}
			return true;
		}

		static List<GameObject> Subtree(GameObject go)
		{
			List<GameObject> list = new List<GameObject>();
			Stack<Transform> stack = new Stack<Transform>();
			stack.Push(go.transform);
			while (stack.Count > 0)
			{
				Transform t = stack.Pop();
				list.Add(t.gameObject);
				for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
			}
			return list;
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!b.awoken || b.destroyed || !b.gameObject.activeInHierarchy || !(b is MonoBehaviour)) return;
			CallLifecycle(b, b.enabled ? "OnEnable" : "OnDisable");
		}

		// ---- destruction ----

		internal static void ScheduleDestroy(Object obj, float at)
		{
			pendingDestroys.Add(new KeyValuePair<Object, float>(obj, at));
		}

		static void RunDestroys()
		{
			float now = Time.time + 1e-5f;
			List<KeyValuePair<Object, float>> due = pendingDestroys.FindAll(p => p.Value <= now);
			pendingDestroys.RemoveAll(p => p.Value <= now);
			foreach (KeyValuePair<Object, float> p in due)
			{
				if (!Object.IsNull(p.Key)) DestroyNow(p.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				List<GameObject> tree = Subtree(go);
				bool active = go.activeInHierarchy;
				if (active) HierarchyActivationChangedForDestroy(tree);
				// Children that the OnDisable handlers looked up go with the tree.
				tree = Subtree(go);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components.ToArray()) DestroyComponentNow(c, false);
					g.destroyed = true;
					objects.RemoveAll(x => ReferenceEquals(x, g));
				}
				if (go.transform.parent != null) go.transform.parent.children.RemoveAll(x => ReferenceEquals(x, go.transform));
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				if (comp is Transform) { Debug.LogError("Can't destroy Transform component of '" + comp.name + "'."); return; }
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb != null && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) CallLifecycle(mb, "OnDisable");
				DestroyComponentNow(comp, true);
				return;
			}
			obj.destroyed = true;
		}

		static void HierarchyActivationChangedForDestroy(List<GameObject> tree)
		{
			foreach (GameObject g in tree)
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.awoken && mb.enabled && !mb.destroyed) CallLifecycle(mb, "OnDisable");
				}
			}
		}

		static void DestroyComponentNow(Component c, bool remove)
		{
			if (c.destroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				StopCoroutines(mb, x => true);
				CancelInvokes(mb, null);
				if (mb.awoken) CallLifecycle(mb, "OnDestroy");
			}
			c.destroyed = true;
			if (remove) c.gameObject.components.RemoveAll(x => ReferenceEquals(x, c));
		}

		// ---- scenes ----

		static string pendingScene;

		internal static void RequestScene(string name) { pendingScene = name; }

		/// <summary>Loads a scene now (outside a frame): destroys the roots not kept, makes the scene's root.</summary>
		public static void LoadScene(string name)
		{
			pendingScene = name;
			LoadPendingScene();
		}

		static void LoadPendingScene()
		{
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject root in Roots)
			{
				if (!root.keptOnLoad) DestroyNow(root);
			}
			SceneManager.activeScene = new Scene(name);
			Time.timeSinceLevelLoadStart = Time.time;
			// The scene is made up of a single root object named after the scene. If a concrete
			// MonoBehaviour type with that full name exists in a loaded assembly, it is added to
			// that object. Unity instead loads the scene's saved objects.
			GameObject go = new GameObject(name);
			Type sceneType = FindSceneType(name);
			if (sceneType != null) go.AddComponent(sceneType);
			SceneManager.RaiseLoaded();
		}

		static Type FindSceneType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t;
				try { t = a.GetType(name, false); }
				catch (Exception) { continue; }
				if (t != null && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract) return t;
			}
			return null;
		}

		// ---- reflection calls ----

		static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			string key = type.AssemblyQualifiedName + "|" + name + "|" + argCount;
			MethodInfo found;
			lock (methodCache)
			{
				if (methodCache.TryGetValue(key, out found)) return found;
			}
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && !m.IsGenericMethodDefinition && (argCount < 0 ? m.GetParameters().Length <= 1 : m.GetParameters().Length == argCount))
					{
						found = m;
						break;
					}
				}
				if (found != null) break;
			}
			lock (methodCache) methodCache[key] = found;
			return found;
		}

		static object Call(Component target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException ?? e);
				return null;
			}
		}

		internal static void Report(Exception e)
		{
			Exceptions.Add(e);
			// Exceptions are also kept in the Exceptions list. Unity only logs them.
			Debug.LogException(e);
		}

		internal static object CallLifecycle(Component target, string name)
		{
			MethodInfo m = FindMethod(target.GetType(), name, 0);
			return m == null ? null : Call(target, m, null);
		}

		/// <summary>SendMessage: the method with no parameter or one; false when the component has none.</summary>
		internal static bool CallMessage(Component target, string name, object value)
		{
			MethodInfo m = FindMethod(target.GetType(), name, -1);
			if (m == null) return false;
			Call(target, m, m.GetParameters().Length == 0 ? null : new object[] { value });
			return true;
		}

		internal static object CallMethod(Component target, string name, object value, bool required)
		{
			MethodInfo m = FindMethod(target.GetType(), name, -1);
			if (m == null)
			{
				if (required) Debug.LogError("Method '" + name + "' not found on " + target.GetType().Name);
				return null;
			}
			return Call(target, m, m.GetParameters().Length == 0 ? null : new object[] { value });
		}

		// ---- Invoke ----

		class InvokeEntry
		{
			public MonoBehaviour target;
			public string method;
			public float at;
			public float repeat;
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
		{
			invokes.Add(new InvokeEntry { target = target, method = method, at = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvokes(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(e => e.target == (object)target && (method == null || e.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour target, string method)
		{
			return invokes.Exists(e => e.target == (object)target && (method == null || e.method == method));
		}

		static void RunInvokes()
		{
			float now = Time.time + 1e-5f;
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (e.at > now || !invokes.Contains(e)) continue;
				if (e.target.destroyed) { invokes.Remove(e); continue; }
				if (e.repeat > 0) e.at += e.repeat;
				else invokes.Remove(e);
				CallMethod(e.target, e.method, null, true);
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine co = new Coroutine(owner, routine, methodName);
			coroutines.Add(co);
			co.Advance(false);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner == (object)owner && match(c)) { c.Finish(); coroutines.Remove(c); }
			}
		}

		static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) { coroutines.Remove(c); continue; }
				c.Advance(endOfFrame);
				if (c.done) coroutines.Remove(c);
			}
		}
	}
}
