/*
 * An empty component whose Start, Update and GameKit methods do nothing.
 */
using UnityEngine;

[System.Serializable]
public class GameKitGUIManagerJS : MonoBehaviour  {
	public void Start () {
	
	}
	
	public void Update () {
	
	}
	public void GameKit(){
	
	}
}
