// Plays the game from typed commands, one a line: tap NAME, touch PHASE X Y, key escape,
// wait SECONDS. After each it prints the names of the root objects in the scene, with the text
// that a screen shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Game.Load();
string line;
while (!Application.quitCalled && (line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	switch (words[0])
	{
		case "tap":
			Game.Tap(string.Join(" ", words.Skip(1)));
			break;
		case "touch":
			Game.Touch(Enum.Parse<TouchPhase>(words[1], true), float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture));
			break;
		case "key":
			Input.keys = new[] { Enum.Parse<KeyCode>(words[1], true) };
			Engine.Frame(Game.FrameTime);
			break;
		case "wait":
			Game.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			continue;
	}
	Console.WriteLine("screen: " + string.Join(", ", Engine.Roots().Select(o => o.GetComponent<GUIText>() is GUIText shown ? o.name + " \"" + shown.text + "\"" : o.name)));
}
