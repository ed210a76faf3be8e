/*
 * Loads the scene named "1" in the background when Back is called, and also from Update on every
 * frame while ifload is true.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BackButtonScript : MonoBehaviour  {
	private bool ifload;
	public void Start () {
	
	}
	
	public void Update () {
		if(ifload)
		{
			StartCoroutine(Load());
		}
	}
	public void Back(){
		StartCoroutine(Load());
	}
	public IEnumerator Load(){
		AsyncOperation async =Application.LoadLevelAsync("1");
		yield return async;
	}
}
