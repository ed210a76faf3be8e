// Stand-in for the Unity player's engine loop (the host's side of the UnityEngine stand-in): the scene, the frame loop,
// the messages sent to scripts by name, and level loading through the host's builder for each level.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// The host's builder for each level name.
		public static Dictionary<string, Action> Levels = new Dictionary<string, Action>();
		// Where the stand-ins write what the screen would show (level loads, ads, panels, textures).
		public static Action<string> Log = text => { };

		internal static List<GameObject> scene = new List<GameObject>();
		internal static int version;
		internal static List<GameObject> dying = new List<GameObject>();
		internal static string nextLevel;
		internal static AsyncOperation nextLoad;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// The active objects of the scene, and their components, for the host.
		public static IEnumerable<GameObject> Objects { get { return scene.Where(go => go.Live).ToList(); } }
		public static IEnumerable<Component> Components { get { return Objects.SelectMany(go => go.components).ToList(); } }

		public static void Reset()
		{
			foreach (GameObject go in scene.ToList()) go.Kill();
			scene.Clear();
			dying.Clear();
			nextLevel = null;
			nextLoad = null;
			Log = text => { };
			Time.frameCount = 0;
			Input.touchCount = 0;
			Input.acceleration = Vector3.zero;
			Random.Seed();
			PlayerPrefs.Clear();
			Application.loadedLevelName = null;
			iPhoneKeyboard.autorotateToPortrait = iPhoneKeyboard.autorotateToPortraitUpsideDown = true;
			iPhoneKeyboard.autorotateToLandscapeLeft = iPhoneKeyboard.autorotateToLandscapeRight = true;
			Physics.touching.Clear();
		}

		// Holds an object out of the scene: not found, counted or updated until it is instantiated.
		public static GameObject Prefab(GameObject go)
		{
			go.SetInScene(false);
			return go;
		}

		// Destroys every object not kept by DontDestroyOnLoad, builds the level and wakes its objects.
		public static void Load(string level)
		{
			if (!Levels.TryGetValue(level, out Action build))
			{
				Log("level \"" + level + "\" is not in this build");
				return;
			}
			Log("level \"" + level + "\" loaded");
			foreach (GameObject go in scene.Where(go => go.transform.parent is null && !go.kept).ToList()) go.Kill();
			Application.loadedLevelName = level;
			build();
			foreach (GameObject go in scene.ToList()) Awake(go);
		}

		internal static void Awake(GameObject go)
		{
			foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
				if (!behaviour.awoken && go.inScene)
				{
					behaviour.awoken = true;
					Call(behaviour, "Awake");
				}
			foreach (Transform child in go.transform.children.ToList()) Awake(child.gameObject);
		}

		// One frame: pending Starts, FixedUpdate, the physics step, Update, coroutines, LateUpdate,
		// pending destroys and level loads; then time moves on.
		public static void Frame()
		{
			foreach (MonoBehaviour behaviour in Running())
				if (!behaviour.started)
				{
					behaviour.started = true;
					if (Call(behaviour, "Start") is IEnumerator routine) behaviour.StartCoroutine(routine);
				}
			SendAll("FixedUpdate");
			Physics.Step();
			SendAll("Update");
			foreach (MonoBehaviour behaviour in scene.Where(go => go.Live).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList())
				foreach (Routine routine in behaviour.routines.ToList())
					if (behaviour.gameObject.Live && behaviour.routines.Contains(routine) && routine.Ready && !routine.Step())
						behaviour.routines.Remove(routine);
			SendAll("LateUpdate");
			foreach (GameObject go in dying.ToList()) go.Kill();
			dying.Clear();
			if (nextLevel != null)
			{
				string level = nextLevel;
				AsyncOperation load = nextLoad;
				nextLevel = null;
				Load(level);
				load.isDone = true;
			}
			Time.frameCount++;
		}

		static List<MonoBehaviour> Running()
		{
			return scene.Where(go => go.Live).SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		static void SendAll(string message)
		{
			foreach (MonoBehaviour behaviour in Running())
				if (behaviour.started && behaviour.enabled && behaviour.gameObject.Live) Call(behaviour, message);
		}

		// Sends a message to the enabled scripts of an object, as Unity does for physics events.
		internal static void Send(GameObject go, string message, object argument)
		{
			foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
				if (behaviour.enabled && go.Live) Call(behaviour, message, argument);
		}

		static object Call(MonoBehaviour behaviour, string message, params object[] arguments)
		{
			var key = (behaviour.GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return null;
			try
			{
				return method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : arguments);
			}
			catch (TargetInvocationException e)
			{
				// As in Unity, a script's exception is logged and the frame goes on.
				Log(e.InnerException.GetType().Name + " in " + behaviour.GetType().Name + "." + message + ": " + e.InnerException.Message);
				return null;
			}
		}
	}
}
