/*
 * Turns off screen autorotation in all four orientations, waits 1.5 seconds after the scene
 * starts, then begins loading scene "1".
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Load1 : MonoBehaviour
{
	public void Update()
	{
	}

	public IEnumerator Start()
	{
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		iPhoneKeyboard.autorotateToLandscapeLeft = false;
		yield return new WaitForSeconds(1.5f);
		AsyncOperation async = Application.LoadLevelAsync("1");
	}
}
