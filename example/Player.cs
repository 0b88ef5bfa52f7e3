// Plays the engine's part: loads the scene that the scripts look for, turns input lines into mouse
// presses and prints what the screen would show.
using System;
using System.Linq;
using UnityEngine;
public static class Player {
	public static SelectionGUI Load(string url) {
		GameObject.scene.Clear();
		Application.srcValue = Application.absoluteURL = url;
		Screen.width = 1920;
		Screen.height = 1080;
		new GameObject("veltinis");
		new GameObject("SpawnPoint").transform.position = new Vector3(0, 1, -2);
		new GameObject("Source").AddComponent<AudioSource>();
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Info>();
		SelectionGUI gui = camera.AddComponent<SelectionGUI>();
		gui.sounds = new[] { new AudioClip { name = "voice0" }, new AudioClip { name = "voice1" } };
		gui.garsas1 = new AudioClip { name = "shutter" };
		return gui;
	}

	// The mouse goes down at (x, y), is held for the given frames, then goes up for one more frame.
	public static void Press(SelectionGUI gui, float x, float y, int frames) {
		Event.current.mousePosition = new Vector2(x, y);
		Event.current.type = EventType.MouseDown;
		for(int frame = 0; frame < frames; frame++) {
			gui.SendMessage("OnGUI");
		}
		Event.current.type = EventType.MouseUp;
		gui.SendMessage("OnGUI");
	}

	public static string[] Parts() {
		Transform boot = GameObject.Find("veltinis").transform;
		return GameObject.scene.Where(g => g.transform.parent == boot).Select(g => g.name).ToArray();
	}

	static void Main(string[] args) {
		SelectionGUI gui = Load(args[0]);
		PageServer.Start(WebUtils.GetDomain());
		string line;
		while((line = Console.ReadLine()) != null) {
			string[] press = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			Press(gui, float.Parse(press[0]), float.Parse(press[1]), press.Length > 2 ? int.Parse(press[2]) : 1);
			Console.WriteLine($"turn {GameObject.Find("veltinis").transform.eulerAngles.z}; parts: {string.Join(" ", Parts())}; camera {gui.transform.position}"
				+ (Info.baigta ? "; photo sent" : ""));
		}
	}
}
