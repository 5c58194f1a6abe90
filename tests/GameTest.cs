// Each test plays a fresh scene: the game's static fields back at their first values, an English system, PlayerPrefs
// in a folder of its own, and the stand-in score server on a free port of 127.0.0.1, reached through http_proxy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	static readonly Dictionary<FieldInfo, object> firstValues = typeof(GamePlay).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly && !f.FieldType.ContainsGenericParameters && !f.DeclaringType.ContainsGenericParameters)
		.ToDictionary(f => f, f => f.GetValue(null));
	protected static readonly ScoreServer server = StartServer();

	static ScoreServer StartServer()
	{
		var s = ScoreServer.Start(0);
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + s.Port);
		return s;
	}

	protected GameTest()
	{
		CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("en-US"); // not the machine's language
		Host.Reset();
		SPFacebook.Reset();
		Advertisement.isInitialized = false;
		Advertisement.shown = 0;
		LocalNotification.sent.Clear();
		AndroidJavaObject.calls.Clear();
		lock (server.scores) server.scores.Clear();
		foreach (var f in firstValues)
			f.Key.SetValue(null, f.Value is IList ? Activator.CreateInstance(f.Value.GetType()) : f.Value);
		Host.dataPath = Directory.CreateTempSubdirectory("game-test").FullName;
	}

	// Builds and loads the scene as the example does; PlayerPrefs set before it are what the game starts with.
	protected void Launch()
	{
		Scene.Build();
		Host.LoadScene();
		Host.Frame();
	}

	// Plays the example's input lines.
	protected static void Play(params string[] lines)
	{
		foreach (string line in lines) Program.Do(line);
	}

	protected static string Text(string path)
	{
		return Scene.Find(path).GetComponent<TextMesh>().text;
	}
}
