using System;

// Builds the scene, shows its first frame, then runs one command a line from standard input
// (click, down or up NAME; press or release KEY; wait N) and shows the screen after each.
GameScene scene = new GameScene();
Console.Write(scene.Command("wait 1"));
for (string line = Console.ReadLine(); line != null; line = Console.ReadLine()) {
	if (line.Trim().Length > 0) {
		Console.Write(scene.Command(line));
	}
}
