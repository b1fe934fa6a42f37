// The start: runs the game on input from stdin, one line at a time: the buttons and keys held, then the seconds
// that this lasts, e.g. "Fire1 0.8", "2" or "Escape 0".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

Scenes.Register();
Engine.scenes["start"] = Scenes.GameOver;
Engine.Load("start");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	float seconds;
	if (words.Length == 0 || !float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0
			|| words[..^1].Any(w => w != "Fire1" && w != "Escape")) {
		Console.WriteLine("Can't read \"" + line + "\": give the buttons and keys held (Fire1, Escape), then the seconds, e.g. Fire1 0.8");
		continue;
	}
	Engine.held = new HashSet<string>(words[..^1]);
	Engine.Run(seconds);
}
