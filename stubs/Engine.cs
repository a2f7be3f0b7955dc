// The host side of the Unity stand-in: the scene, the frame loop on a simulated clock, messages by
// name, coroutines, Instantiate/Destroy, trigger checks, scene loading and the input the host feeds.
// The example and the tests drive the game through it. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Simulated seconds a frame; one fixed step a frame.</summary>
		public const float Step = 0.02f;
		public static double time { get; private set; }
		public static int frameCount { get; private set; }

		/// <summary>The host's scene builders, by level name.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static string PrefsPath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> SoundsPlayed = new List<string>();
		public static readonly List<Exception> Errors = new List<Exception>();
		public static bool QuitRequested;

		internal static string pendingLevel;
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> toDestroy = new List<Object>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly List<KeyCode> pressNext = new List<KeyCode>();
		static readonly Dictionary<KeyCode, int> holds = new Dictionary<KeyCode, int>();
		static readonly Dictionary<string, float> axesNext = new Dictionary<string, float>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

		public static List<GameObject> SceneObjects { get { return scene.Where(g => !g.destroyed).ToList(); } }
		internal static void Register(GameObject go) { scene.Add(go); }

		/// <summary>Empties the scene and the engine's state; the game's statics are left as they are.</summary>
		public static void Reset()
		{
			foreach (var go in scene.ToList()) DestroyNow(go);
			scene.Clear(); coroutines.Clear(); toDestroy.Clear(); touching.Clear();
			pressNext.Clear(); holds.Clear(); axesNext.Clear();
			Input.down.Clear(); Input.held.Clear(); Input.axes.Clear();
			Log.Clear(); SoundsPlayed.Clear(); Errors.Clear();
			time = 0; frameCount = 0; pendingLevel = null; QuitRequested = false;
			Application.loadedLevelName = "";
			Resources.Forget();
			PlayerPrefs.Forget();
		}

		/// <summary>Destroys every scene object and builds the named scene with the host's builder.</summary>
		public static void LoadLevel(string name)
		{
			Action build;
			if (!Scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (var go in scene.ToList()) DestroyNow(go);
			scene.RemoveAll(g => g.destroyed);
			coroutines.RemoveAll(c => !Alive(c));
			touching.Clear();
			Application.loadedLevelName = name;
			build();
		}

		// ---- input the host feeds ----
		public static void Press(KeyCode key) { pressNext.Add(key); }
		public static void Hold(KeyCode key, float seconds) { pressNext.Add(key); holds[key] = Frames(seconds); }
		public static void Axis(string name, float value) { axesNext[name] = value; }
		public static void Click(GameObject go) { Send(go, "OnMouseDown", null, false); }
		public static void Hover(GameObject go) { Send(go, "OnMouseEnter", null, false); }
		public static void Leave(GameObject go) { Send(go, "OnMouseExit", null, false); }

		static int Frames(float seconds) { return Math.Max(1, (int)Math.Round(seconds / Step)); }
		public static void Run(float seconds) { for (int i = Frames(seconds); i > 0 && !QuitRequested; i--) Frame(); }

		public static void Frame()
		{
			frameCount++;
			time += Step;
			Input.down.Clear(); Input.held.Clear(); Input.axes.Clear();
			foreach (var k in pressNext) Input.down.Add(k);
			foreach (var k in holds.Keys.Concat(pressNext)) Input.held.Add(k);
			foreach (var a in axesNext) Input.axes[a.Key] = a.Value;
			pressNext.Clear(); axesNext.Clear();
			var typed = Input.down.Where(k => k < KeyCode.Mouse0).ToList();
			Event.current = new Event { isKey = typed.Count > 0, keyCode = typed.FirstOrDefault() };

			var pending = Behaviours().ToList();
			// Awake runs here, on the first frame after a component is added, unlike Unity, which
			// calls it inside AddComponent or Instantiate; a field set right after AddComponent is
			// therefore in place when Awake runs.
			foreach (var b in pending.Where(b => !b.awoken)) { b.awoken = true; Call(b, "Awake"); }
			foreach (var b in pending.Where(b => !b.started && b.enabled)) { b.started = true; Call(b, "Start"); }

			foreach (var b in Running()) Call(b, "FixedUpdate");
			Resume(c => c.waitingOn is WaitForFixedUpdate);
			CheckTriggers();

			foreach (var go in SceneObjects) foreach (var c in go.Live) c.Tick();
			foreach (var b in Running()) Call(b, "Update");
			Resume(c => c.waitingOn == null
				|| (c.waitingOn is WaitForSeconds && time + 1e-6 >= c.resumeAt)
				|| !(c.waitingOn is YieldInstruction));

			foreach (var b in Running()) Call(b, "LateUpdate");
			// OnGUI is called once a frame with one key event built from the first key pressed
			// that frame, unlike Unity, which calls OnGUI several times a frame, once for each
			// layout, repaint and input event.
			foreach (var b in Running()) Call(b, "OnGUI");

			foreach (var o in toDestroy.ToList()) DestroyNow(o);
			toDestroy.Clear();
			scene.RemoveAll(g => g.destroyed);
			coroutines.RemoveAll(c => !Alive(c));
			foreach (var k in holds.Keys.ToList()) if (--holds[k] <= 0) holds.Remove(k);
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours() { return SceneObjects.SelectMany(go => go.Live.OfType<MonoBehaviour>()); }
		static List<MonoBehaviour> Running() { return Behaviours().Where(b => b.started && b.enabled).ToList(); }

		// ---- messages ----
		static MethodInfo[] Methods(Type type, string name)
		{
			MethodInfo[] found;
			if (methodCache.TryGetValue((type, name), out found)) return found;
			var list = new List<MethodInfo>();
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
			return methodCache[(type, name)] = list.ToArray();
		}

		static void Call(MonoBehaviour b, string name)
		{
			var m = Methods(b.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == 0);
			if (m != null) Invoke(b, m, null);
		}

		static void Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			object result;
			try { result = m.Invoke(b, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); return; }
			var routine = result as IEnumerator;
			if (routine != null) StartCoroutine(b, routine);
		}

		static void Report(Exception e)
		{
			Errors.Add(e);
			Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		/// <summary>Calls the method on every component of the object, with the value where it takes one parameter.</summary>
		internal static bool Send(GameObject go, string name, object value, bool requireReceiver)
		{
			bool received = false;
			foreach (var b in go.Live.OfType<MonoBehaviour>())
			{
				var candidates = Methods(b.GetType(), name);
				var m = candidates.FirstOrDefault(x => x.GetParameters().Length == (value != null ? 1 : 0)) ?? candidates.FirstOrDefault();
				if (m == null) continue;
				received = true;
				var parameters = m.GetParameters();
				Invoke(b, m, parameters.Length == 0 ? null : new[] { Convert(value, parameters[0].ParameterType) });
			}
			if (!received && requireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
			return received;
		}

		internal static void Broadcast(GameObject go, string name, object value)
		{
			if (!BroadcastTo(go, name, value)) Debug.LogError("BroadcastMessage " + name + " has no receiver!");
		}
		static bool BroadcastTo(GameObject go, string name, object value)
		{
			bool received = Send(go, name, value, false);
			foreach (var child in go.transform.children.ToList())
				if (child) received |= BroadcastTo(child.gameObject, name, value);
			return received;
		}

		static object Convert(object value, Type type)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			return System.Convert.ChangeType(value, type);
		}

		// ---- coroutines ----
		static bool Alive(Coroutine c) { return c.owner && c.owner.gameObject; }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			bool more;
			try { more = Alive(c) && c.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more)
			{
				c.done = true;
				coroutines.Remove(c);
				return;
			}
			c.waitingOn = c.routine.Current;
			var wait = c.waitingOn as WaitForSeconds;
			if (wait != null) c.resumeAt = time + wait.seconds;
		}

		static void Resume(Func<Coroutine, bool> due)
		{
			foreach (var c in coroutines.Where(due).ToList())
				if (!c.done) Advance(c);
		}

		// ---- physics ----
		static void CheckTriggers()
		{
			var colliders = Physics.Colliders.ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !Physics.Overlap(a, b)) continue;
					// As in Unity, only a moving body raises it: the player's CharacterMotor.
					if (!a.GetComponent<CharacterMotor>() && !b.GetComponent<CharacterMotor>()) continue;
					var key = a.instanceId < b.instanceId ? (a, b) : (b, a);
					now.Add(key);
					if (touching.Contains(key)) continue;
					// Only OnTriggerEnter is sent, on the first frame a pair overlaps; unlike
					// Unity, no OnTriggerStay or OnTriggerExit follows, and a pair that separates
					// and meets again enters again.
					Send(a.gameObject, "OnTriggerEnter", b, false);
					Send(b.gameObject, "OnTriggerEnter", a, false);
				}
			touching = now;
		}

		// ---- Instantiate and Destroy ----
		internal static void MarkDestroy(Object o)
		{
			if (o && !toDestroy.Contains(o)) toDestroy.Add(o);
		}

		/// <summary>
		/// No OnDisable or OnDestroy is sent to the destroyed scripts, unlike Unity, which calls
		/// both.
		/// </summary>
		static void DestroyNow(Object o)
		{
			if (!o) return;
			var go = o as GameObject;
			if (go == null)
			{
				var c = (Component)o;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
			foreach (var c in go.components) c.destroyed = true;
			if (go.transform.parent) go.transform.parent.children.Remove(go.transform);
			go.destroyed = true;
		}

		/// <summary>
		/// The clone's scripts are not woken here but on the next Frame, unlike Unity, which runs
		/// Awake before Instantiate returns.
		/// </summary>
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var clone = CloneTree(source, map);
			clone.name = source.name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			clone.transform.position = position ?? source.transform.position;
			clone.transform.rotation = rotation ?? source.transform.rotation;
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localEulerAngles = source.transform.localEulerAngles;
			foreach (var c in source.Live.Where(c => !(c is Transform)))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(go);
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (var child in source.transform.children.Where(t => t).ToList())
			{
				var childClone = CloneTree(child.gameObject, map);
				childClone.transform.AttachTo(go.transform);
			}
			return go;
		}

		/// <summary>A script copy gets the serialized public fields; a built-in component copies its data.</summary>
		static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
		{
			IEnumerable<FieldInfo> fields;
			if (source is MonoBehaviour)
				fields = source.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !f.IsNotSerialized && !f.IsInitOnly);
			else
				fields = Hierarchy(source.GetType()).TakeWhile(t => t != typeof(Component))
					.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly));
			foreach (var f in fields) f.SetValue(copy, CopyValue(f.GetValue(source), map));
		}

		static IEnumerable<Type> Hierarchy(Type t) { for (; t != null; t = t.BaseType) yield return t; }

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			var obj = value as Object;
			if (obj != null) return map.ContainsKey(obj) ? map[obj] : (obj is Material ? new Material((Material)obj) : obj);
			var array = value as Array;
			if (array != null)
			{
				var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is List<AudioClip>) return new List<AudioClip>((List<AudioClip>)value);
			if (value is Dictionary<string, float>) return new Dictionary<string, float>((Dictionary<string, float>)value);
			var states = value as Dictionary<string, AnimationState>;
			if (states != null)
				return states.ToDictionary(s => s.Key, s => new AnimationState { name = s.Value.name, time = s.Value.time, length = s.Value.length, speed = s.Value.speed });
			return value;
		}

		/// <summary>As Unity's serializer leaves them: a script's public strings and arrays are empty, not null.</summary>
		internal static void SerializerDefaults(Component c)
		{
			if (!(c is MonoBehaviour)) return;
			foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.IsNotSerialized || f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
		}
	}
}
