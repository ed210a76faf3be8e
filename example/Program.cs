// The start: plays the Unity player's part. It loads a level, runs frames of game time, feeds the events given on the
// command line (taps, tilts, and button or GameKit calls) and prints what the screen would show.
//
//   dotnet run --project example -- [--level NAME] [--seconds N] [EVENT...]
//   EVENT: T:tap | T:tilt:x,y,z | T:Method | T:Method:arg   (T in seconds of game time)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string level = "0";
		float seconds = 60;
		var events = new List<string[]>();
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--level") level = args[++i];
			else if (args[i] == "--seconds") seconds = float.Parse(args[++i], CultureInfo.InvariantCulture);
			else events.Add(args[i].Split(':', 3));
		}
		Engine.Reset();
		Engine.Log = text => Console.WriteLine("[{0:0.00} s] {1}", Time.time, text);
		PlayerPrefs.KeepIn("PlayerPrefs.txt");
		Levels.Register();
		Engine.Load(level);
		float touchUntil = -1;
		while (Time.time < seconds - 0.001f)
		{
			foreach (string[] e in events.Where(e => float.Parse(e[0], CultureInfo.InvariantCulture) <= Time.time + 0.001f).ToList())
			{
				events.Remove(e);
				Console.WriteLine("[{0:0.00} s] event {1}", Time.time, string.Join(":", e.Skip(1)));
				if (e[1] == "tap") touchUntil = Time.time + 0.1f;
				else if (e[1] == "tilt") Input.acceleration = Vector(e[2]);
				else Call(e[1], e.Length > 2 ? e[2] : null);
			}
			Input.touchCount = Time.time < touchUntil - 0.001f ? 1 : 0;
			Engine.Frame();
			if (Time.frameCount % 50 == 0) Status();
		}
		return 0;
	}

	static Vector3 Vector(string text)
	{
		float[] parts = text.Split(',').Select(part => float.Parse(part, CultureInfo.InvariantCulture)).ToArray();
		return new Vector3(parts[0], parts[1], parts[2]);
	}

	// Calls the public method on the first active component that has it, as an EZ GUI button or the GameKit plug-in does.
	public static void Call(string method, string argument)
	{
		foreach (Component component in Engine.Components)
		{
			MethodInfo found = component.GetType().GetMethod(method, argument == null ? Type.EmptyTypes : new[] { typeof(string) });
			if (found == null) continue;
			found.Invoke(component, argument == null ? null : new object[] { argument });
			return;
		}
		Console.WriteLine("no active component has " + method);
	}

	// Once a second: the time, the level, every text on screen, each pig and the main camera.
	static void Status()
	{
		var line = new List<string> { string.Format("[{0:0.00} s] level \"{1}\"", Time.time, Application.loadedLevelName) };
		List<GameObject> objects = Engine.Objects.ToList();
		foreach (GameObject go in objects)
			if (go.GetComponent<SpriteText>() is SpriteText text) line.Add(go.name + " " + text.Text);
		foreach (GameObject pig in objects.Where(go => go.tag == "boy" || go.tag == "girl"))
			line.Add(pig.tag + " " + pig.transform.position + " size " + pig.transform.localScale.x.ToString("0.00"));
		if (Camera.mainCamera) line.Add("camera " + Camera.mainCamera.transform.position);
		Console.WriteLine(string.Join(" | ", line));
	}
}
