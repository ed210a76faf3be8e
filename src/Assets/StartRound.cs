/*
 * Spins the object around its Y axis at speed degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class StartRound : MonoBehaviour  {
	public int speed=300;
	
	public void Update () {
		transform.Rotate(0,Time.deltaTime*speed,0);
	}
}
