// The stand-in engine's own player loop (what the Unity player does each frame): Start, Update,
// due Invokes, LateUpdate, then the scene load asked for last in the frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		/// <summary>
		/// The objects of the loaded scene, in creation order.
		/// </summary>
		public static List<GameObject> objects = new List<GameObject>();
		/// <summary>
		/// The host's scene builders by scene name.
		/// </summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static bool quit;
		internal static string pendingScene;
		static double time;
		static List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>>();

		internal static void Invoke (MonoBehaviour behaviour, string methodName, float delay)
		{
			invokes.Add(Tuple.Create(behaviour, methodName, time + delay));
		}

		internal static void CancelInvoke (MonoBehaviour behaviour, string methodName)
		{
			invokes.RemoveAll(i => i.Item1 == behaviour && i.Item2 == methodName);
		}

		public static void Frame ()
		{
			time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Live())
			{
				if (!behaviour.started && Runs(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Live()) if (behaviour.started && Runs(behaviour)) Call(behaviour, "Update");
			// A small margin keeps float frame steps from putting a due call one frame late.
			foreach (var due in invokes.Where(i => i.Item3 <= time + 0.0001).ToList())
			{
				invokes.Remove(due);
				Call(due.Item1, due.Item2);
			}
			foreach (MonoBehaviour behaviour in Live()) if (behaviour.started && Runs(behaviour)) Call(behaviour, "LateUpdate");
			if (pendingScene != null) Load(pendingScene);
		}

		/// <summary>
		/// Replaces every object and pending Invoke with the scene the host builds under this name;
		/// a name it does not build is reported and the old scene stays.
		/// </summary>
		public static void Load (string name)
		{
			pendingScene = null;
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Console.WriteLine("scene " + name + " is not built");
				return;
			}
			objects.Clear();
			invokes.Clear();
			build();
			Console.WriteLine("scene " + name);
		}

		static List<MonoBehaviour> Live ()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		// A behaviour disabled or deactivated earlier in the same phase is passed over.
		static bool Runs (MonoBehaviour behaviour) { return behaviour.enabled && behaviour.gameObject.activeInHierarchy && behaviour.gameObject.components.Contains(behaviour); }

		static void Call (MonoBehaviour behaviour, string methodName)
		{
			MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(behaviour, null);
		}
	}
}
