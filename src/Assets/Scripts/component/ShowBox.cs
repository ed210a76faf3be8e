/*
 * Each frame keeps this object at the main camera's height and 100 units left of it on x, with its
 * own z unchanged.
 */
using UnityEngine;

[System.Serializable]
public class ShowBox : MonoBehaviour {
	
	private GameObject myCamera;
	
	public void Awake ()
	{
		myCamera=GameObject.Find("Main Camera");
	}

	public void Update ()
	{
		float showboxY = myCamera.transform.position.y;
		
		transform.position=new Vector3(transform.position.x,showboxY,transform.position.z);

		float showX=myCamera.transform.position.x - 100;
		
		transform.position=new Vector3(showX,transform.position.y,transform.position.z);
	}
}
