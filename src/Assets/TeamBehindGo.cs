/*
 * Keeps the pig team together. Each frame it collects every "boy" and "girl" object and sorts them
 * by x. When the rearmost pig trails the frontmost by more than far, it starts a SetSpeed boost on
 * the rear pig. The frontmost pig, while alive, is stored as transformPig. IncreaseSpeed boosts
 * every pig in the latest sorted list and clears ifBehind, which pauses this catch-up until
 * IfBehind sets it again.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TeamBehindGo : MonoBehaviour {
	//摄像头跟踪的物体
	public Transform transformPig;
	
	//判断猪是否跟在后面
	private bool ifBehind = true;
	
	//获取猪的前进速度，用来和跟着的猪的速度相加，让猪加速
	private TeamMovePig move;
	
	//跟在后面的猪
	private GameObject behindPig;
	
	//获取猪数组
	private Array allPigs = new Array();
	
	//设置跟随的级别，距离后面的猪达到一定的缘故就跟着猪
	public int far = 10;
	
	//猪增加的速度
	public int farSpeed = 30;
	
	//猪加速的保持时间
	public float stillTime = 1;
	
	/// <summary>
	/// Gap on x between the frontmost and the rearmost pig, measured after sorting.
	/// </summary>
	private float distanceX;
	
	//跟在前面的猪
	private GameObject frontPig;
	private TeamMovePig movePig;
	private GameObject kPig1;
	private GameObject kPig2;
	private Transform kTransform1;
	private Transform kTransform2;
	private float k1x;
	private float k2x;
	
	public void Update() {
		//当猪拉开一定距离时，后面的猪就跟上去
		GameObject[] boyObject = GameObject.FindGameObjectsWithTag("boy");
		GameObject[] girlObject = GameObject.FindGameObjectsWithTag("girl");
		
		//找到所有猪的数组
		Array pigs = new Array();
		// Boys are added first and girls second; the sort below then sets the final order.
		foreach(GameObject boy in boyObject) {
			pigs.Add(boy);
		}
		foreach(GameObject girl in girlObject) {
			pigs.Add(girl);
		}
		allPigs = pigs;
		
		// Bubble sort in ascending x order, with length-1 passes of adjacent swaps. For x values
		// [5,2,9], the first pass gives [2,5,9]. Index 0 ends up as the rearmost pig and the last
		// index as the frontmost.
		for(int i = 1;i < allPigs.length;i++) {
			for(int j = 0;j < allPigs.length - 1;j++) {
				kPig1 = (GameObject)allPigs[j];
				kTransform1 = (Transform)kPig1.GetComponent(typeof(Transform));
				k1x = kTransform1.position.x;
				
				kPig2 = (GameObject)allPigs[j+1];
				kTransform2 = (Transform)kPig2.GetComponent(typeof(Transform));
				k2x = kTransform2.position.x;
				if(k1x > k2x) {
					GameObject p = (GameObject)allPigs[j];
					allPigs[j] = allPigs[j+1];
					allPigs[j+1] = p;
				}
			}
		}
		
		//防止错误
		if(allPigs.length != 0) {
			//找到最后一只猪
			behindPig = (GameObject)allPigs[0];
			Transform behindTran = (Transform)behindPig.GetComponent(typeof(Transform));
			float behindX = behindTran.position.x;
			
			//找到最前面的猪
			frontPig = (GameObject)allPigs[allPigs.length - 1];
			Transform frontTran = (Transform)frontPig.GetComponent(typeof(Transform));
			float frontX = frontTran.position.x;

			// Component of the frontmost pig, used only to check that it is alive before it is
			// exposed as the followed transform.
			move = (TeamMovePig)frontPig.GetComponent("TeamMovePig");
			
			//获取前后两只猪的距离
			distanceX = frontX - behindX;
			
			//如果后面的猪和前面的猪的距离大于了这个值，而且猪在正常状态下，就让后面的猪加速
			if(distanceX > far && ifBehind == true && behindPig) {
				// A new SetSpeed coroutine starts on every frame the gap stays above far, as long
				// as ifBehind is true and the rear pig is alive.
				movePig = (TeamMovePig)behindPig.GetComponent("TeamMovePig");
				if(!movePig.ifDeath) 
					movePig.StartCoroutine(movePig.SetSpeed(farSpeed,stillTime));
			}
			//如果最前面的猪没死掉就让摄像头跟在此猪后面摄像头角度取决于控制中心
			if(move && !move.ifDeath) 
				transformPig = frontPig.transform;		
		}
	}
	
	//让猪加速，由吃图片脚本控制
	public void IncreaseSpeed(int speed, float stillTime) {
		// Blocks the catch-up boost in Update until IfBehind is called.
		ifBehind = false;
		for(int i = 0;i < allPigs.length;i++) {
			GameObject pig = (GameObject)allPigs[i];
			TeamMovePig movePig = (TeamMovePig)pig.GetComponent("TeamMovePig");
			// Works on the list sorted in the last Update, and skips pigs without TeamMovePig or
			// already dead.
			if(movePig && !movePig.ifDeath) movePig.StartCoroutine(movePig.SetSpeed(speed,stillTime));
		}
	}
	
	//当猪满足了之前的速度是，此猪就跟着猪走，不加速了，并把变量赋成true 
	public void IfBehind() {
		// Re-enables the catch-up boost in Update.
		ifBehind = true;
	}
}
