// The host: does the Unity player's part. It loads scene "Main", then reads commands, one a line,
// from standard input: click PATH, wait SECONDS, look [PATH], quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// The phone's frame rate, at which the timer bar lasts 20 seconds.
	/// </summary>
	public const int framesPerSecond = 30;

	public static void Main ()
	{
		Start();
		string line;
		// Reading stops at the end of input or once Run returns false, whether from a quit command
		// or from Application.Quit.
		while ((line = Console.ReadLine()) != null && Run(line)) {}
	}

	public static void Start ()
	{
		Scenes.Register();
		// Each PlayerLoop.Frame adds deltaTime to the loop's clock, so one frame is 1/30 s and
		// every wait, Invoke delay and tween time is counted in such frames.
		Time.deltaTime = 1f / framesPerSecond;
		Screen.width = 960;
		Screen.height = 640;
		// Cleared here because Start can run again in the same process, as each test does, after
		// an earlier game quit.
		PlayerLoop.quit = false;
		PlayerLoop.Load("Main");
		// One frame after the load runs the new scene's Start methods, so the scene is set up
		// before the first command.
		PlayerLoop.Frame();
	}

	/// <summary>
	/// Runs one command; false once the game has ended.
	/// </summary>
	public static bool Run (string line)
	{
		// At most two parts: the command word and the rest, so "click Level3/Click2" gives click
		// and Level3/Click2. A blank line gives no words and falls to the empty case.
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words[1].Trim() : null;
		// The path is looked up before the command is known; wait and unknown commands ignore the
		// result.
		GameObject go = argument == null ? null : Find(argument);
		switch (words.Length == 0 ? "" : words[0])
		{
		case "":
			break;
		case "click":
			UIButton button = go == null ? null : go.GetComponent<UIButton>();
			// A button on an inactive object, or under an inactive parent, counts as absent. A
			// disabled button still reaches Click, which ignores it.
			if (button == null || !go.activeInHierarchy) Console.WriteLine("no button " + argument);
			else button.Click();
			// A frame follows every click, found or not, so Invokes, tweens and any requested
			// scene load move on.
			PlayerLoop.Frame();
			break;
		case "wait":
			float seconds;
			// On a bad or missing number, TryParse leaves seconds at 0, so the message is printed
			// and no frame runs.
			if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Console.WriteLine("wait takes seconds");
			// Seconds round to whole frames: wait 0.1 runs 3 and wait 13.9 runs 417.
			for (int i = (int)Math.Round(seconds * framesPerSecond); i > 0 && !PlayerLoop.quit; i--) PlayerLoop.Frame();
			break;
		case "look":
			// Without a path, each active object prints one line in creation order. With a path,
			// the object and its descendants print as a tree, inactive ones included, indented two
			// spaces a level.
			if (argument == null) foreach (GameObject o in PlayerLoop.objects.Where(o => o.activeInHierarchy)) Console.WriteLine(Describe(o));
			else if (go == null) Console.WriteLine("nothing at " + argument);
			else Look(go.transform, "");
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine("commands: click PATH, wait SECONDS, look [PATH], quit");
			break;
		}
		return !PlayerLoop.quit;
	}

	/// <summary>
	/// The first object whose name and parents' names match the path, e.g. "Level3/Click2".
	/// </summary>
	public static GameObject Find (string path)
	{
		string[] names = path.Split('/');
		// Names match from the last one upward through the parents, and the path need not reach
		// the root. The first match in creation order wins, so "Click2" alone finds the earliest
		// Click2 of any level.
		return PlayerLoop.objects.FirstOrDefault(o => Matches(o.transform, names, names.Length - 1));
	}

	static bool Matches (Transform transform, string[] names, int i)
	{
		return transform != null && transform.gameObject.name == names[i] && (i == 0 || Matches(transform.parent, names, i - 1));
	}

	static void Look (Transform transform, string indent)
	{
		Console.WriteLine(indent + Describe(transform.gameObject));
		for (int i = 0; i < transform.childCount; i++) Look(transform.GetChild(i), indent + "  ");
	}

	static string Describe (GameObject go)
	{
		string text = go.name + (go.activeInHierarchy ? "" : " (inactive)") + " at " + go.transform.position;
		// Scale and rotation print only when they differ from the default; a changed z scale alone
		// prints nothing.
		if (go.transform.localScale.x != 1 || go.transform.localScale.y != 1) text += " scale " + go.transform.localScale;
		if (go.transform.eulerAngles.x != 0 || go.transform.eulerAngles.y != 0 || go.transform.eulerAngles.z != 0) text += " rotation " + go.transform.eulerAngles;
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null) text += " sprite " + sprite.spriteName + " " + sprite.color;
		UILabel label = go.GetComponent<UILabel>();
		if (label != null) text += " label \"" + label.text + "\"";
		UISlider slider = go.GetComponent<UISlider>();
		if (slider != null) text += " slider " + slider.value.ToString("0.###", CultureInfo.InvariantCulture);
		UIButton button = go.GetComponent<UIButton>();
		if (button != null) text += button.enabled ? " button on" : " button off " + button.disabledColor;
		AudioSource audio = go.GetComponent<AudioSource>();
		if (audio != null) text += audio.enabled ? " audio on" : " audio off";
		Camera camera = go.GetComponent<Camera>();
		if (camera != null) text += " camera " + camera.rect + " size " + camera.orthographicSize.ToString("0.###", CultureInfo.InvariantCulture);
		return text;
	}
}
