/*
 * Shows or hides a coin by switching the alpha of its first child's material between 0 and 1. A
 * "boy" or "girl" collider touching a visible coin hides it, plays that collider's MovePig sound
 * and adds money through the main camera's CameraFollow. A "show" collider makes a hidden coin
 * visible again.
 */
using UnityEngine;

/////////////////////////
//Items---Coin
////////////////////////
[System.Serializable]
public class Coin : MonoBehaviour {

	private MovePig movePigScript;
	private CameraFollow cameraFollowScript;
	
	private Transform aFinger;
	
	public void Awake ()
	{
		// Sets z to 0 so the coin shares a depth plane with the characters and can meet them.
		transform.position=new Vector3(transform.position.x,
										transform.position.y,
										0);
										
		// Needs at least one child, whose renderer carries the coin's visible material.
		aFinger=transform.GetChild(0);
	}

	public void Update ()
	{

	}

	public void OnTriggerEnter (Collider other)
	{

		//小女孩接近
		if(other.tag=="boy"||other.tag=="girl")
		{
			//金币可见时隐藏金币
			if(aFinger.renderer.material.color.a!=0)
			{
				aFinger.renderer.material.color=new Color(aFinger.renderer.material.color.r,
														   aFinger.renderer.material.color.g,
												    	   aFinger.renderer.material.color.b,
														   0);
				//执行声音播放方法
				movePigScript=(MovePig)other.GetComponent(typeof(MovePig));
				movePigScript.PlaySound();
				
				//增加金钱
				cameraFollowScript=(CameraFollow)Camera.mainCamera.GetComponent(typeof(CameraFollow));
				cameraFollowScript.AddMoney();
			}
		}
		
		if(other.tag=="show")
		{
			if(aFinger.renderer.material.color.a==0)
			{
				aFinger.renderer.material.color=new Color(aFinger.renderer.material.color.r,
														   aFinger.renderer.material.color.g,
												    	   aFinger.renderer.material.color.b,
														   1);
			}
		}
	}
}
