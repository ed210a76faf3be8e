/*
 * Start-menu control. Start places sky1 and sky2 7 units apart. OnStart or OnTeamWork hides the
 * start button, starts fading in fadeCube and asynchronously loads the "Example 2 - Scroll View"
 * or "teamwork" scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class StartScript : MonoBehaviour
{
	public GameObject startButton = null;

    public GameObject fadeCube = null;

    private bool nowFade = false;

    public GameObject sky1 = null;

    public GameObject sky2 = null;

	public void Start()
	{
		this.sky1.transform.position = new Vector3(-7f, 1f, 30f);
		this.sky2.transform.position = new Vector3(0f, 1f, 30f);
	}

	public void Update()
	{
		if (this.nowFade)
		{
			Color color = this.fadeCube.renderer.material.color;
			// Alpha grows 3 per second with no cap, so from 0 the cube is opaque after about a
			// third of a second while the scene loads.
			color.a += Time.deltaTime * 3f;
			this.fadeCube.renderer.material.color = color;
		}
	}

	public void OnStart()
	{
		this.startButton.renderer.enabled = false;
		this.nowFade = true;
		this.StartCoroutine(this.Load2());
	}

	public void OnTeamWork()
	{
		this.startButton.renderer.enabled = false;
		this.nowFade = true;
		this.StartCoroutine(this.Load3());
	}

	public IEnumerator Load2()
	{
		AsyncOperation async = Application.LoadLevelAsync("Example 2 - Scroll View");
		yield return async;
	}

	public IEnumerator Load3()
	{
		AsyncOperation async = Application.LoadLevelAsync("teamwork");
		yield return async;
	}

	public void OpenFeintStart()
	{
	}

	public void GameCenterStart()
	{
	}
}
