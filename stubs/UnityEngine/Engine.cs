// Stand-in for Unity's player loop: the live objects, messages by name, coroutines, Invoke, Instantiate,
// Destroy and scene changes. The host drives it one frame at a time with Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> gameObjects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
		class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static float fixedAccumulator;

		/// <summary>The scene list of the build: index and name.</summary>
		public static readonly List<string> scenes = new List<string>();
		/// <summary>Set by the host: builds the objects of the named scene.</summary>
		public static Action<string> buildScene;
		/// <summary>Every exception a script threw in a message or coroutine (Unity logs them and goes on).</summary>
		public static readonly List<Exception> exceptions = new List<Exception>();
		internal static string pendingScene;
		internal static AsyncOperation pendingAsync;
		public static bool quitRequested;
		/// <summary>While the host builds a scene, nothing wakes: every object is in place and wired before the first Awake.</summary>
		public static bool loading;

		/// <summary>Ends every object and all pending work: a fresh player, as at program start.</summary>
		public static void Reset()
		{
			foreach (GameObject g in gameObjects.ToList()) DestroyNow(g, false);
			gameObjects.Clear(); coroutines.Clear(); destroyQueue.Clear(); invokes.Clear(); exceptions.Clear();
			pendingScene = null; pendingAsync = null; quitRequested = false; fixedAccumulator = 0;
			Time.Reset(); Input.EndFrame(); Physics.Reset();
			Application.loadedLevel = 0; Application.loadedLevelName = "";
		}

		internal static IEnumerable<GameObject> AllGameObjects() { return gameObjects.Where(g => !g.destroyed).ToList(); }

		/// <summary>The live components of type T on active objects.</summary>
		internal static List<T> Live<T>() where T : Component
		{
			var list = new List<T>();
			foreach (GameObject g in gameObjects)
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components) if (c is T t && !c.destroyed) list.Add(t);
			return list;
		}

		internal static List<Object> AllObjects(Type type, bool includeInactive)
		{
			if (typeof(GameObject) == type) return AllGameObjects().Where(g => includeInactive || g.activeInHierarchy).Cast<Object>().ToList();
			return AllGameObjects().Where(g => includeInactive || g.activeInHierarchy)
				.SelectMany(g => g.components).Where(c => !c.destroyed && type.IsInstanceOfType(c)).Cast<Object>().ToList();
		}

		internal static void Register(GameObject go, Transform t)
		{
			t.go = go;
			go.components.Add(t);
			gameObjects.Add(go);
		}

		internal static Component AddComponent(GameObject go, Component c)
		{
			c.go = go;
			go.components.Add(c);
			if (go.activeInHierarchy && !loading) Awaken(c);
			return c;
		}

		static void Awaken(Component c)
		{
			if (c.awoken || c.destroyed) return;
			c.awoken = true;
			Send(c, "Awake", null);
			if (c.IsRunning && !c.destroyed) Send(c, "OnEnable", null);
		}

		internal static void HierarchyActiveChanged(GameObject go, bool nowActive)
		{
			if (loading) return;
			foreach (Transform t in go.transform.SelfAndDescendants().ToList())
			{
				if (t != go.transform && !t.gameObject.activeSelf) continue;
				foreach (Component c in t.gameObject.components.ToList())
				{
					if (nowActive)
					{
						if (!c.awoken) Awaken(c);
						else if (c is Behaviour b && b.enabled) Send(c, "OnEnable", null);
					}
					else
					{
						if (c.awoken && (!(c is Behaviour) || ((Behaviour)c).enabled)) Send(c, "OnDisable", null);
						if (c is MonoBehaviour m) StopCoroutines(m, null);
					}
				}
			}
		}

		// ---- messages by name ----

		static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}

		/// <summary>Calls the named method on one component; an IEnumerator result runs as a coroutine.</summary>
		internal static object Call(Component c, string name, object value, out bool found)
		{
			MethodInfo m = Find(c.GetType(), name);
			found = m != null;
			if (m == null || c.destroyed) return null;
			object r = null;
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object arg = ps.Length == 0 ? null : value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null);
				r = m.Invoke(c, ps.Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e) { Report(e.InnerException, c, name); return null; }
			if (r is IEnumerator e2 && c is MonoBehaviour mb) return StartCoroutine(mb, e2, name);
			return r;
		}

		internal static bool Send(Component c, string name, object value)
		{
			Call(c, name, value, out bool found);
			return found;
		}

		/// <summary>SendMessage: every component of an active object that has the method gets it.</summary>
		internal static bool Send(GameObject go, string name, object value)
		{
			if (!go || !go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToList()) if (!c.destroyed) any |= Send(c, name, value);
			return any;
		}

		static void Report(Exception e, Object where, string what)
		{
			exceptions.Add(e);
			Debug.LogError(e.GetType().Name + " in " + where.GetType().Name + "." + what + ": " + e.Message + "\n" + e.StackTrace);
		}

		// ---- coroutines and Invoke ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine co = new Coroutine { owner = owner, methodName = name };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			co.waitingFor = null;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report(e, co.owner, co.methodName ?? "coroutine"); co.done = true; break; }
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waitingFor = y;
				co.frame = Time.frameCount;
				if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
				return;
			}
			co.done = true;
			coroutines.Remove(co);
		}

		static bool Ready(Coroutine co, string phase)
		{
			object w = co.waitingFor;
			if (phase == "Update" && co.frame == Time.frameCount) return false;
			if (w == null) return phase == "Update";
			if (w is WaitForSeconds) return phase == "Update" && Time.time >= co.resumeAt;
			if (w is WaitForEndOfFrame) return phase == "EndOfFrame";
			if (w is WaitForFixedUpdate) return phase == "FixedUpdate";
			if (w is Coroutine other) return phase == "Update" && other.done;
			if (w is AsyncOperation op) return phase == "Update" && op.isDone;
			return phase == "Update";
		}

		static void RunCoroutines(string phase)
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || !coroutines.Contains(co)) continue;
				if (!co.owner || !co.owner.gameObject.activeInHierarchy) { StopCoroutine(co); continue; }
				if (Ready(co, phase)) Advance(co);
			}
		}

		static void StopCoroutine(Coroutine co) { co.done = true; coroutines.Remove(co); }

		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach (Coroutine co in coroutines.Where(c => c.owner == (Object)owner && (name == null || c.methodName == name)).ToList()) StopCoroutine(co);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method) { invokes.RemoveAll(i => i.owner == (Object)owner && (method == null || i.method == method)); }
		internal static bool IsInvoking(MonoBehaviour owner, string method) { return invokes.Any(i => i.owner == (Object)owner && i.method == method); }

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToList())
			{
				if (!i.owner) { invokes.Remove(i); continue; }
				if (Time.time < i.at || !invokes.Contains(i)) continue;
				if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
				if (i.owner.IsRunning || i.repeat <= 0) Send(i.owner, i.method, null);
			}
		}

		// ---- the frame ----

		static readonly string[] loopMessages = { "FixedUpdate", "Update", "LateUpdate" };
		static readonly Dictionary<string, List<Component>> receivers = new Dictionary<string, List<Component>>();

		/// <summary>Once a frame: the awoken components of active objects that have each loop message's method.</summary>
		static void CollectReceivers()
		{
			foreach (string m in loopMessages) receivers[m] = new List<Component>();
			foreach (GameObject g in gameObjects)
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.components)
					if (!c.destroyed && c.awoken)
						foreach (string m in loopMessages) if (Find(c.GetType(), m) != null) receivers[m].Add(c);
			}
		}

		static void Pass(string message)
		{
			foreach (Component c in receivers[message])
				if (c.started && !c.destroyed && c.IsRunning) Send(c, message, null);
		}

		static void StartPending()
		{
			var pending = new List<Component>();
			foreach (GameObject g in gameObjects)
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components) if (!c.started && c.awoken && !c.destroyed) pending.Add(c);
			foreach (Component c in pending)
				if (!c.started && !c.destroyed && c.IsRunning) { c.started = true; Send(c, "Start", null); }
		}

		/// <summary>One frame of the player: Start, FixedUpdate with physics at the fixed step, Update,
		/// coroutines and Invoke, LateUpdate, end of frame, destruction and a pending scene change.</summary>
		public static void Frame(float unscaledDelta)
		{
			Time.BeginFrame(unscaledDelta);
			StartPending();
			CollectReceivers();
			fixedAccumulator += Time.deltaTime;
			float frameDelta = Time.deltaTime;
			while (Time.fixedDeltaTime > 0 && fixedAccumulator >= Time.fixedDeltaTime)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Pass("FixedUpdate");
				RunCoroutines("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = frameDelta;
			StartPending();
			Pass("Update");
			RunInvokes();
			RunCoroutines("Update");
			Pass("LateUpdate");
			RunCoroutines("EndOfFrame");
			EndFrame();
		}

		static void EndFrame()
		{
			foreach (var d in destroyQueue.Where(d => d.at <= Time.time).ToList())
			{
				destroyQueue.Remove(d);
				if (d.obj) DestroyNow(d.obj);
			}
			Input.EndFrame();
			if (pendingAsync != null && pendingAsync.allowSceneActivation)
			{
				pendingScene = pendingAsync.scene;
				pendingAsync.isDone = true;
				pendingAsync.progress = 1;
				pendingAsync = null;
			}
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				LoadNow(scene);
			}
		}

		internal static string SceneName(object level)
		{
			string name = level as string ?? (level is int i && i >= 0 && i < scenes.Count ? scenes[i] : null);
			if (name == null || !scenes.Contains(name)) { Debug.LogError("Level '" + level + "' couldn't be loaded: it is not in the build's scene list"); return null; }
			return name;
		}

		/// <summary>Ends the objects of the old scene (but those kept with DontDestroyOnLoad) and has the host build the new one.</summary>
		public static void LoadNow(string scene)
		{
			foreach (GameObject g in gameObjects.Where(g => g.transform.parent == null && !g.dontDestroyOnLoad && !g.destroyed).ToList()) DestroyNow(g);
			destroyQueue.Clear();
			invokes.RemoveAll(i => !i.owner);
			Application.loadedLevel = scenes.IndexOf(scene);
			Application.loadedLevelName = scene;
			Time.levelLoadTime = Time.time;
			loading = true;
			try { buildScene?.Invoke(scene); }
			finally { loading = false; }
			foreach (GameObject g in AllGameObjects().Where(g => g.activeInHierarchy).ToList())
				foreach (Component c in g.components.ToList()) if (g.activeInHierarchy) Awaken(c);
			// Only objects kept with DontDestroyOnLoad, or under such a root, get OnLevelWasLoaded
			// here. Unity also sends it to the active scripts of the newly loaded scene.
			foreach (GameObject g in AllGameObjects().Where(g => g.dontDestroyOnLoad || g.transform.root.gameObject.dontDestroyOnLoad).ToList())
				Send(g, "OnLevelWasLoaded", Application.loadedLevel);
		}

		// ---- creation and destruction ----

		internal static void QueueDestroy(Object obj, float t) { destroyQueue.Add((obj, Time.time + t)); }

		internal static void DestroyNow(Object obj) { DestroyNow(obj, true); }
		static void DestroyNow(Object obj, bool messages)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (Transform t in go.transform.SelfAndDescendants().Reverse().ToList())
				{
					GameObject g = t.gameObject;
					bool wasActive = g.activeInHierarchy;
					foreach (Component c in g.components.ToList()) EndComponent(c, wasActive && messages);
					g.destroyed = true;
					gameObjects.Remove(g);
				}
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
				return;
			}
			if (obj is Component comp)
			{
				if (comp is Transform) { Debug.LogError("Can't destroy Transform component"); return; }
				EndComponent(comp, messages && comp.go.activeInHierarchy);
				comp.go.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}

		static void EndComponent(Component c, bool messages)
		{
			if (c.destroyed) return;
			if (messages && c.awoken)
			{
				if (c.IsRunning) Send(c, "OnDisable", null);
				Send(c, "OnDestroy", null);
			}
			if (c is MonoBehaviour m) { StopCoroutines(m, null); CancelInvoke(m, null); }
			c.destroyed = true;
			Physics.Forget(c);
		}

		/// <summary>Clones the whole tree of the original: its objects, components and their serialized
		/// fields, with references inside the tree pointing at the clone. Returns the clone of the original.</summary>
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) return CloneAsset(original);
			var map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(src, null, map);
			root.name = src.name + "(Clone)";
			root.transform.position = position ?? src.transform.position;
			root.transform.rotation = rotation ?? src.transform.rotation;
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				CopyFields(pair.Key, pair.Value, map);
			if (root.activeSelf) HierarchyActiveChanged(root, true);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name, src.activeSelf) { tag = src.tag, layer = src.layer };
			Register(g, new Transform());
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.parentT = parent;
			if (parent != null) parent.children.Add(g.transform);
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components.Where(c => !(c is Transform) && !c.destroyed))
			{
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.go = g;
				g.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children) CloneTree(child.gameObject, g.transform, map);
			return g;
		}

		static Object CloneAsset(Object original)
		{
			Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
			CopyFields(original, copy, new Dictionary<Object, Object>());
			copy.name = original.name + "(Clone)";
			return copy;
		}

		static readonly Dictionary<Type, FieldInfo[]> serialized = new Dictionary<Type, FieldInfo[]>();

		/// <summary>Unity copies the serialized fields: public ones and [SerializeField] ones, not [NonSerialized].</summary>
		static FieldInfo[] SerializedFields(Type type)
		{
			if (serialized.TryGetValue(type, out FieldInfo[] f)) return f;
			var list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
				list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => (x.IsPublic || x.IsDefined(typeof(SerializeField), false)) && !x.IsNotSerialized && !x.IsInitOnly));
			return serialized[type] = list.ToArray();
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(from.GetType()))
				f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array a)
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (v is IList l && v.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in l) copy.Add(Remap(x, map));
				return copy;
			}
			// Any other value is assigned as it is, including an instance of a plain
			// [Serializable] class or a class-typed element of a copied array or list, so the
			// original and the clone share it. Unity serializes such values by value, and its
			// clone gets its own copy.
			return v;
		}
	}
}
