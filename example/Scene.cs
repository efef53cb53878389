// Plays the Unity engine's part, and no more: builds the scene that the scripts in src/ expect, then
// runs one frame for each line of standard input and prints where the tongues stand.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Scene
{
	public static Kisser leftKisser, rightKisser;
	public static GameManager gameManager;

	static void Main()
	{
		Build();
		string line;
		for(int frame = 1; (line = Console.ReadLine()) != null; frame++)
		{
			Frame(line);
			Console.WriteLine("frame " + frame + ": left tongue " + Format(leftKisser.GetTongue().transform) + " right tongue " + Format(rightKisser.GetTongue().transform) + " fight " + (gameManager.fightOn ? "on" : "off"));
			Console.WriteLine("  left segments: " + Segments(leftKisser));
			Console.WriteLine("  right segments: " + Segments(rightKisser));
		}
	}

	static string Segments(Kisser kisser)
	{
		return string.Join(" ", Array.ConvertAll(kisser.GetTongue().GetSegments(), go => Format(go.transform)));
	}

	static string Format(Transform t)
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", t.position.x, t.position.y);
	}

	public static void Build()
	{
		GameObject.sceneObjects.Clear();
		Input.mousePosition = new Vector3();
		leftKisser = AddKisser(-3, Kisser.Direction.Right);
		rightKisser = AddKisser(3, Kisser.Direction.Left);
		gameManager = new GameObject().AddComponent<GameManager>();
		new GameObject().AddComponent<TouchController>();
		Screen.width = 800;
		Screen.height = 600;
		Time.deltaTime = 1f / 60;
		// Objects made during Start are started too, as they join the list.
		for(int i = 0; i < GameObject.sceneObjects.Count; i++)
		{
			GameObject.sceneObjects[i].SendMessage("Start");
		}
	}

	static Kisser AddKisser(float x, Kisser.Direction direction)
	{
		Kisser kisser = new GameObject().AddComponent<Kisser>();
		kisser.direction = direction;
		kisser.transform.position = new Vector3(x, 0, 0);
		GameObject tongue = new GameObject();
		tongue.transform.parent = kisser.transform;
		tongue.transform.position = new Vector3(direction == Kisser.Direction.Right ? x + 2 : x - 2, 0.5f, 0);
		tongue.AddComponent<Tongue>();
		TongueRendererSimple renderer = tongue.AddComponent<TongueRendererSimple>();
		renderer.template = new GameObject();
		renderer.template.AddComponent<TongueSegment>();
		renderer.tongueBase = kisser.transform;
		renderer.tongueTip = tongue.transform;
		return kisser;
	}

	// One frame: events separated by ';' set this frame's input, then every object is updated.
	// The mouse stays where it was last put; all other input lasts for its own frame only.
	public static void Frame(string line)
	{
		List<Touch> touches = new List<Touch>();
		Input.buttonsDown.Clear();
		Input.buttonsHeld.Clear();
		Input.buttonsUp.Clear();
		Input.keysDown.Clear();
		foreach(string inputEvent in line.Split(';'))
		{
			string[] words = inputEvent.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0)continue;
			if(words[0] == "touch")
			{
				Touch touch = new Touch();
				touch.fingerId = int.Parse(words[1]);
				touch.phase = Enum.Parse<TouchPhase>(words[2]);
				touch.position = new Vector2(Number(words[3]), Number(words[4]));
				touch.deltaPosition = new Vector2(Number(words[5]), Number(words[6]));
				touches.Add(touch);
			}
			else if(words[0] == "mouse")
			{
				Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
				string button = words.Length > 3 ? words[3] : "";
				if(button == "down")Input.buttonsDown.Add(0);
				if(button == "down" || button == "held")Input.buttonsHeld.Add(0);
				if(button == "up")Input.buttonsUp.Add(0);
			}
			else if(words[0] == "space")Input.keysDown.Add("space");
			else throw new FormatException("unknown input: " + inputEvent);
		}
		Input.touches = touches.ToArray();
		foreach(GameObject go in GameObject.sceneObjects.ToArray())
		{
			go.SendMessage("Update");
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}
