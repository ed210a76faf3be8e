/*
 * A pickup. Any trigger entry hides its renderer. If the entering object is tagged boy or girl, it
 * boosts the whole team through TeamBehindGo.IncreaseSpeed and can call BeBig on the collecting
 * pig, then destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class TeamEat : MonoBehaviour {
	private GameObject controlObject;
	
	//碰到图片触发的脚本
	private TeamBehindGo behindGoScript;
	
	//是否要加快速度
	public bool changeSpeed = true;
	public int changeSpeedNum= 50;
	//加速的保持时间
	public int stillTime = 5;
	
	//是否让收集者变大
	public bool changeBig = true;
	//变大的速度
	public float howBigRate = 0.05f;
	//保持时间
	public int changeBigTime = 10;
	//哪只猪动作要相应
	private TeamMovePig move;
	
	
	public void Awake() {
		//初始化物体和脚本
		controlObject = GameObject.FindWithTag("control");
		// Needs an object tagged "control" that has TeamBehindGo, found once in Awake.
		behindGoScript = (TeamBehindGo)controlObject.GetComponent("TeamBehindGo");
	}
	
	public void Update() {}
	
	//当碰撞时发生的事件
	public void OnTriggerEnter(Collider other) {
		//确保图片消失
		renderer.enabled = false;
		//当碰到物体为男猪或女猪时
		if(other.tag == "boy" || other.tag == "girl") {
			//同时协同作战，猪就要加快速度
			if(changeSpeed == true) behindGoScript.IncreaseSpeed(changeSpeedNum,stillTime);
			//当要变大时
			if(changeBig == true) {
				//获取孩子
				move = (TeamMovePig)other.GetComponent("TeamMovePig");
				//孩子放大
				if(move) {
					// Only the pig that touched the pickup grows; the speed boost above applies to
					// every pig.
					move.BeBig(howBigRate,changeBigTime);
				}
			}
			//销毁运行此脚本的物体
			Destroy(this.gameObject);
		}
	}
}
