// A stand-in for the Unity engine: the frame loop and level loading that the host drives, and the
// records of input, drawing, sound and quitting that the engine's devices would handle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static string pendingLevel;
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();

		/// <summary>Axis, button and key values by name, held until set again.</summary>
		public static readonly Dictionary<string, float> input = new Dictionary<string, float>();
		/// <summary>What GUI drew in the last frame.</summary>
		public static readonly List<Drawn> drawn = new List<Drawn>();
		/// <summary>The clips played and the levels loaded, for the host to read and clear.</summary>
		public static readonly List<AudioClip> sounds = new List<AudioClip>();
		public static readonly List<string> loaded = new List<string>();
		public static bool quit;

		public static void RegisterLevel(string name, Action build) => levels[name] = build;
		public static IEnumerable<string> Levels => levels.Keys;

		/// <summary>A GameObject that stays out of the scene, to be copied into it by Instantiate.</summary>
		public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

		/// <summary>The live objects of the scene, prefabs and their children left out.</summary>
		public static IEnumerable<GameObject> Scene => objects.Where(g => !g.destroyed && !Root(g).prefab);

		static GameObject Root(GameObject g)
		{
			Transform t = g.transform;
			while (t.parent != null)
				t = t.parent;
			return t.gameObject;
		}

		/// <summary>Destroys every object of the scene and builds the named level.</summary>
		public static void Load(string name)
		{
			foreach (GameObject g in objects)
				Kill(g);
			objects.Clear();
			doomed.Clear();
			pendingLevel = null;
			Application.loadedLevelName = name;
			loaded.Add(name);
			levels[name]();
		}

		/// <summary>
		/// Start for the behaviours not started yet, Update, then OnGUI, then the destroys and a
		/// level load that the frame asked for. A behaviour made during the frame starts in the next.
		/// </summary>
		public static void Frame()
		{
			List<MonoBehaviour> live = Scene.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (MonoBehaviour b in live)
				Send(b, "Update");
			drawn.Clear();
			foreach (MonoBehaviour b in live)
				Send(b, "OnGUI");
			foreach (Object o in doomed)
			{
				if (o is GameObject g)
					KillTree(g);
				else if (o is Component c)
				{
					c.gameObject.components.Remove(c);
					c.destroyed = true;
				}
			}
			doomed.Clear();
			objects.RemoveAll(g => g.destroyed);
			if (pendingLevel != null)
				Load(pendingLevel);
		}

		static void KillTree(GameObject g)
		{
			foreach (Transform child in g.transform.children.ToArray())
				KillTree(child.gameObject);
			g.transform.parent?.children.Remove(g.transform);
			Kill(g);
		}

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
		}

		/// <summary>Calls a message such as Update or OnCollisionEnter by name, if the script has it.</summary>
		internal static void Send(MonoBehaviour b, string method, object value = null)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
