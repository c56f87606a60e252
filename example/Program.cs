// The start: builds the scene (Android build; "ios" for the iOS build), then plays commands typed
// one a line until the input ends or the game quits.
using System;
using UnityEngine;

Scene.Build(args.Length > 0 && args[0] == "ios");
string line;
while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
{
	string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 0) continue;
	switch (w[0])
	{
		case "wait":
			Scene.Play(w.Length > 1 ? Scene.Number(w[1]) : 1);
			break;
		case "tap":
			if (w.Length > 2) Scene.Tap(Scene.Number(w[1]), Scene.Number(w[2]));
			else if (w.Length < 2 || !Scene.Tap(w[1])) Console.WriteLine("nothing to tap: " + line);
			break;
		case "down":
		case "move":
			Input.PointerDown(Scene.Number(w[1]), Scene.Number(w[2]));
			Scene.Play(Scene.FrameTime);
			break;
		case "up":
			Input.PointerUp();
			Scene.Play(Scene.FrameTime);
			break;
		case "key":
			Input.PressKey(KeyCode.Escape);
			Scene.Play(Scene.FrameTime);
			break;
		case "pause":
			Engine.Pause(true);
			break;
		case "resume":
			Engine.Pause(false);
			break;
		case "look":
			Console.WriteLine(Scene.Look());
			break;
		default:
			Console.WriteLine("commands: wait [S], tap X Y, tap NAME, down X Y, move X Y, up, key escape, pause, resume, look");
			break;
	}
}
