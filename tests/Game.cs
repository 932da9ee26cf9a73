using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh through the host, as a new install with the given saved ints, and keeps
/// what it prints.
/// </summary>
public abstract class Game
{
	StringWriter output = new StringWriter();
	int seen;

	protected Game ()
	{
		PlayerPrefs.DeleteAll();
		SceneLevel.currentLevel = 1;
		SceneLevel.passLevel = 0;
		Console.SetOut(output);
	}

	protected string Printed { get { return output.ToString(); } }

	/// <summary>
	/// What was printed since the last call.
	/// </summary>
	protected string Fresh ()
	{
		string fresh = Printed.Substring(seen);
		seen += fresh.Length;
		return fresh;
	}

	protected void Start (int passLevel = 0, int hongbao = 0)
	{
		if (passLevel > 0) PlayerPrefs.SetInt("PassLevel", passLevel);
		if (hongbao > 0) PlayerPrefs.SetInt("Hongbao", hongbao);
		Host.Start();
	}

	/// <summary>
	/// From the main menu through the level select into the level's scene.
	/// </summary>
	protected void Enter (int level, int passLevel)
	{
		Start(passLevel);
		Run("click Start", "wait 0.1", "click Level" + level, "wait 0.1");
	}

	protected static bool Run (params string[] commands)
	{
		bool running = true;
		foreach (string command in commands) running = Host.Run(command);
		return running;
	}

	protected static GameObject Find (string path) { return Host.Find(path); }

	protected static T Get<T> (string path) where T : Component { return Host.Find(path).GetComponent<T>(); }

	protected static float X (string path) { return Host.Find(path).transform.position.x; }
}
