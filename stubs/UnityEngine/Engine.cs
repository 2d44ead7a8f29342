// Stand-in for Unity 4's engine (UnityEngine): the frame loop, scene loading, messages, coroutines,
// Instantiate and Destroy, and the typed commands that take the place of touch and keyboard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The loop that runs the scripts: a fixed 50 frames a second of game time, a text screen that
	/// records each GUI pass, and scenes registered by the start as builders.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<double, Object>> destroyQueue = new List<KeyValuePair<double, Object>>();
		static Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool loading, quit;
		internal static int frame, loadedLevel;
		static object pendingLevel;
		static double fixedTime;

		internal static List<string> screen = new List<string>(), drawing = new List<string>();
		internal static string pendingClick, pendingType;
		internal static bool clicked;

		/// <summary>Where script output and errors go.</summary>
		public static TextWriter Out = Console.Out;
		/// <summary>Exceptions thrown by scripts and errors they logged, in order.</summary>
		public static List<string> Errors = new List<string>();
		public static bool Quitting { get { return quit; } }
		/// <summary>What the last GUI pass drew, one line an element.</summary>
		public static IList<string> Screen { get { return screen; } }

		public static void RegisterScene(int index, string name, Action builder)
		{
			scenes[index] = new KeyValuePair<string, Action>(name, builder);
		}

		/// <summary>Forgets every object, setting and input, as a fresh start of the program.</summary>
		public static void Reset()
		{
			objects.Clear(); coroutines.Clear(); destroyQueue.Clear(); Errors.Clear(); screen.Clear();
			Physics.Clear(); Input.Clear(); PlayerPrefs.Reload();
			quit = false; pendingLevel = null; pendingClick = pendingType = null; frame = 0; fixedTime = 0;
			Time.now = 0; Time.timeScale = 1; AudioListener.pause = false; QualitySettings.Reset();
		}

		/// <summary>Loads scene 0 and runs one typed command a line until the input ends or the game quits.</summary>
		public static void Run(TextReader input)
		{
			Load(0);
			string line;
			while (!quit && (line = input.ReadLine()) != null) Command(line);
		}

		public static void Command(string line)
		{
			line = line.Trim();
			int space = line.IndexOf(' ');
			string verb = space < 0 ? line : line.Substring(0, space);
			string arg = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
			switch (verb)
			{
			case "": break;
			case "wait":
				int frames = Math.Max(1, (int)Math.Round(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture) / FrameTime));
				for (int i = 0; i < frames && !quit; i++) Frame();
				break;
			// click, type and key act in the next frame; one more frame lets the screen show the result.
			case "click":
				pendingClick = arg; clicked = false;
				Frame();
				if (!clicked) Out.WriteLine("no button \"" + arg + "\" on the screen");
				pendingClick = null;
				Frame();
				break;
			case "type": pendingType = arg; Frame(); pendingType = null; Frame(); break;
			case "key": Input.keysNext.Add(arg); Frame(); Frame(); break;
			case "press": Input.Press(arg, true); break;
			case "release": Input.Press(arg, false); break;
			case "axis":
				string[] a = arg.Split(' ');
				Input.axes[a[0]] = float.Parse(a[1], System.Globalization.CultureInfo.InvariantCulture);
				break;
			case "screen":
				Out.WriteLine("--- screen ---");
				foreach (string s in screen) Out.WriteLine(s);
				Out.WriteLine("--------------");
				break;
			default: Out.WriteLine("unknown command: " + verb + " (wait, click, type, key, press, release, axis, screen)"); break;
			}
		}

		/// <summary>Runs one frame: Start, FixedUpdate with physics, Update, coroutines, navigation and animation, OnGUI, then destroys and scene loads.</summary>
		public static void Frame()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.now += Time.deltaTime;
			Input.BeginFrame();
			foreach (MonoBehaviour b in Behaviours()) if (!b.started) { b.started = true; Call(b, "Start"); }
			if (Time.timeScale > 0)
			{
				fixedTime += Time.deltaTime;
				while (fixedTime >= FrameTime - 1e-5)
				{
					fixedTime -= FrameTime;
					foreach (MonoBehaviour b in Behaviours()) Call(b, "FixedUpdate");
					Physics.Step(FrameTime);
				}
			}
			foreach (MonoBehaviour b in Behaviours()) Call(b, "Update");
			foreach (Coroutine c in coroutines.ToArray()) if (c.lastFrame != frame) Step(c);
			coroutines.RemoveAll(c => c.done);
			foreach (Behaviour b in Live<Behaviour>()) if (b is IMoving m) Guard(() => m.Tick(Time.deltaTime));
			drawing = new List<string>();
			foreach (MonoBehaviour b in Behaviours()) Call(b, "OnGUI");
			foreach (GUIText t in Live<GUIText>()) if (!string.IsNullOrEmpty(t.text)) drawing.Add(t.text);
			screen = drawing;
			Input.EndFrame();
			foreach (var d in destroyQueue.Where(d => d.Key <= Time.now + 1e-6).ToList()) { destroyQueue.Remove(d); DestroyNow(d.Value); }
			if (pendingLevel != null) { object level = pendingLevel; pendingLevel = null; Load(level); }
		}

		internal static void LoadLevel(object level) { pendingLevel = level; }

		static void Load(object level)
		{
			int index = level is int i ? i : scenes.First(s => s.Value.Key == (string)level).Key;
			foreach (GameObject g in objects.ToArray()) MarkDestroyed(g);
			objects.Clear(); coroutines.Clear(); destroyQueue.Clear(); Physics.Clear();
			loadedLevel = index;
			loading = true;
			try { scenes[index].Value(); }
			finally { loading = false; }
			foreach (GameObject g in objects.ToArray()) if (g.live && g.transform.parent == null) WakeTree(g);
		}

		/// <summary>Leaves a builder's object out of the scene: a prefab that Instantiate copies into it.</summary>
		public static T Prefab<T>(T obj) where T : Object
		{
			GameObject g = obj as GameObject ?? ((Component)(object)obj).gameObject;
			SetPrefab(g);
			return obj;
		}

		static void SetPrefab(GameObject g)
		{
			g.prefab = true;
			foreach (Transform t in g.transform.children) SetPrefab(t.gameObject);
		}

		internal static IEnumerable<T> Live<T>() where T : Component
		{
			foreach (GameObject g in objects.ToArray())
				if (g.live && g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c is T t && !c.destroyed && (!(c is Behaviour b) || b.enabled)) yield return t;
		}

		static IEnumerable<MonoBehaviour> Behaviours() { return Live<MonoBehaviour>(); }

		internal static void WakeTree(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) Wake(c);
			foreach (Transform t in g.transform.children.ToArray()) WakeTree(t.gameObject);
		}

		/// <summary>Awake once, then OnEnable, as when a component first becomes active.</summary>
		internal static void Wake(Component c)
		{
			if (!(c is MonoBehaviour b)) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.enabled) Call(b, "OnEnable");
		}

		internal static MethodInfo FindMethod(Type type, string name, int maxArgs)
		{
			string key = type.FullName + ":" + name + ":" + maxArgs;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= maxArgs)
					.OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
			return methods[key] = found;
		}

		static void Call(MonoBehaviour b, string name)
		{
			if (b.destroyed) return;
			MethodInfo m = FindMethod(b.GetType(), name, 0);
			if (m != null) Invoke(b, m, null);
		}

		static void Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			Guard(() =>
			{
				object result = m.Invoke(b, args);
				if (result is IEnumerator routine) b.StartCoroutine(routine);
			});
		}

		/// <summary>Runs script code; an exception is printed and the loop goes on, as in Unity.</summary>
		internal static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Error(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
			}
		}

		internal static void Error(string text) { Errors.Add(text); Out.WriteLine(text); }

		/// <summary>SendMessage: every behaviour of the object with a method of that name, with or without the argument.</summary>
		internal static void Send(GameObject g, string method, bool hasValue, object value)
		{
			if (g.destroyed) return;
			foreach (Component c in g.components.ToArray())
			{
				if (!(c is MonoBehaviour b) || c.destroyed) continue;
				MethodInfo m = FindMethod(b.GetType(), method, 1);
				if (m == null) continue;
				ParameterInfo[] ps = m.GetParameters();
				object[] args = null;
				if (ps.Length == 1)
				{
					Type pt = ps[0].ParameterType;
					object v = hasValue ? value : null;
					if (v == null && pt.IsValueType) v = Activator.CreateInstance(pt);
					else if (v is IConvertible && !pt.IsInstanceOfType(v)) v = Convert.ChangeType(v, pt);
					args = new object[] { v };
				}
				Invoke(b, m, args);
			}
		}

		/// <summary>Runs a coroutine up to its next yield, unless what it waits for is not over yet.</summary>
		internal static void Step(Coroutine c)
		{
			if (c.done) return;
			MonoBehaviour b = c.owner;
			if (b.destroyed || b.gameObject.destroyed || !b.gameObject.activeInHierarchy) { c.done = true; return; }
			if (c.waitFor is WaitForSeconds && Time.now < c.until - 1e-6) return;
			if (c.waitFor is WWW www && !www.Finish()) return;
			c.lastFrame = frame;
			bool more = false;
			Guard(() => more = c.routine.MoveNext());
			if (!more) { c.done = true; return; }
			c.waitFor = c.routine.Current;
			if (c.waitFor is WaitForSeconds w) c.until = Time.now + w.seconds;
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			foreach (Object o in map.Values)
				if (o is Component c && !(c is Transform)) Repoint(c, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (!loading) WakeTree(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = copy;
			Transform st = source.transform, ct = copy.transform;
			map[st] = ct;
			ct.localPosition = st.localPosition; ct.localRotation = st.localRotation; ct.localScale = st.localScale;
			foreach (Component c in source.components.Skip(1))
			{
				Component cc = c.Copy();
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in st.children)
			{
				GameObject cg = CopyTree(child.gameObject, map);
				cg.transform.parent = ct;
				cg.transform.localPosition = child.localPosition; cg.transform.localRotation = child.localRotation;
			}
			return copy;
		}

		/// <summary>References inside the copied hierarchy point at the copy, as in Unity.</summary>
		static void Repoint(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
					else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					{
						Array na = (Array)a.Clone();
						for (int i = 0; i < na.Length; i++)
							if (na.GetValue(i) is Object e && map.TryGetValue(e, out Object ne)) na.SetValue(ne, i);
						f.SetValue(c, na);
					}
				}
		}

		static void DestroyNow(Object obj)
		{
			if (obj is GameObject g)
			{
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				MarkDestroyed(g);
				objects.RemoveAll(o => o.destroyed);
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		static void MarkDestroyed(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform t in g.transform.children) MarkDestroyed(t.gameObject);
		}
	}

	/// <summary>Components that the loop moves each frame: navigation and animation.</summary>
	internal interface IMoving { void Tick(float deltaTime); }
}
