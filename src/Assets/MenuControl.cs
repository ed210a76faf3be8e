/*
 * Handles the end-of-round buttons. OnMenu and OnRetry hide and destroy the retry and menu
 * objects, show the loading object, and then load scene "1" or scene "2" in the background.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuControl : MonoBehaviour  {
	public GameObject loading;
	public GameObject retry;
	public GameObject menu;
	public void Awake () {
	
	}
	
	public void Start () {
	
	}
	
	public void Update () {
	
	}
	public void OnMenu(){
		//回到菜单界面，加载第一级场景
		retry.renderer.enabled=false;
		menu.renderer.enabled=false;
		Destroy(retry);
		Destroy(menu);
		loading.renderer.enabled=true;
	    StartCoroutine(Load1());
	}
	public void OnRetry(){
		//重玩，加载第二级场景
		retry.renderer.enabled=false;
		menu.renderer.enabled=false;
		Destroy(retry);
		Destroy(menu);
		loading.renderer.enabled=true;
	    StartCoroutine(Load2());
	}
	public IEnumerator Load1(){
		AsyncOperation async =Application.LoadLevelAsync("1");
		yield return async;
		
	}
	public IEnumerator Load2(){
		AsyncOperation async =Application.LoadLevelAsync("2");
		yield return async;
	}
}
