// Stand-in for the Unity engine (UnityEngine): time, input, random numbers, saved settings, level loading, and the
// renderer, animation, sound and camera parts, as far as the game's scripts call them, and a sound's play position.
// Nothing is drawn or heard: what would be is kept as state, and set textures are written to Engine.Log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		// The frame loop's fixed step.
		public static float deltaTime { get { return 0.02f; } }
		public static int frameCount { get; internal set; }
		public static float time { get { return frameCount * deltaTime; } }
	}

	// Set by the host: the touches held and the phone's tilt.
	public static class Input
	{
		public static int touchCount;
		public static Vector3 acceleration;
	}

	public static class Random
	{
		static System.Random numbers;

		// Seeded, so that a run repeats.
		internal static void Seed() { numbers = new System.Random(7); }

		// The maximum is excluded.
		public static int Range(int min, int max) { return numbers.Next(min, max); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		// The host keeps them in a file, so that they carry to the next run as on a phone.
		public static void KeepIn(string path)
		{
			file = path;
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
					values[line.Split('\t')[0]] = int.Parse(line.Split('\t')[1]);
		}

		internal static void Clear()
		{
			values.Clear();
			file = null;
		}

		public static int GetInt(string key) { return values.TryGetValue(key, out int value) ? value : 0; }

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// The level is loaded at the end of the frame; the operation is then done.
		public static AsyncOperation LoadLevelAsync(string level)
		{
			Engine.nextLevel = level;
			return Engine.nextLoad = new AsyncOperation();
		}
	}

	public class AsyncOperation
	{
		public bool isDone;
	}

	public static class iPhoneKeyboard
	{
		public static bool autorotateToPortrait = true, autorotateToPortraitUpsideDown = true;
		public static bool autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
	}

	public class Texture : Object
	{
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
		public Texture mainTexture;
		internal Renderer owner;

		// The scripts set only "_MainTex"; each change is written to the log.
		public void SetTexture(string property, Texture texture)
		{
			if (mainTexture == texture) return;
			mainTexture = texture;
			Engine.Log(owner.name + " shows " + (texture ? texture.name : "nothing"));
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material own;

		public Material material { get { return own ?? (own = new Material { owner = this }); } }

		internal override Component Copy(GameObject to)
		{
			var copy = (Renderer) base.Copy(to);
			copy.own = new Material { owner = copy, color = material.color, mainTexture = material.mainTexture };
			return copy;
		}
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationState
	{
		public WrapMode wrapMode;
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string clip]
		{
			// An unknown clip name gives a new state here, unlike Unity, which gives null.
			get { return states.TryGetValue(clip, out AnimationState state) ? state : states[clip] = new AnimationState(); }
		}

		// Nothing is drawn: playing a clip changes nothing that the scripts read.
		public void Play(string clip) { }

		public void CrossFade(string clip) { }

		internal override Component Copy(GameObject to)
		{
			var copy = (Animation) base.Copy(to);
			copy.states = states.ToDictionary(pair => pair.Key, pair => new AnimationState { wrapMode = pair.Value.wrapMode, speed = pair.Value.speed });
			return copy;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying;
		float startedAt;

		// Where the clip is, in seconds: Play starts it again from the beginning.
		public float time { get { return isPlaying ? Time.time - startedAt : 0; } }

		public void Play() { isPlaying = true; startedAt = Time.time; }

		public void Stop() { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		// The active camera tagged "MainCamera".
		public static Camera mainCamera
		{
			get { return Engine.scene.Where(go => go.Live && go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c); }
		}
	}
}
