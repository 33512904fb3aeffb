/*
 * Resets the shared engine and game state, loads a scene and runs one frame of it. It then feeds
 * typed command lines and reads counts from the captured console.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts a scene of the example as the program does (PlayerPrefs in memory) and types its commands.
static class Play
{
	public static StringWriter log;

	public static void Start (int scene, params object[] prefs)
	{
		PlayerPrefs.Open (null);
		// Prefs come as key, value pairs, and each value must be an int.
		for (int i = 0; i < prefs.Length; i += 2)
			PlayerPrefs.SetInt ((string)prefs [i], (int)prefs [i + 1]);
		// Tests run one at a time and share these statics, so each start resets them.
		Time.timeScale = 1;
		Engine.quit = false;
		mainMenu.isMuted = false;
		ConsoliAds.Instance.hasFill = true;
		log = new StringWriter ();
		Console.SetOut (log);
		Scenes.Register ();
		Engine.AddScene (9, "Empty", () => { });
		Engine.Load (scene);
		Engine.Step (1f / 30);
	}

	// The Gameplay scene at that level, started with OK.
	public static GameplayManager Mission (int level, params object[] prefs)
	{
		// SelectedLevel is set after the caller's prefs, so it wins over one they pass.
		Start (4, prefs.Concat (new object[] { "SelectedLevel", level }).ToArray ());
		Type ("tap OK");
		return Get<GameplayManager> ();
	}

	public static void Type (params string[] lines)
	{
		foreach (string line in lines)
			Scenes.Command (line);
	}

	public static GameObject Find (string name)
	{
		return Engine.objects.FirstOrDefault (g => g.name == name);
	}

	public static T Get<T> () where T : Component
	{
		return UnityEngine.Object.FindObjectOfType<T> ();
	}

	public static int Count (string text)
	{
		// Counts lines containing the text, not its occurrences.
		return log.ToString ().Split ('\n').Count (l => l.Contains (text));
	}
}
