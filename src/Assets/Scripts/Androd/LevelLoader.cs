/*
 * Loads scenes behind the same fade used by the start menu: Load fades and loads scene "2", Load1
 * fades and loads "1", and LoadSnow loads "3" with no fade.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LevelLoader : MonoBehaviour
{
	public GameObject fadeCube;

	private bool nowFade = false;

	public void Update()
	{
		if (nowFade)
		{
			Color color = fadeCube.renderer.material.color;
			color.a += Time.deltaTime * 3f;
			fadeCube.renderer.material.color = color;
		}
	}

	public void Load()
	{
		nowFade = true;
		StartCoroutine(Load2());
	}

	public void Load1()
	{
		nowFade = true;
		StartCoroutine(Load3());
	}

	public void LoadSnow()
	{
		StartCoroutine(LoadSnow1());
	}

	public IEnumerator Load2()
	{
		AsyncOperation async = Application.LoadLevelAsync("2");
		yield return async;
	}

	public IEnumerator Load3()
	{
		AsyncOperation async = Application.LoadLevelAsync("1");
		yield return async;
	}

	public IEnumerator LoadSnow1()
	{
		// Scene "3" opens only when the best score stored by CameraFollow is above 2000; otherwise
		// the coroutine ends and nothing happens.
		int score = PlayerPrefs.GetInt("Player Score");
		if (score > 2000)
		{
			AsyncOperation async = Application.LoadLevelAsync("3");
			yield return async;
		}
	}
}
