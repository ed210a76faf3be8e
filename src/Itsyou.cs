/*
 * Holds a Transform reference; its Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class Itsyou : MonoBehaviour  {
	public Transform itsyou;
	public void Update(){

	}
}
