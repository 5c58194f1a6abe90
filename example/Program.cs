// The host's part: builds the scene, loads it and plays the player's input lines from standard input.
// Time moves only inside a command; between commands the game stands still.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	const string Help = "commands: click PATH (e.g. Entry/BTN_Play/BTNH_Play) | tap | drag DY | key Escape | wait SECONDS | show";

	public static void Main()
	{
		Scene.Build();
		Host.LoadScene();
		Host.Frame();
		Console.WriteLine(Help);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
			Do(line);
	}

	// Plays one input line, as the player types it.
	public static void Do(string line)
	{
		line = line.Trim();
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
		try
		{
			switch (command)
			{
				case "click":
					Transform target = Scene.Find(arg);
					if (target == null) { Console.WriteLine("no object " + arg); break; }
					Host.Press(target.gameObject); Host.Frame();
					Host.Release(); Host.Frame();
					break;
				case "tap":
					Host.Press(null); Host.Frame();
					Host.Release(); Host.Frame();
					break;
				case "drag":
					Host.Press(null); Host.Frame();
					Host.mouseDeltaY = Number(arg) / 5;
					for (int i = 0; i < 5; i++) Host.Frame();
					Host.mouseDeltaY = 0;
					Host.Release(); Host.Frame();
					break;
				case "key":
					Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg)); Host.Frame();
					break;
				case "wait": Host.Run(Number(arg)); break;
				case "show": Show(); break;
				case "": break;
				default: Console.WriteLine(Help); break;
			}
		}
		catch (ArgumentException) { Console.WriteLine(Help); }
		catch (FormatException) { Console.WriteLine(Help); }
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static void Show()
	{
		Console.WriteLine("gameState: " + GamePlay.gameState + ", menuStatus: " + GamePlay.menuStatus);
		foreach (GameObject root in Scene.roots) Texts(root.transform, root.name);
	}

	// Every active non-empty TextMesh under t, with its path.
	static void Texts(Transform t, string path)
	{
		if (!t.gameObject.activeSelf) return;
		TextMesh text = t.GetComponent<TextMesh>();
		if (text != null && text.text != "") Console.WriteLine(path + ": " + text.text.Replace("\n", "\\n"));
		foreach (Transform child in t) Texts(child, path + "/" + child.name);
	}
}
