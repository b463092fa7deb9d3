// The start: it does the host's part, which Unity does for the game: the scene, the frames, the keyboard,
// and a text view in place of the screen.
using System;
using System.Globalization;
using UnityEngine;

public class Program {
	// The scene as Unity loads it: "Game Manager" holding GameManager, and its child "Main Camera" holding CameraMovement;
	// then the first frame.
	public static GameManager Load() {
		GameObject manager = new GameObject();
		manager.name = "Game Manager";
		GameManager game = (GameManager)manager.AddComponent("GameManager");
		GameObject camera = new GameObject();
		camera.name = "Main Camera";
		camera.AddComponent("CameraMovement");
		camera.transform.parent = manager.transform;
		Host.Frame(1 / 60f);
		return game;
	}

	// Frames of 1/60 s for that long.
	public static void Wait(float seconds) {
		for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
			Host.Frame(1 / 60f);
	}

	public static void Main() {
		Load();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(' ', 2);
			string argument = words.Length > 1 ? words[1].Trim() : "";
			if (words[0] == "down")
				Host.Press(argument);
			else if (words[0] == "up")
				Host.Release(argument);
			else if (words[0] == "wait")
				Wait(float.Parse(argument, CultureInfo.InvariantCulture));
			else if (words[0] == "show")
				Show(argument);
			else if (words[0] != "")
				Console.WriteLine("commands: down KEY, up KEY, wait SECONDS, show NAME");
		}
	}

	// A line for each active object of that name: its path, position, z angle, scale and, where it has a renderer, its colour.
	static void Show(string name) {
		foreach (GameObject gameObject in Host.objects) {
			if (gameObject.name != name || !gameObject.activeInHierarchy)
				continue;
			string path = gameObject.name;
			for (Transform parent = gameObject.transform.parent; parent != null; parent = parent.parent)
				path = parent.name + "/" + path;
			Transform transform = gameObject.transform;
			string shown = path + " pos=" + Format(transform.position) + " rot=" + transform.eulerAngles.z.ToString("F1", CultureInfo.InvariantCulture) + " scale=" + Format(transform.lossyScale);
			if (gameObject.renderer != null) {
				Color color = gameObject.renderer.material.color;
				shown += " color=" + Format(new Vector3(color.r, color.g, color.b));
			}
			Console.WriteLine(shown);
		}
	}

	static string Format(Vector3 v) {
		return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", v.x, v.y, v.z);
	}
}
