// The start: plays the engine's part. Builds the scene, then reads lines from standard input,
// "NAME METHOD ARG" to send a message into the scene or "frames N", and prints the scene after each.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {

	public static void Main () {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		BuildScene();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Run(line);
			foreach (GameObject o in Engine.scene) {
				string text = o.name + " position " + o.transform.position + " angles " + o.transform.eulerAngles;
				if (o.renderer != null)
					text += " shown " + o.renderer.enabled + " alpha " + o.renderer.material.color.a + " offset " + o.renderer.material.mainTextureOffset.x;
				if (o.GetComponent<TextMesh>() != null)
					text += " text " + o.GetComponent<TextMesh>().text;
				Console.WriteLine(text);
			}
			Console.WriteLine();
		}
	}

	public static void Run (string line) {
		string[] words = line.Split(' ');
		if (words[0] == "frames")
			Engine.Frames(int.Parse(words[1]));
		else if (words.Length == 3)
			GameObject.Find(words[0])?.SendMessage(words[1], words[2]);
	}

	// The scene as the engine would load it, blank objects in place of the art.
	public static void BuildScene () {
		Engine.Reset();
		GameObject camera = Add("Camera", "MainCamera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<Rigidbody>();
		camera.AddComponent<HomeSwitch>();
		for (int i = 1; i <= 3; i++) {
			GameObject cube = Add("Cube" + i, "CubeTag");
			cube.transform.position = new Vector3(2 * i - 4, 0, 0);
			cube.AddComponent<Renderer>();
			cube.AddComponent<Collider>();
			cube.AddComponent<RotateCube>();
		}
		Add("Snow", "snow").AddComponent<Renderer>();
		Add("Background", "Background").AddComponent<Renderer>();
		Add("Rotator").AddComponent<Rotate>().isEnabled = true;
		GameObject fog = Add("Fog");
		fog.AddComponent<Renderer>();
		fog.AddComponent<CreepingFog>();
		GameObject figure = Add("Figure");
		figure.AddComponent<Renderer>();
		figure.AddComponent<SpeechBubbles>();
		GameObject label = Add("Label");
		label.transform.parent = figure.transform;
		label.AddComponent<Renderer>();
		label.AddComponent<TextMesh>();
		label.AddComponent<UseYourWords>();
		GameObject message = Add("Message");
		message.AddComponent<TextMesh>();
		message.AddComponent<testmsg>();
	}

	static GameObject Add (string name, string tag = "Untagged") {
		GameObject o = new GameObject(name);
		o.tag = tag;
		return o;
	}
}
