/*
 * Pause-menu buttons. Each button hides both buttons, shows the loading image, and loads a scene
 * asynchronously: "1" for menu and "teamwork" for retry.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TeamMenuControl : MonoBehaviour {
	public GameObject loading;
	public GameObject retry;
	public GameObject menu;
	
	public void Awake() {
	}
	
	public void Start() {
	}
	
	public void Update() {
	}
	
	//暂停时点击menu
	public void OnMenu() {
		retry.renderer.enabled = false;
		menu.renderer.enabled = false;
			
		loading.renderer.enabled = true; 
		// The buttons are hidden before loading starts, so a second tap cannot start a second
		// load.
		StartCoroutine(Load1());
	}
	
	//暂停时点击重玩
	public void OnRetry() {
		retry.renderer.enabled = false;
		menu.renderer.enabled = false;
			
		loading.renderer.enabled = true;
		StartCoroutine(Load2());
	}
	
	//加载场景1
	public IEnumerator Load1() {
		// Yielding on the async operation keeps the coroutine waiting until the scene load
		// finishes.
		var async = Application.LoadLevelAsync("1");
    	yield return async;	
	}
	
	//加载场景2
	public IEnumerator Load2() {
		var async = Application.LoadLevelAsync("teamwork");
    	yield return async;
	}
}
