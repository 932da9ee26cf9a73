// Plain stand-in for the Unity engine's services: Camera, Screen, AudioClip, AudioSource, Debug,
// Time, PlayerPrefs, Application and the attributes src/ uses. Sounds and log lines are printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1;

		/// <summary>
		/// The first active camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		/// <summary>
		/// Pixels of an orthographic camera: its viewport's centre is the camera's position, and
		/// its height holds twice orthographicSize world units.
		/// </summary>
		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			float width = rect.width * Screen.width, height = rect.height * Screen.height;
			float pixelsPerUnit = height / (2 * orthographicSize);
			Vector3 offset = position - transform.position;
			return new Vector3(rect.x * Screen.width + width / 2 + offset.x * pixelsPerUnit, rect.y * Screen.height + height / 2 + offset.y * pixelsPerUnit, offset.z);
		}
	}

	public static class Screen
	{
		public static int width, height;
	}

	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip)
		{
			if (clip != null) Console.WriteLine("sound " + clip.name);
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float deltaTime;
	}

	/// <summary>
	/// Ints kept in playerprefs.txt in the working directory, one key=value a line, read at first
	/// use and written on each change.
	/// </summary>
	public static class PlayerPrefs
	{
		const string file = "playerprefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs ()
		{
			if (prefs == null)
			{
				prefs = new Dictionary<string, int>();
				if (File.Exists(file))
				{
					foreach (string line in File.ReadAllLines(file))
					{
						string[] pair = line.Split('=');
						int value;
						if (pair.Length == 2 && int.TryParse(pair[1], out value)) prefs[pair[0].Trim()] = value;
					}
				}
			}
			return prefs;
		}

		public static int GetInt (string key, int defaultValue)
		{
			int value;
			return Prefs().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			Prefs()[key] = value;
			Save();
		}

		public static void DeleteAll ()
		{
			Prefs().Clear();
			Save();
		}

		static void Save () { File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Application
	{
		/// <summary>
		/// The scene asked for last in a frame is loaded at the end of that frame.
		/// </summary>
		public static void LoadLevel (string name) { PlayerLoop.pendingScene = name; }

		public static void Quit () { PlayerLoop.quit = true; }
	}

	public class ExecuteInEditMode : Attribute {}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) {}
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type) {}
	}
}
