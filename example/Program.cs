// The host's part that Unity plays: the input, read from standard input, and the screen, printed after each command.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host
{
	public const float frame = 1 / 30f;

	public static void Main()
	{
		Start();
		Console.Write(Show());
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.Write(Run(line));
	}

	public static void Start()
	{
		Scenes.Install();
		Engine.Load(0);
	}

	/// <summary>Runs one command, at least one frame, and returns the screen.</summary>
	public static string Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
		int frames = 1;
		string command = words.FirstOrDefault() + "/" + numbers.Length;
		if (numbers.Any(float.IsNaN))
			command = "";
		if (command == "click/2")
		{
			Input.mousePosition = new Vector3(numbers[0], numbers[1], 0);
			Input.mouseDown = true;
		}
		else if (command == "touch/2")
			Input.touches = new[] { new Touch { position = new Vector2(numbers[0], numbers[1]), phase = TouchPhase.Began } };
		else if (command == "lift/0")
			Input.touches = new Touch[0];
		else if (command == "escape/0")
			Input.keyUp = KeyCode.Escape;
		else if (command == "wait/1")
			frames = Math.Max(1, (int) MathF.Round(numbers[0] / frame));
		else
			return "commands: click X Y, touch X Y, lift, escape, wait S (pixels from the bottom left, seconds)\n";
		// A level that loads shows after its first frame, as in Unity.
		for (int i = 0; i < frames; i++)
			if (Engine.Frame(frame))
				Engine.Frame(frame);
		return Show();
	}

	/// <summary>The level, each shown text, texture and GUI button, and each object that can be clicked, in screen pixels from the bottom left.</summary>
	public static string Show()
	{
		StringBuilder screen = new StringBuilder("level " + Application.loadedLevel + "\n");
		Camera camera = Camera.main;
		foreach (GameObject o in Engine.scene.Where(o => o.activeInHierarchy))
		{
			GUIText text = o.GetComponent<GUIText>();
			GUITexture texture = o.GetComponent<GUITexture>();
			if (text != null && text.enabled)
				screen.AppendLine("text " + text.text);
			if (texture != null && texture.enabled && texture.texture != null)
				screen.AppendLine("texture " + texture.texture.name + " at " + Pixels(texture.pixelInset));
			if (o.GetComponent(typeof(Collider)) != null && o.renderer != null && camera != null)
			{
				Vector3 at = camera.WorldToScreenPoint(o.transform.position);
				screen.AppendLine("object " + o.name + " " + o.renderer.material.mainTexture?.name + " at " + MathF.Round(at.x) + "," + MathF.Round(at.y));
			}
		}
		foreach (var button in GUI.drawn)
			screen.AppendLine("button " + button.texture + " at " + Pixels(button.rect));
		return screen.ToString();
	}

	static string Pixels(Rect r) => r.x + "," + r.y + " " + r.width + "x" + r.height;
}
