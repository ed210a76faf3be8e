/*
 * Runs the chase camera and the team score. FixedUpdate samples the accelerometer, and Update
 * clamps its y reading and picks the boy or the girl as target from ControlScripts.followPigNum.
 * While the game runs, the score comes from the camera's x position. After TeamDate reports game
 * over, Update slows the surviving pig, sets the dialogue and result textures, and starts the
 * Waiting coroutine that opens the end panels. Update also writes the text displays and stores a
 * new best score under "Team Score". LateUpdate places the camera behind and above the target,
 * offset by the device tilt.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TeamCameraFollow : MonoBehaviour {
	//产生的积分
	public int score;
	//最大积分
	public int maxScore;
	//每一次走过的距离获得的积分
	public float scoreRate = 0.1f;
	//游戏界面显示的积分
	public SpriteText scoreShow;
	//显示的最大的积分 
	public SpriteText maxScoreShow;
	//猪死了以后的积分
	public SpriteText lostScoreShow;
	//猪死了以后的最大积分
	public SpriteText lostMaxScoreShow;
	//积分变化速度
	public int lostSpeed = 8;
	//储藏积分变量的物体
	public GameObject control;
	
	/// <summary>
	/// Supplies the gameOver flag that switches Update from scoring to the end sequence.
	/// </summary>
	private TeamDate date;
	private Transform meTransform;
	private string scoreText;
	private string maxScoreTextShow;
	private string lostScoreText;
	private string lostMaxScoreTextShow;
	private bool ifChangePanel = true;
	
	//摄像头跟踪的物体
	private Transform target;
	/// <summary>
	/// Opened by Waiting two seconds after game over.
	/// </summary>
	private ChangePanel controlPanel;
	
	//摄像头和猪的距离
	public float distance = 50;
	//摄像头和猪的高度
	public float height = 3;
	//摄像头高度的缓慢处理
	public int heightDamp = 5;
	//摄像头旋转系数
	public int rotationNum = 50;
	//摄像头高度缓慢变化
	public int heightDamping = 50;
	//摄像头旋转缓慢变化
	public float rotationDamping = 3.0f;
	
	//手机留在竖直方向的角度
	private float gravityX;
	/// <summary>
	/// Public, but FixedUpdate overwrites it with the accelerometer y reading, so an Inspector
	/// value lasts at most until the first physics step.
	/// </summary>
	public float gravityY = 0;
	private float gravityZ;
	
	//摄像头要跟随的两只猪
	public GameObject boy;
	public GameObject girl;
	
	//摄像头跟拍最后一只猪死掉的物体
	public GameObject downOver;
	//女孩的贴图
	public Texture noGirl;
	//男孩的贴图
	public Texture noBoy;
	
	//农场的2d显示的贴图，所有的猪都死，且超过最高纪录
	public GameObject farmCube;
	//超过最高纪录的贴图
	public Texture farmTexTure;
	//猪都死，但没杀过最高记录
	public Texture cubeNoBoy;
	public Texture cubeNoGirl;
	
	//点击屏幕的按钮界面
	public GameObject tap;
	public Texture waitingforme;
	public Texture becarefulnexttime;
	public Texture helpme;
	public Texture ihatehills;
	public GameObject word;
	
	private bool ifword = true;
	
	private ControlScripts ControlScriptNow;
	
	public void Awake() {
		meTransform = transform;
		// control must be assigned in the Inspector before Awake, with TeamDate, ChangePanel and
		// ControlScripts attached.
		date = (TeamDate)control.GetComponent("TeamDate");
		controlPanel = (ChangePanel)control.GetComponent("ChangePanel");
		ControlScriptNow = (ControlScripts)control.GetComponent("ControlScripts");
	}
	
	public void Start() {
		// Turns off auto-rotation to all four screen orientations.
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		iPhoneKeyboard.autorotateToLandscapeLeft = false;
		// PlayerPrefs.GetInt returns 0 when the key was never saved, so on a first run the best
		// score is 0.
		maxScore = PlayerPrefs.GetInt("Team Score");
	}
	
	public void FixedUpdate() {
		//获取向右和向左的角度，旋转游戏角度的
		gravityX = Input.acceleration.x;
		//获取上下的角度，调整视野
		gravityY = Input.acceleration.y;
		gravityZ = Input.acceleration.z;
	}
	
	public void Update() {
		//确定上下的角度变换
		if(gravityY > 0.5f) {
			// Clamping to ±0.5 limits the yaw offset in LateUpdate to 0.5 × rotationNum, which is
			// 25 degrees with the default 50.
			gravityY = 0.5f;
		}
		else if(gravityY < -0.5f) {
			gravityY = -0.5f;
		}
		
		//设置猪的传入值
		if(ControlScriptNow && ControlScriptNow.followPigNum == 1) {
			if(girl) {
				target = girl.transform;
			}
		}
		else if(ControlScriptNow && ControlScriptNow.followPigNum == 0){
			if(boy) {
				target = boy.transform;
			}
		}
		
		//获取积分
		if(!date.gameOver) {
			//随着摄像头向前走，积分会再加
			score = (int)(meTransform.position.x*0.7f);
		}
		//当游戏结束时
		else {
			//去除点击屏幕消失的界面
			Destroy(tap);
			//当男孩还活着时
			if(boy) {
				// Random.Range with int arguments excludes the maximum, so this yields 0 or 1.
				int wordNum = Random.Range(0,2);
				//当此函数调用时
				if(ifword) {
					//如果生成0，就显示对白1
					if(wordNum == 0 && word) {
						word.renderer.material.SetTexture("_MainTex",waitingforme);
						// ifword is cleared so the dialogue texture is chosen only once, not
						// re-rolled every frame.
						ifword = false;
					}
					//否则，生成另一个对白
					else {
						word.renderer.material.SetTexture("_MainTex",becarefulnexttime);
						ifword = false;
					}
				}
				// The boy loses 4 speed per frame, and his jumps are disabled by zeroing
				// jumpSpeed. From 22 the steps run 22, 18, …, 2, -2, then the else branch pins
				// speed at 0.
				TeamMovePig bMove = (TeamMovePig)boy.GetComponent("TeamMovePig");
				//让男孩减速停下，以显示最后一只猪死掉的场景
				if(bMove) {
					if(bMove.speed > 0) {
						 bMove.speed -= 4;
						 bMove.jumpSpeed = 0;
					}
					else {
						bMove.speed = 0;	
					} 
				}
				//赋予对白女孩的贴图
				if(downOver) downOver.renderer.material.SetTexture("_MainTex",noGirl); 
				//如果超过最高纪录，就显示超过最高纪录的2d图
				if(score > maxScore && farmCube) farmCube.renderer.material.SetTexture("_MainTex",farmTexTure);
				else farmCube.renderer.material.SetTexture("_MainTex",cubeNoGirl);
			}
			//当女孩还活着时
			if(girl) {
				// Same single random choice of dialogue, this time with the girl's two lines.
				int wordNum = Random.Range(0,2);
				//现在还不激活或者一开始没调用此函数时
				if(ifword == true && word) {
					//如果是0就调用这个对白
					if(wordNum == 0) {
						word.renderer.material.SetTexture("_MainTex",helpme);
						ifword = false;
					}
					//否则就调用下个对白
					else{
						word.renderer.material.SetTexture("_MainTex",ihatehills);
						ifword = false;
					}
				}
					
				// The girl slows by 4 per frame the same way as the boy and is held at 0 once her
				// speed is no longer positive.
				TeamMovePig gMove = (TeamMovePig)girl.GetComponent("TeamMovePig");
				//让女孩减速停下
				if(gMove.speed > 0) {
					 gMove.speed -= 4;
					 gMove.jumpSpeed = 0;
				}
				else {
					gMove.speed = 0;	
				} 
				//赋予屏幕男孩的贴图
				if(downOver) downOver.renderer.material.SetTexture("_MainTex",noBoy); 
				//如果超过最高纪录，就显示超过最高纪录的图
				if(score > maxScore && farmCube) farmCube.renderer.material.SetTexture("_MainTex",farmTexTure);
				else farmCube.renderer.material.SetTexture("_MainTex",cubeNoBoy);
			}
			// A new Waiting coroutine starts on every frame after game over; the ifChangePanel
			// flag inside it makes the panels open only once.
			StartCoroutine(Waiting());
		}
		
		//积分变化脚本
		//一开始积分为0，并且禁止执行，当达到积分后开始
		if(score != 0 && scoreShow
			&& maxScore != 0 && maxScoreShow) {
			//2d字体显示积分				
			scoreText = score.ToString();
			// The main displays update only when both score and maxScore are nonzero, so on a
			// first run with no saved best they keep their old text.
			scoreShow.Text = scoreText;
			
			//每当积分最高时，就要比积分高，积分情况积分显示方式
			maxScoreTextShow = maxScore.ToString();
			maxScoreShow.Text = maxScoreTextShow;
		}
		//猪死了后显示对应的积分
		lostScoreText = score.ToString();
		// The end-screen displays update every frame, with no condition.
		lostScoreShow.Text = lostScoreText;
		
		lostMaxScoreTextShow = maxScore.ToString();
		lostMaxScoreShow.Text = lostMaxScoreTextShow;
		
		//当超过最大积分时，系统会记录
		if(score > maxScore) {
			// The best score is saved on every frame that score exceeds it. maxScore itself is not
			// changed here, so the comparison keeps using the value loaded in Start.
			PlayerPrefs.SetInt("Team Score",score);
		}
	}
	
	public void LateUpdate () {
		//如果没有物体，就不执行了
		if(!target) {
			// LateUpdate runs after every Update, so the target chosen this frame is used. With no
			// target the camera stays where it is.
			return;
		}
		
		//计算目标角度更改
		float wantedRotationAngle = target.eulerAngles.y + gravityY * rotationNum;
	    float wantedHeight = target.position.y + height + gravityX * heightDamp;
	    
	    //获取摄像头当前的角度
	    float currentRotationAngle = meTransform.eulerAngles.y;
	    float currentHeight = meTransform.position.y;

	    // LerpAngle takes the shortest way around 360 degrees, so a move from 350 to 10 turns
	    // through 0.
	    currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		// heightDamping 50 × deltaTime is about 0.83 at 60 fps. A factor above 1 is clamped by
		// Lerp to a full snap to the wanted height.
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

	    Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

	    // 使摄像头改变
	    meTransform.position = target.position;
	    // The camera is placed distance units behind the target along the damped yaw direction.
	    meTransform.position -= currentRotation * Vector3.forward * distance;
		Vector3 position = meTransform.position;
		// Height is then replaced by the damped value, so only x and z come from the orbit.
		position.y = currentHeight;
		meTransform.position = position;
	    meTransform.LookAt (target);
	}
	
	public IEnumerator Waiting() {
		// Waits two seconds of scaled time after game over before opening the end panels.
		yield return new WaitForSeconds(2);
		if(ifChangePanel && controlPanel) {
			// Both panels are started together, and ifChangePanel blocks any later coroutine from
			// starting them again.
			controlPanel.StartPanel1();
			controlPanel.StartPanel2();
			ifChangePanel = false;
		}
	}
}
