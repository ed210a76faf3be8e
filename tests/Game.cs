// Test helpers: each test starts from a reset engine, loads a level through the example's builders and runs frames.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	public static List<string> Log = new List<string>();

	public static void Start(string level)
	{
		// The engine is reset before the new log is hooked in, and the levels are registered
		// before the load.
		Engine.Reset();
		Log = new List<string>();
		Engine.Log = Log.Add;
		Levels.Register();
		Engine.Load(level);
	}

	public static void Run(float seconds)
	{
		// The 0.001 margin stops float error in end from adding a frame. For example, 0.1 s runs 5
		// frames of 0.02.
		for (float end = Time.time + seconds - 0.001f; Time.time < end;) Engine.Frame();
	}

	public static GameObject Boy { get { return GameObject.FindWithTag("boy"); } }
	public static GameObject Girl { get { return GameObject.FindWithTag("girl"); } }

	public static void Put(GameObject go, float x, float y)
	{
		go.transform.position = new Vector3(x, y, 0);
	}

	// The puffs of a smoke prefab in the scene; with rightOf, only those right of that x.
	public static int Smoke(string name, float rightOf = float.MinValue)
	{
		return Engine.Objects.Count(go => go.name == name + "(Clone)" && go.transform.position.x > rightOf);
	}

	public static T Find<T>() where T : Component
	{
		// First throws when no object in the scene has a T.
		return Engine.Objects.Select(go => go.GetComponent<T>()).First(c => c);
	}
}
