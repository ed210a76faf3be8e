/*
 * Places the boy at (1,0,0) and the girl at (5,0,0) when the scene starts.
 */
using UnityEngine;

[System.Serializable]
public class StartPosition : MonoBehaviour  {
	public Transform boyPosition;
	public Transform girlPosition;
	public void Start () {
		boyPosition.position=new Vector3(1,0,0);
		girlPosition.position=new Vector3(5,0,0);
	}
	
	public void Update () {
	
	}
}
