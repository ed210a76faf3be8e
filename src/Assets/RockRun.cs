/*
 * Rolls a rock leftward at a fixed depth and spins it. It destroys itself once the object tagged
 * "rockposition" is more than 100 units ahead of it in x.
 */
using UnityEngine;

[System.Serializable]
public class RockRun : MonoBehaviour  {
	public int rockSpeed=-20;
	public int rockGravity=400;
	public int rockZposition;
	public int rockRotationSpeed=300;
	private GameObject rockPosition;
	private Transform rockTransform;
	private CharacterController controller;
	private Transform rockPositionTransform;
	public void Awake(){
		controller=(CharacterController)GetComponent(typeof(CharacterController));
		rockTransform=transform;
		rockPosition=GameObject.FindWithTag("rockposition");
	}
	public void Update () {
		Vector3 moveDirection=new Vector3(rockSpeed,0,0);
		// The vertical term is recomputed on every frame, not accumulated. At 60 frames per second
		// it works out to about -6.7 units per second.
		moveDirection.y-=rockGravity*Time.deltaTime;
		controller.Move(moveDirection*Time.deltaTime);
		
		int zposition=rockZposition;
		Vector3 position=rockTransform.position;
		position.z=zposition;
		rockTransform.position=position;
		rockTransform.Rotate(0,0,Time.deltaTime*rockRotationSpeed);
		// The transform is looked up again on every frame, so a missing "rockposition" object
		// fails here and not in Awake.
		rockPositionTransform=(Transform)rockPosition.GetComponent(typeof(Transform));
		if(rockPositionTransform.position.x>rockTransform.position.x+100)//销毁自身
		{
			Destroy(gameObject);
		}
	}
}
