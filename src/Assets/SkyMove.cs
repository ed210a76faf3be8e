/*
 * Slides this sky along its local x at skySpeed units per second until the BornAndDate script on
 * the object named "Control" reports game over.
 */
using UnityEngine;

[System.Serializable]
public class SkyMove : MonoBehaviour  {
	public int skySpeed=-20;
	private Transform skyTransform;
	private BornAndDate deathScript;
	public void Awake () {
		skyTransform=transform;
		deathScript=(BornAndDate)GameObject.Find("Control").GetComponent (typeof(BornAndDate));
	}
	
	public void Update () {
		if(!deathScript.GetGameOver())
		skyTransform.Translate(Time.deltaTime*skySpeed,0,0);
	
	}
}
