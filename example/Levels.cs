// The levels that the scripts load by name, built in code from plain objects as the Unity player would load its scenes.
// There is no art: each object holds only what the scripts look up, with a blank texture where one is needed.
using UnityEngine;

public static class Levels
{
	public static void Register()
	{
		Engine.Levels["0"] = Splash;
		Engine.Levels["1"] = Menu;
		Engine.Levels["Example 2 - Scroll View"] = LevelSelect;
	}

	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	// An object that is seen: it has a renderer, at the given alpha.
	static GameObject Visible(string name, float x = 0, float y = 0, float z = 0, float alpha = 1)
	{
		GameObject go = Make(name, x, y, z);
		go.AddComponent<Renderer>().material.color = new Color(1, 1, 1, alpha);
		return go;
	}

	static Texture Blank(string name)
	{
		return new Texture { name = name };
	}

	static GameObject MainCamera(float x, float y, float z)
	{
		GameObject camera = Make("Main Camera", x, y, z, "MainCamera");
		camera.AddComponent<Camera>();
		return camera;
	}

	// Level "0": the splash.
	static void Splash()
	{
		Make("Load1").AddComponent<Load1>();
		var gameCenter = Make("GameCenter").AddComponent<GameCenter>();
		gameCenter.GCEventListener = Engine.Prefab(Make("GameCenterEventListener"));
		gameCenter.GCManager = Engine.Prefab(Make("GameCenterManager"));
	}

	// Level "1": the menu.
	static void Menu()
	{
		GameObject sky1 = Visible("sky1"), sky2 = Visible("sky2");
		var start = Make("StartScript").AddComponent<StartScript>();
		start.startButton = Visible("start button");
		start.fadeCube = Visible("fade cube", alpha: 0);
		start.sky1 = sky1;
		start.sky2 = sky2;
		GameObject camera = MainCamera(-3, 1, -10);
		var loop = camera.AddComponent<LoopSkyScene1>();
		loop.skyOne = sky1;
		loop.skyTwo = sky2;
		camera.AddComponent<LookSkyScene2>();
		Visible("round").AddComponent<StartRound>();
		Visible("rotation").AddComponent<Rotation1>();
		GameObject pig = Visible("pig");
		pig.AddComponent<Animation>();
		pig.AddComponent<Aniantion>();
	}

	// Level "Example 2 - Scroll View": the level select.
	static void LevelSelect()
	{
		Make("LevelLoader").AddComponent<LevelLoader>().fadeCube = Visible("fade cube", alpha: 0);
		Make("back button").AddComponent<BackButtonScript>();
	}
}
