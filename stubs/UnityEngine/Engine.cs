// Stand-in for the Unity engine's player loop, with the host surface that example/ and the tests
// drive it through: frames on game time, coroutines, pointer and trigger messages, level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static HashSet<(BoxCollider2D, BoxCollider2D)> overlaps = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		internal static double time;
		internal static int frame, exceptions, loadedLevel, pendingLevel = -1;
		internal static GameObject pressed;
		internal static bool pressStarted, releasing;

		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal double wakeAt;
			internal int wakeFrame;
		}

		/// <summary>Calls the method, whatever its visibility; false when the behaviour has none.</summary>
		internal static bool Send(MonoBehaviour behaviour, string method, params object[] args)
		{
			(Type, string, int) key = (behaviour.GetType(), method, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo info))
			{
				for (Type type = key.Item1; info == null && type != null; type = type.BaseType)
					info = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
				methods[key] = info;
			}
			if (info == null) return false;
			try
			{
				if (info.Invoke(behaviour, args) is IEnumerator routine) StartCoroutine(behaviour, routine);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
			return true;
		}

		/// <summary>Written to standard error as Unity's console would, and counted.</summary>
		internal static void Report(Exception e)
		{
			exceptions++;
			Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			try
			{
				// Here anything yielded other than WaitForSeconds waits one frame, a nested
				// coroutine included, whereas Unity waits for a yielded Coroutine to finish.
				if (!routine.body.MoveNext()) routines.Remove(routine);
				else if (routine.body.Current is WaitForSeconds wait) routine.wakeAt = time + wait.seconds;
				else routine.wakeFrame = frame + 1;
			}
			catch (Exception e)
			{
				routines.Remove(routine);
				Report(e);
			}
		}

		internal static IEnumerable<MonoBehaviour> Behaviours(GameObject go)
		{
			return go.components.OfType<MonoBehaviour>().ToList();
		}

		static IEnumerable<MonoBehaviour> LiveBehaviours()
		{
			return objects.ToList().Where(go => go.activeInHierarchy).SelectMany(Behaviours).Where(b => b.enabled && !b.destroyed);
		}

		internal static void Frame()
		{
			frame++;
			time += Time.deltaTime;
			// Mouse messages go to the pressed object's behaviours with no collider or pointer
			// check, whereas Unity sends them only to an object whose collider is under the
			// pointer.
			if (pressed != null && pressed.activeInHierarchy)
			{
				string message = releasing ? "OnMouseUp" : pressStarted ? "OnMouseDrag" : "OnMouseDown";
				foreach (MonoBehaviour b in Behaviours(pressed)) Send(b, message);
				pressStarted = true;
			}
			if (releasing) pressed = null;
			releasing = false;
			Triggers();
			foreach (MonoBehaviour b in LiveBehaviours().Where(b => !b.started).ToList())
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (MonoBehaviour b in LiveBehaviours().Where(b => b.started).ToList())
				if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Send(b, "Update");
			DG.Tweening.Tween.Tick();
			// Coroutines stop here only when their owner or its object is destroyed; Unity also
			// stops them when the object is deactivated.
			foreach (Routine r in routines.ToList())
				if (r.owner.destroyed || r.owner.gameObject.destroyed) routines.Remove(r);
				else if (frame >= r.wakeFrame && time >= r.wakeAt - 1e-6) Step(r);
			EndOfFrame();
		}

		/// <summary>OnTriggerEnter2D on the first frame of an overlap, OnTriggerStay2D on each frame of it.</summary>
		static void Triggers()
		{
			// Any two enabled, overlapping box colliders on different objects get trigger messages
			// here, with no Rigidbody2D or isTrigger check, both of which Unity requires.
			List<BoxCollider2D> colliders = objects.Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components.OfType<BoxCollider2D>()).Where(c => c.enabled).ToList();
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					BoxCollider2D a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
					now.Add((a, b));
					foreach (string message in overlaps.Contains((a, b)) ? new[] { "OnTriggerStay2D" } : new[] { "OnTriggerEnter2D", "OnTriggerStay2D" })
					{
						foreach (MonoBehaviour behaviour in Behaviours(a.gameObject)) Send(behaviour, message, b);
						foreach (MonoBehaviour behaviour in Behaviours(b.gameObject)) Send(behaviour, message, a);
					}
				}
			overlaps = now;
		}

		static void EndOfFrame()
		{
			foreach (Object obj in destroyQueue.ToList())
				if (obj is GameObject go) Remove(go);
				else if (obj is Component c)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			destroyQueue.Clear();
			if (pendingLevel >= 0) Load();
		}

		static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			go.transform.parent?.children.Remove(go.transform);
			objects.Remove(go);
			if (pressed == go) pressed = null;
		}

		/// <summary>Every object but the DontDestroyOnLoad ones goes, and the registered scene is built.</summary>
		internal static void Load()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject go in objects.Where(go => go.transform.parent == null && !go.keepOnLoad).ToList()) Remove(go);
			loadedLevel = level;
			scenes[level]();
			Console.WriteLine("level " + level + " loaded");
		}
	}

	/// <summary>What the host (example/ and the tests) does in Unity's place.</summary>
	public static class Host
	{
		public static void Register(int buildIndex, Action build) { Engine.scenes[buildIndex] = build; }

		public static void LoadLevel(int buildIndex)
		{
			Engine.pendingLevel = buildIndex;
			Engine.Load();
		}

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++) Engine.Frame();
		}

		public static void RunSeconds(float seconds)
		{
			RunFrames((int)Math.Round(seconds / Time.deltaTime));
		}

		/// <summary>The pointer goes down on the object; OnMouseDown is sent on the next frame.</summary>
		public static void Press(GameObject target)
		{
			Engine.pressed = target;
			Engine.pressStarted = false;
			Engine.releasing = false;
		}

		public static void MovePointer(Vector3 screenPoint) { Input.mousePosition = screenPoint; }

		public static void Release() { Engine.releasing = Engine.pressed != null; }

		public static int Exceptions { get { return Engine.exceptions; } }

		/// <summary>The first object of that name, active or not.</summary>
		public static GameObject FindAny(string name)
		{
			return Engine.objects.FirstOrDefault(go => go.name == name);
		}

		public static IReadOnlyList<Component> ComponentsOf(GameObject go) { return go.components; }
	}
}
