// The start: a console host that does the engine's part. It loads build index 0 (the storyline) and
// passes the typed commands, one a line, to the scenes: tap NAME, wait SECONDS, slide VALUE, aim NAME,
// show, quit. PlayerPrefs are kept in the file named by the first argument (playerprefs.txt).
using System;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		PlayerPrefs.Open (args.Length > 0 ? args [0] : "playerprefs.txt");
		Scenes.Register ();
		Engine.Load (0);
		Engine.Run (2f / 30);
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit")
			if (line.Trim () != "")
				Scenes.Command (line);
	}
}
