// Stand-in of the engine's player loop, driven by the host (host/) and the tests: it builds the
// scenes the host registers, runs frames (scripts, coroutines, Invoke timers, physics, animation,
// the GUI passes, destroys, scene loads), feeds taps, swipes and the back key, and reports the
// contacts the host names. One frame is FrameSeconds of game time; no wall clock is read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameSeconds = 1f / 30f;

		// Timers are compared with this much slack, so that 30 frames make one second.
		const float Slack = 1e-4f;

		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<GameObject> assets = new List<GameObject>();
		// Every component but the transforms, in the order they were added.
		internal static List<Component> components = new List<Component>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Timer> invokes = new List<Timer>();
		internal static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static List<Doomed> doomed = new List<Doomed>();
		static Dictionary<Type, Dictionary<string, MethodInfo>> messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		// The focus messages of the launch have been sent.
		static bool launched;
		static bool quitSent;
		// Where the finger was last, in GUI pixels (origin top-left).
		static Vector2 pointer;

		internal class Timer
		{
			internal MonoBehaviour owner;
			internal MethodInfo method;
			internal float due;
			internal float repeat;
		}

		class Doomed
		{
			internal Object target;
			internal float due;
		}

		// One finger for one frame.
		class Pointer
		{
			internal TouchPhase phase;
			internal Vector2 at;
			internal Vector2 delta;
		}

		public static bool QuitRequested { get; internal set; }

		// What the last frame's repaint pass drew.
		public static IList<DrawItem> DrawList
		{
			get { return IMGUI.DrawList; }
		}

		public static void RegisterScene(string name, Action build)
		{
			builders[name] = build;
		}

		public static void RegisterPrefab(string path, Action<GameObject> fill)
		{
			Resources.PrefabFillers[path] = fill;
		}

		// Builds the first scene now; its scripts Start in the first frame.
		public static void Start(string firstScene)
		{
			SceneManager.Load(firstScene, LoadSceneMode.Single);
		}

		public static void Frame()
		{
			Run(null, false);
		}

		// round(seconds / FrameSeconds) frames, whatever Time.timeScale is.
		public static void Wait(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameSeconds);
			for (int i = 0; i < frames && !QuitRequested; i++)
				Frame();
		}

		// A tap at x,y (960x640, origin top-left): a down frame, an up frame and one more frame.
		public static void Click(float x, float y)
		{
			Vector2 at = new Vector2(x, y);
			Run(new Pointer { phase = TouchPhase.Began, at = at }, false);
			Run(new Pointer { phase = TouchPhase.Ended, at = at }, false);
			Run(null, false);
		}

		// A finger drag: down at the start, six frames of moves, up at the end, one more frame.
		public static void Swipe(float x1, float y1, float x2, float y2)
		{
			Vector2 from = new Vector2(x1, y1);
			Run(new Pointer { phase = TouchPhase.Began, at = from }, false);
			Vector2 last = from;
			for (int i = 1; i <= 6; i++)
			{
				Vector2 at = new Vector2(x1 + (x2 - x1) * i / 6f, y1 + (y2 - y1) * i / 6f);
				Run(new Pointer { phase = TouchPhase.Moved, at = at, delta = at - last }, false);
				last = at;
			}
			Run(new Pointer { phase = TouchPhase.Ended, at = new Vector2(x2, y2) }, false);
			Run(null, false);
		}

		// The phone's back key: a frame in which Input.GetKeyDown(KeyCode.Escape) is true.
		public static void Back()
		{
			Run(null, true);
		}

		// The phone's home key: the app goes to the background, a frame, comes back, a frame.
		public static void Home()
		{
			SendAll("OnApplicationFocus", false, false);
			SendAll("OnApplicationPause", false, true);
			Run(null, false);
			SendAll("OnApplicationPause", false, false);
			SendAll("OnApplicationFocus", false, true);
			Run(null, false);
		}

		// What physics would report between the objects a and b (by name or path): "hit" a entered
		// the trigger b, "leave" a left it, "collide" a collided with b. Both sides are told.
		public static void Contact(string kind, string a, string b)
		{
			GameObject first = Named(a);
			GameObject second = Named(b);
			Collider firstCollider = ColliderOf(first);
			Collider secondCollider = ColliderOf(second);
			// Physics meets no switched-off collider.
			if (firstCollider == null || secondCollider == null)
				return;
			switch (kind)
			{
			case "hit":
				Tell(first, "OnTriggerEnter", secondCollider);
				Tell(second, "OnTriggerEnter", firstCollider);
				break;
			case "leave":
				Tell(first, "OnTriggerExit", secondCollider);
				Tell(second, "OnTriggerExit", firstCollider);
				break;
			case "collide":
				Tell(first, "OnCollisionEnter", new Collision { transform = secondCollider.transform });
				Tell(second, "OnCollisionEnter", new Collision { transform = firstCollider.transform });
				break;
			default:
				throw new ArgumentException("unknown contact kind \"" + kind + "\" (hit, leave or collide)");
			}
		}

		// For the tests: a fresh start. Everything is destroyed without messages; scenes, prefabs,
		// time, input, GUI and the PlayerPrefs cache are cleared.
		public static void Reset()
		{
			foreach (GameObject g in roots)
				Forget(g);
			foreach (GameObject g in assets)
				Forget(g);
			foreach (Component c in components)
				c.destroyed = true;
			roots.Clear();
			assets.Clear();
			components.Clear();
			coroutines.Clear();
			invokes.Clear();
			doomed.Clear();
			builders.Clear();
			Resources.PrefabFillers.Clear();
			SceneManager.Reset();
			Time.Reset();
			Random.Reset();
			Input.Reset();
			IMGUI.MouseHeld = false;
			IMGUI.DrawList = new List<DrawItem>();
			PlayerPrefs.Reload();
			Application.dataFolder = null;
			QuitRequested = false;
			quitSent = false;
			launched = false;
			pointer = Vector2.zero;
		}

		static void Forget(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
			foreach (Transform child in g.transform.children)
				Forget(child.gameObject);
		}

		static void Run(Pointer touch, bool backKey)
		{
			Time.Advance(FrameSeconds);
			SetInput(touch, backKey);
			StartScripts();
			if (!launched)
			{
				launched = true;
				SendAll("OnApplicationPause", false, false);
				SendAll("OnApplicationFocus", false, true);
			}
			if (Time.deltaTime > 0f)
			{
				SendAll("FixedUpdate", true);
				Physics.Step(Time.deltaTime);
			}
			SendAll("Update", true);
			RunCoroutines();
			RunInvokes();
			foreach (Component c in components.ToArray())
			{
				Animation animation = c as Animation;
				if (animation != null && !animation.destroyed && animation.enabled && animation.gameObject.activeState)
					animation.Advance(Time.deltaTime);
			}
			SendAll("LateUpdate", true);
			Gui(GuiPass.Repaint, pointer, Vector2.zero);
			if (touch != null)
				Gui(touch.phase == TouchPhase.Began ? GuiPass.MouseDown : touch.phase == TouchPhase.Moved ? GuiPass.MouseDrag : GuiPass.MouseUp, touch.at, touch.delta);
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.done && c.wait is WaitForEndOfFrame)
					Step(c);
			}
			foreach (Doomed d in doomed.ToArray())
			{
				if (Time.time >= d.due - Slack)
				{
					doomed.Remove(d);
					DestroyNow(d.target);
				}
			}
			SceneManager.RunPending();
			if (QuitRequested && !quitSent)
			{
				quitSent = true;
				SendAll("OnApplicationQuit", false);
			}
			PlayerPrefs.Flush();
		}

		// Touch and mouse positions are in the engine's screen pixels, origin bottom-left.
		static void SetInput(Pointer touch, bool backKey)
		{
			Input.escape = backKey;
			Input.mouseDown = touch != null && touch.phase == TouchPhase.Began;
			Input.mouseUp = touch != null && touch.phase == TouchPhase.Ended;
			IMGUI.MouseHeld = touch != null && touch.phase != TouchPhase.Ended;
			if (touch == null)
			{
				Input.current = new Touch[0];
				return;
			}
			pointer = touch.at;
			Input.mouse = new Vector3(touch.at.x, Screen.height - touch.at.y, 0f);
			Input.current = new Touch[] { new Touch(touch.phase, new Vector2(touch.at.x, Screen.height - touch.at.y), new Vector2(touch.delta.x, -touch.delta.y), FrameSeconds) };
		}

		// As in the engine, a layout pass goes before each event's pass.
		static void Gui(GuiPass pass, Vector2 mouse, Vector2 drag)
		{
			Pass(GuiPass.Layout, mouse, Vector2.zero);
			Pass(pass, mouse, drag);
		}

		static void Pass(GuiPass pass, Vector2 mouse, Vector2 drag)
		{
			IMGUI.BeginPass(pass, mouse, drag);
			UiButtons(pass, mouse);
			// Each script's GUI has its own depth, 0 unless it sets one; a lower depth is drawn over a
			// higher one, so the draw list puts the higher depths first.
			List<int> depths = Enumerable.Repeat(0, IMGUI.DrawList.Count).ToList();
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || !mb.isOn || mb.destroyed || !mb.started)
					continue;
				GUI.depth = 0;
				Send(mb, "OnGUI");
				while (depths.Count < IMGUI.DrawList.Count)
					depths.Add(GUI.depth);
			}
			if (pass == GuiPass.Repaint)
				IMGUI.DrawList = IMGUI.DrawList.Select((item, i) => new { item, depth = depths[i] })
					.OrderByDescending(drawn => drawn.depth).Select(drawn => drawn.item).ToList();
		}

		// The UI system's buttons, under the immediate-mode GUI: drawn in a repaint, and the first
		// one under a tap that is let go is clicked.
		static void UiButtons(GuiPass pass, Vector2 mouse)
		{
			foreach (Component c in components.ToArray())
			{
				UI.Button button = c as UI.Button;
				if (button == null || button.destroyed || !button.enabled || !button.gameObject.activeState)
					continue;
				if (pass == GuiPass.Repaint)
					IMGUI.DrawList.Add(new DrawItem { Kind = "button", Rect = button.rect, Text = button.text });
				else if (pass == GuiPass.MouseUp && button.rect.Contains(mouse))
				{
					Call(button.target.GetType().GetMethod(button.method), button.target, new object[] { button.argument });
					return;
				}
			}
		}

		// Start runs once, before the script's first Update; an IEnumerator Start is a coroutine.
		static void StartScripts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (Component c in components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || !mb.isOn || mb.started || mb.destroyed)
						continue;
					mb.started = true;
					any = true;
					IEnumerator routine = Send(mb, "Start") as IEnumerator;
					if (routine != null)
						StartCoroutine(mb, routine, "Start");
				}
			}
		}

		// The message to every script that is enabled on an active object, in the order they were added.
		static void SendAll(string message, bool startedOnly, params object[] args)
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.isOn && !mb.destroyed && (mb.started || !startedOnly))
					Send(mb, message, args);
			}
		}

		// Calls an engine message if the script has it. An exception is logged and the frame goes on,
		// as in the engine.
		internal static object Send(MonoBehaviour mb, string message, params object[] args)
		{
			MethodInfo method = Message(mb.GetType(), message);
			if (method == null)
				return null;
			return Call(method, mb, args.Length == 0 ? null : args);
		}

		static object Call(MethodInfo method, object target, object[] args)
		{
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		static MethodInfo Message(Type type, string message)
		{
			Dictionary<string, MethodInfo> known;
			if (!messages.TryGetValue(type, out known))
			{
				known = new Dictionary<string, MethodInfo>();
				messages[type] = known;
			}
			MethodInfo method;
			if (!known.TryGetValue(message, out method))
			{
				Type[] parameters = Type.EmptyTypes;
				if (message == "OnTriggerEnter" || message == "OnTriggerExit")
					parameters = new Type[] { typeof(Collider) };
				else if (message == "OnCollisionEnter")
					parameters = new Type[] { typeof(Collision) };
				else if (message == "OnApplicationPause" || message == "OnApplicationFocus")
					parameters = new Type[] { typeof(bool) };
				method = FindMethod(type, message, parameters);
				known[message] = method;
			}
			return method;
		}

		// A method of the script or of its base scripts, of any access.
		internal static MethodInfo FindMethod(Type type, string name, Type[] parameters)
		{
			for (Type t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
			{
				MethodInfo method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
				if (method != null)
					return method;
			}
			return null;
		}

		// Awake at once, then OnEnable if the script is enabled and its object still active.
		internal static void Wake(MonoBehaviour mb)
		{
			mb.awoken = true;
			Send(mb, "Awake");
			if (!mb.destroyed && mb.enabledFlag && !mb.isOn && mb.gameObject.activeState)
			{
				mb.isOn = true;
				Send(mb, "OnEnable");
			}
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (mb.enabledFlag && mb.awoken && !mb.isOn && mb.gameObject.activeState)
			{
				mb.isOn = true;
				Send(mb, "OnEnable");
			}
			else if (!mb.enabledFlag && mb.isOn)
			{
				mb.isOn = false;
				Send(mb, "OnDisable");
			}
		}

		// After an object's active flag or parent changed: scripts of objects that became active wake
		// (Awake the first time, OnEnable); those of objects that went inactive get OnDisable and
		// lose their coroutines.
		internal static void Refresh(GameObject g)
		{
			if (g.destroyed)
				return;
			bool now = g.activeInHierarchy;
			if (now != g.activeState)
			{
				g.activeState = now;
				foreach (Component c in g.components.ToArray())
				{
					if (g.activeState != now)
						break;
					Animation animation = c as Animation;
					if (animation != null)
						animation.autoPlayed = false;
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed)
						continue;
					if (now && !mb.awoken)
						Wake(mb);
					else if (now && mb.enabledFlag && !mb.isOn)
					{
						mb.isOn = true;
						Send(mb, "OnEnable");
					}
					else if (!now)
					{
						if (mb.isOn)
						{
							mb.isOn = false;
							Send(mb, "OnDisable");
						}
						StopCoroutines(mb);
					}
				}
			}
			foreach (Transform child in g.transform.children.ToArray())
				Refresh(child.gameObject);
		}

		// The active objects of the scene, parents before children.
		internal static List<GameObject> SceneObjects()
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in roots)
				AddActive(g, found);
			return found;
		}

		static void AddActive(GameObject g, List<GameObject> found)
		{
			if (!g.selfActive)
				return;
			found.Add(g);
			foreach (Transform child in g.transform.children)
				AddActive(child.gameObject, found);
		}

		internal static void DestroyLater(Object target, float seconds)
		{
			doomed.Add(new Doomed { target = target, due = Time.time + seconds });
		}

		// A destroyed object gets OnDisable and OnDestroy, and so do its children.
		internal static void DestroyNow(Object target)
		{
			if (target == null)
				return;
			GameObject g = target as GameObject;
			Component component = target as Component;
			if (g != null)
				DestroyTree(g);
			else if (component is Transform)
				return;
			else if (component != null)
			{
				MonoBehaviour mb = component as MonoBehaviour;
				if (mb != null && mb.isOn)
				{
					mb.isOn = false;
					Send(mb, "OnDisable");
				}
				if (mb != null && mb.awoken)
					Send(mb, "OnDestroy");
				component.gameObject.components.Remove(component);
				Remove(component);
			}
			else
				target.destroyed = true;
		}

		static void DestroyTree(GameObject g)
		{
			List<GameObject> tree = new List<GameObject>();
			AddTree(g, tree);
			foreach (GameObject node in tree)
			{
				foreach (Component c in node.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.isOn)
					{
						mb.isOn = false;
						Send(mb, "OnDisable");
					}
				}
			}
			foreach (GameObject node in tree)
			{
				foreach (Component c in node.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.awoken && !mb.destroyed)
						Send(mb, "OnDestroy");
				}
			}
			Transform parent = g.transform.parentTransform;
			if (parent is not null)
				parent.children.Remove(g.transform);
			else
				roots.Remove(g);
			g.transform.parentTransform = null;
			foreach (GameObject node in tree)
			{
				node.destroyed = true;
				node.activeState = false;
				foreach (Component c in node.components)
					Remove(c);
			}
		}

		static void AddTree(GameObject g, List<GameObject> tree)
		{
			tree.Add(g);
			foreach (Transform child in g.transform.children)
				AddTree(child.gameObject, tree);
		}

		static void Remove(Component c)
		{
			c.destroyed = true;
			components.Remove(c);
			if (c is MonoBehaviour)
			{
				StopCoroutines((MonoBehaviour)c);
				invokes.RemoveAll(t => ReferenceEquals(t.owner, c));
			}
		}

		// Coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.gameObject.activeState)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		// The method an iterator was made from (the compiler names its class "<Method>d__N").
		internal static string RoutineName(IEnumerator routine)
		{
			string type = routine.GetType().Name;
			int end = type.IndexOf('>');
			return type.StartsWith("<") && end > 0 ? type.Substring(1, end - 1) : type;
		}

		// Runs the coroutine to its next yield and notes what it waits for. A yielded IEnumerator
		// is run as a coroutine of its own and waited for.
		static void Step(Coroutine c)
		{
			c.frame = Time.frameCount;
			while (!c.done)
			{
				bool more;
				try
				{
					more = c.routine.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogError(e);
					more = false;
				}
				if (c.done)
					return;
				if (!more)
				{
					Finish(c);
					return;
				}
				object yielded = c.routine.Current;
				if (yielded is IEnumerator)
					yielded = StartCoroutine(c.owner, (IEnumerator)yielded, RoutineName((IEnumerator)yielded));
				Coroutine inner = yielded as Coroutine;
				if (inner != null && inner.done)
					continue;
				if (inner != null)
					inner.waiter = c;
				c.wait = yielded;
				if (yielded is WaitForSeconds)
					c.resumeAt = Time.time + ((WaitForSeconds)yielded).seconds;
				return;
			}
		}

		// A finished coroutine lets the one waiting for it go on at once.
		static void Finish(Coroutine c)
		{
			c.done = true;
			coroutines.Remove(c);
			Coroutine waiter = c.waiter;
			if (waiter != null && !waiter.done && waiter.wait == c)
				Step(waiter);
		}

		internal static void StopCoroutine(Coroutine c)
		{
			c.done = true;
			coroutines.Remove(c);
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (ReferenceEquals(c.owner, owner))
					StopCoroutine(c);
			}
		}

		// Every coroutine whose wait is over and that has not run this frame.
		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.done && c.frame != Time.frameCount && Ready(c))
					Step(c);
			}
		}

		static bool Ready(Coroutine c)
		{
			object wait = c.wait;
			if (wait == null)
				return true;
			if (wait is WaitForSeconds)
				return Time.time >= c.resumeAt - Slack;
			if (wait is WaitForEndOfFrame || wait is Coroutine)
				return false;
			if (wait is WWW)
				return ((WWW)wait).isDone;
			if (wait is AsyncOperation)
				return ((AsyncOperation)wait).isDone;
			return true;
		}

		// Invoke timers, on game time.

		internal static void AddTimer(MonoBehaviour owner, string methodName, float time, float repeat)
		{
			MethodInfo method = FindMethod(owner.GetType(), methodName, Type.EmptyTypes);
			if (method == null)
			{
				Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			invokes.Add(new Timer { owner = owner, method = method, due = Time.time + time, repeat = repeat });
		}

		static void RunInvokes()
		{
			foreach (Timer t in invokes.ToArray())
			{
				if (!invokes.Contains(t) || Time.time < t.due - Slack)
					continue;
				if (t.repeat > 0f)
					t.due += t.repeat;
				else
					invokes.Remove(t);
				Call(t.method, t.owner, null);
			}
		}

		// Contacts

		static GameObject Named(string name)
		{
			GameObject g = GameObject.Find(name);
			if (g == null)
				throw new ArgumentException("no active object named \"" + name + "\"");
			return g;
		}

		// The object's collider that is on, its own first, then its children's (of a bat with one
		// collider per shot, the one switched on); a plain one attached now when it has none; null
		// when all of them are off.
		static Collider ColliderOf(GameObject g)
		{
			if (g.GetComponentInChildren<Collider>() == null)
				return g.AddComponent<Collider>();
			return LiveCollider(g);
		}

		static Collider LiveCollider(GameObject g)
		{
			foreach (Component c in g.components)
			{
				Collider collider = c as Collider;
				if (collider != null && collider.enabled)
					return collider;
			}
			foreach (Transform child in g.transform.children)
			{
				Collider found = child.gameObject.activeState ? LiveCollider(child.gameObject) : null;
				if (found != null)
					return found;
			}
			return null;
		}

		static void Tell(GameObject g, string message, object argument)
		{
			foreach (Component c in g.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken && !mb.destroyed && g.activeState)
					Send(mb, message, argument);
			}
		}

		// Calls every handler of an engine event; an exception is logged.
		internal static void Raise(Delegate handlers, params object[] args)
		{
			if (handlers == null)
				return;
			foreach (Delegate handler in handlers.GetInvocationList())
			{
				try
				{
					handler.DynamicInvoke(args);
				}
				catch (TargetInvocationException e)
				{
					Debug.LogError(e.InnerException);
				}
			}
		}
	}
}
