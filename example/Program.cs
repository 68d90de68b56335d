// The start: does the engine's part for the game's scripts. It registers the scene builders, loads
// Boot, which loads the named scene (the menu unless named), then runs the loop and reads one
// command a line.
using System;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		Host host = new Host();
		host.Start(args.Length > 0 ? args[0] : Scenes.BOOT);
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (!host.Execute(line)) {
				break;
			}
		}
	}
}
