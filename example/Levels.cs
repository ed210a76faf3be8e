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
		Engine.Levels["2"] = Run;
		Engine.Levels["3"] = Run;
		Engine.Levels["teamwork"] = Teamwork;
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

	// A box collider from (x0, y0) to (x1, y1), 20 deep.
	static GameObject Box(string name, string tag, float x0, float y0, float x1, float y1, bool trigger = false)
	{
		GameObject go = Make(name, (x0 + x1) / 2, (y0 + y1) / 2, 0, tag);
		var box = go.AddComponent<Collider>();
		box.size = new Vector3(x1 - x0, y1 - y0, 20);
		box.isTrigger = trigger;
		return go;
	}

	// The ground with its top at y 0, and one chasm past x 2600 (after the mountains have looped): a pig that drops in
	// meets the "fall" wall under the far side and sinks onto the "death" box; a jump clears it.
	static void Ground()
	{
		Box("ground", "Untagged", -200, -1, 2700, 0);
		Box("ground", "Untagged", 2730, -1, 100000, 0);
		Box("fall wall", "fall", 2730, -50, 2830, -1);
		Box("chasm bottom", "death", 2650, -60, 2850, -50);
	}

	// A smoke puff held out of the scene: a renderer and the script that fades it.
	static GameObject Smoke<T>(string name) where T : Component, new()
	{
		GameObject smoke = Visible(name);
		smoke.AddComponent<T>();
		return Engine.Prefab(smoke);
	}

	// A pig standing at x on the ground: a character controller and an animation; its script comes from the caller.
	static GameObject Pig(string tag, float x)
	{
		GameObject pig = Visible(tag, x);
		pig.tag = tag;
		var body = pig.AddComponent<CharacterController>();
		body.center = new Vector3(0, 0.5f, 0);
		pig.AddComponent<Animation>();
		return pig;
	}

	static GameObject RunningPig(string tag, float x, GameObject under, GameObject fast, GameObject death)
	{
		GameObject pig = Pig(tag, x);
		var move = pig.AddComponent<MovePig>();
		move.beBigAudio = pig.AddComponent<AudioSource>();
		move.fastAudio = pig.AddComponent<AudioSource>();
		move.jumpAudio = pig.AddComponent<AudioSource>();
		move.eatSound = pig.AddComponent<AudioSource>();
		move.underSmokePrefab = under;
		move.fastSmokePrefab = fast;
		move.deathSmoke = death;
		return pig;
	}

	static void Panels(GameObject control)
	{
		var panels = control.AddComponent<ChangePanel>();
		panels.uiPanel = Make("game over panel").AddComponent<UIPanelManager>();
		panels.uiPanel2 = Make("button panel").AddComponent<UIPanelManager>();
	}

	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field).SetValue(target, value);
	}

	// What the camera's script shows: the four score texts, the game-over objects and the nine textures.
	static void Screen(Component follow)
	{
		foreach (var (field, name) in new[] { ("scoreShow", "score"), ("maxScoreShow", "best"), ("lostScoreShow", "final score"), ("lostMaxScoreShow", "final best") })
			Set(follow, field, Text(name));
		foreach (var (field, name) in new[] { ("downOver", "down over"), ("farmCube", "farm cube"), ("word", "word") })
			Set(follow, field, Visible(name));
		foreach (string texture in new[] { "noGirl", "noBoy", "farmTexTure", "cubeNoBoy", "cubeNoGirl", "waitingforme", "becarefulnexttime", "helpme", "ihatehills" })
			Set(follow, texture, Blank(texture));
	}

	static SpriteText Text(string name)
	{
		return Make(name).AddComponent<SpriteText>();
	}

	// The skies (1600 apart) and the mountains that the camera's scripts leapfrog.
	static void Scenery(GameObject camera)
	{
		var sky = camera.AddComponent<LoopSky>();
		sky.skyOne = Visible("sky one", 0, -400, 300);
		sky.skyTwo = Visible("sky two", 1600, -400, 300);
		var mountains = camera.AddComponent<LoopMontian>();
		mountains.montianTwo = Visible("mountain two", 900, -100, 200);
		mountains.montianThree = Visible("mountain three", 2600, -100, 200);
	}

	// The drop point, a child of the camera ahead of the pigs at their height, and the item prefabs that it drops.
	static void DropPoint<T>(GameObject camera) where T : Component, new()
	{
		GameObject point = Make("rock position", tag: "rockposition");
		point.transform.parent = camera.transform;
		point.transform.localPosition = new Vector3(80, -5, 50);
		var drop = point.AddComponent<RockAndEatPosition>();
		GameObject rock = Visible("rock");
		rock.tag = "rock";
		rock.AddComponent<RockRun>();
		var body = rock.AddComponent<CharacterController>();
		body.center = new Vector3(0, 1, 0);
		body.size = new Vector3(2, 2, 2);
		drop.rockPrefab = Engine.Prefab(rock);
		drop.bigFast = Item<T>("bigFast");
		drop.smallFast = Item<T>("smallFast");
		drop.beBig = Item<T>("beBig");
	}

	// An item: a renderer, a trigger box and the eating script; only the grow item makes the eater bigger.
	static GameObject Item<T>(string name) where T : Component, new()
	{
		GameObject item = Visible(name);
		var box = item.AddComponent<Collider>();
		box.size = new Vector3(1.5f, 1.5f, 1.5f);
		box.isTrigger = true;
		T eat = item.AddComponent<T>();
		Set(eat, "changeBig", name == "beBig");
		Set(eat, "stillTime", name == "smallFast" ? 3 : 5);
		return Engine.Prefab(item);
	}

	// Levels "2" and "3" (the snow run has the same scripts): the single run.
	static void Run()
	{
		Ground();
		GameObject under = Smoke<FadeOut>("under smoke"), fast = Smoke<FadeOut>("fast smoke"), death = Smoke<FadeOut>("death smoke");
		RunningPig("boy", -0.78f, under, fast, death);
		RunningPig("girl", 4, under, fast, death);

		GameObject control = Make("Control", tag: "control");
		control.AddComponent<BehindGo>();
		var born = control.AddComponent<BornAndDate>();
		born.boyPrefab = Engine.Prefab(RunningPig("boy", 0, under, fast, death));
		born.girlPrefab = Engine.Prefab(RunningPig("girl", 0, under, fast, death));
		born.bornSmoke = Smoke<FadeOut>("born smoke");
		born.boyNum = Text("boys");
		born.girlNum = Text("girls");
		Panels(control);
		var menu = control.AddComponent<MenuControl>();
		menu.loading = Visible("loading");
		menu.loading.renderer.enabled = false;
		menu.retry = Visible("retry");
		menu.menu = Visible("menu");

		GameObject camera = MainCamera(0, 6, -50);
		Screen(camera.AddComponent<CameraFollow>());
		Scenery(camera);
		DropPoint<Eat>(camera);
		GameObject hint = Visible("tap hint");
		hint.transform.parent = camera.transform;
		hint.transform.localPosition = new Vector3(0, 0, 20);
		var tap = hint.AddComponent<Tap>();
		tap.tap1 = Blank("tap1");
		tap.tap2 = Blank("tap2");
		camera.GetComponent<CameraFollow>().tap = hint;

		for (int x = 30; x <= 3000; x += 30)
		{
			GameObject coin = Box("coin", "Untagged", x - 0.5f, 0, x + 0.5f, 1, true);
			coin.GetComponent<Collider>().size = new Vector3(1, 1, 1);
			coin.AddComponent<Coin>();
			Visible("coin face", x, 0.5f).transform.parent = coin.transform;
		}
		Box("show box", "show", -102, -20, -98, 30, true).AddComponent<ShowBox>();
		foreach (int x in new[] { 60, 200, 400 }) Visible("cloud", x, 40, 100).AddComponent<SkyMove>();
	}

	static GameObject TeamPig(string tag, float x, GameObject under, GameObject fast, GameObject death)
	{
		GameObject pig = Pig(tag, x);
		var move = pig.AddComponent<TeamMovePig>();
		move.underSmokePrefab = under;
		move.fastSmokePrefab = fast;
		move.deathSmoke = death;
		pig.AddComponent<Itsyou>();
		return pig;
	}

	// Level "teamwork": the player's pig is the boy; the partner's, the girl, is run by RemotePig from GameKit's messages.
	static void Teamwork()
	{
		Ground();
		GameObject under = Smoke<TeamFadeOut>("under smoke"), fast = Smoke<TeamFadeOut>("fast smoke"), death = Smoke<TeamFadeOut>("death smoke");
		GameObject boy = TeamPig("boy", 1, under, fast, death), girl = TeamPig("girl", 5, under, fast, death);
		girl.GetComponent<TeamMovePig>().enabled = false;
		var remote = girl.AddComponent<RemotePig>();
		remote.underSmokePrefab = under;
		remote.deathSmoke = death;

		GameObject control = Make("Control", tag: "control");
		control.AddComponent<TeamBehindGo>();
		var date = control.AddComponent<TeamDate>();
		date.boyNum = Text("boys");
		date.girlNum = Text("girls");
		Panels(control);
		var scripts = control.AddComponent<ControlScripts>();
		scripts.chooseAudio = control.AddComponent<AudioSource>();
		scripts.beginAudio = control.AddComponent<AudioSource>();
		scripts.loading = Visible("loading");
		scripts.loading.renderer.enabled = false;
		scripts.retry = Visible("retry");
		scripts.menu = Visible("menu");
		scripts.GUICamera = Make("GUI Camera").AddComponent<Camera>();
		scripts.wall = Visible("wall");
		scripts.match = Visible("match");
		scripts.back = Visible("back");
		scripts.boy = boy;
		scripts.girl = girl;
		var menu = control.AddComponent<TeamMenuControl>();
		menu.loading = scripts.loading;
		menu.retry = scripts.retry;
		menu.menu = scripts.menu;
		var start = control.AddComponent<StartPosition>();
		start.boyPosition = boy.transform;
		start.girlPosition = girl.transform;

		GameObject camera = MainCamera(1, 3, -50);
		var follow = camera.AddComponent<TeamCameraFollow>();
		follow.control = control;
		follow.boy = boy;
		follow.girl = girl;
		follow.tap = Visible("tap");
		Screen(follow);
		Scenery(camera);
		DropPoint<TeamEat>(camera);
	}
}
