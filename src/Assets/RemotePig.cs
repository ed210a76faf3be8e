/*
 * Drives one pig with a CharacterController. Each frame it moves the pig forward at a constant x
 * speed and applies gravity. It jumps when the control object's touchNum is nonzero. It pins the
 * pig to a fixed z, tilts it to match the ground or the jump, and plays the animation code
 * returned by ControlScripts.GetRemotePigAnimatin. Awake caches the controller and transform, and
 * Start finds the object tagged "control", both before Update reads them. Hitting a collider
 * tagged "death" or "rock" spawns death smoke and destroys the pig.
 */
using UnityEngine;

[System.Serializable]
public class RemotePig : MonoBehaviour {
	//播放动作
	private int myAnimation;
	
	//跳起来的速度
	public int jumpSpeed = 20;
	
	//控制游戏的物体
	public GameObject control;
	
	//控制脚本，会加载GetRemotePigAnimatin()函数，可以获取动作
	private ControlScripts myControlScript;
	
	//产生一片落地烟的时间间隔
	private float smokeTime = 0.5f;
	//落地烟
	public GameObject underSmokePrefab;
	
	//攻击动画的时间
	private int animationNum;
	
	//产生烟的一个中间变量，让它们不会连续产生很多个烟
	private float nowSmokeTime;
	
	//当前角度
	private Vector3 moveDirection = Vector3.zero;
	
	//左右移动速度
	public int speed = 20;
	
	//重力
	public int gravity = 20;
	
	//跳起去时猪旋转的速度
	private int jumpRotationSpeed = 40;
	
	//落到地面时猪旋转的速度
	private int onGroundRotation = 10;
	
	//猪移动的速度，和跑步动画的速度一样
	private int runSpeed = 3;
	
	//猪死后产生的烟
	public GameObject deathSmoke;
	
	//判断当前猪是否是跳起的状态
	private bool isJump = true;
	
	//判断猪是否死掉
	public bool ifDeath;
	
	//猪的z轴坐标，为了把猪放在一个轴上排成一排
	public float zposition;
	
	/// <summary>
	/// Cached in Awake; Update relies on its isGrounded flag and its Move call, so the object must
	/// carry a CharacterController.
	/// </summary>
	private CharacterController controller;
	private Transform myTransform;
	
	//射线碰撞到的信息
	private RaycastHit hitDown;
	
	//射线碰撞到的物体的法线方向
	private Vector3 groundAngle;
	private Vector3 normalAngle;
	
	//客户端猪旋转的角度
	private float targetAngle;
	
	//猪是否脱落一个平台了
	private bool notFall = true;
	/// <summary>
	/// Rebuilt on every grounded GroundRotate call as a z rotation of plus or minus the ground
	/// slope.
	/// </summary>
	private Quaternion targetRotationUp;
	private Quaternion targetRotationDown;
	
	//判断圈圈动画是否播放完
	private bool ifRound;
	
	/// <summary>
	/// Start runs after Awake and needs an object tagged "control" that has ControlScripts, because
	/// Update calls into it every frame.
	/// </summary>
	public void Start () {
		//设置动画是反复循环的
		animation.wrapMode = WrapMode.Loop;
		// Each clip named here must exist on the Animation component; the indexer is looked up by
		// clip name.
		animation["run"].wrapMode = WrapMode.Loop;
		animation["quan"].wrapMode = WrapMode.Loop;
		animation["bala"].wrapMode = WrapMode.Loop;
		animation["deng"].wrapMode = WrapMode.Loop;
		animation["zhuan"].wrapMode = WrapMode.Loop;
		
		//设置动画的速度
		animation["run"].speed = runSpeed;
		
		//获取挂载的物体
		control = GameObject.FindWithTag("control");
		myControlScript = (ControlScripts)control.GetComponent("ControlScripts");
	}
	
	public void Awake()
	{
		// Looked up in Awake so it is ready before any Start or Update on this or other objects
		// uses it.
		controller = (CharacterController) GetComponent(typeof(CharacterController));
		myTransform = transform;
	}
	
	public void Update() {
		//当猪跳起后，如果运动到顶部了就旋转，运动到底部时也会旋转，这样使旋转更流畅
	
		//当小猪落地时
		if(controller.isGrounded) {
			//让猪的角度满足地面的角度
			GroundRotate();
			// Landing resets both axes: x becomes the constant run speed and y starts from 0, so
			// gravity does not build up while the pig stays grounded.
			moveDirection = new Vector3(speed,0,0);
			
			//产生落地烟
			if(Time.time > nowSmokeTime) {
				// Smoke is throttled to one puff per smokeTime while grounded; at 0.5 seconds that
				// is at most two puffs per second of running.
				Instantiate(underSmokePrefab, myTransform.position, Quaternion.identity);
				nowSmokeTime = Time.time+smokeTime;
			}
			
			//如果触发了跳起的按钮
			if(myControlScript.touchNum != 0) {
				//让猪跳
				moveDirection.y = jumpSpeed;
				// The upward velocity is set before gravity is subtracted this same frame. With
				// jumpSpeed 20 and gravity 20, the rise lasts about one second before y turns
				// negative.
				isJump = true;
			}
		}
		//gravity是一个变量，重力
		moveDirection.y -= gravity * Time.deltaTime;
		// Velocity is in units per second, so it is scaled by the frame time. At 60 fps each frame
		// subtracts about 0.33 from y and moves x by about 0.33.
		controller.Move(moveDirection * Time.deltaTime);
		
		//让猪锁定在一个轴上，到时在Inspector上设置猪的位置就好了
		Vector3 position = myTransform.position;
		// The z value is overwritten after Move, so any sideways drift from collisions is thrown
		// away and every pig stays on its own lane.
		position.z = zposition;
		myTransform.position = position;
		
		//限制猪的最大角度
		if(myTransform.rotation.z>45) {
			Quaternion rotation = myTransform.rotation;
			rotation.z = 45;
			myTransform.rotation = rotation;
		}

		// Code 1 plays run, 2 cross-fades to the spin clip and also spins the body, and 3
		// cross-fades to "deng". Any other value leaves the current clip playing.
		myAnimation = myControlScript.GetRemotePigAnimatin();
		
		//把动画挂载上
		if(myAnimation == 1) 
			animation.Play("run");
		else if(myAnimation == 2) {
			animation.CrossFade("zhuan");
			// The body turns 250 degrees per second around z while code 2 is active.
			myTransform.Rotate (0,0,250*Time.deltaTime);
		}
		else if(myAnimation == 3) 
			animation.CrossFade("deng");
			
		//当猪跳起时
		if(isJump) {
			//获取猪的角度
			float jumpAngle = myTransform.rotation.z;
			//如果猪是跳起的状态，并且没有到最高点，那么就让猪旋转
			if(moveDirection.y > 0 && !controller.isGrounded && jumpAngle < 50) {
				// While rising in the air the pig tips nose-up at jumpRotationSpeed, 40 degrees
				// per second.
				myTransform.Rotate (0,0,jumpRotationSpeed*Time.deltaTime);
			}
			//如果猪落下来了并且没到最低点，就让猪旋转
			if(moveDirection.y < 0 && !controller.isGrounded && jumpAngle > -20) {
				// While falling in the air it tips back the other way at the same rate.
				myTransform.Rotate (0,0,-jumpRotationSpeed*Time.deltaTime);
			}
		}
	}
	
	//碰到物体时
	public void OnControllerColliderHit (ControllerColliderHit hit) {
		//当碰到死亡的物体时
		if(hit.collider.CompareTag ("death")) {
			//产生死亡的烟
			Instantiate (deathSmoke,myTransform.position,Quaternion.identity);
			//猪死了
			ifDeath = true;
			//销毁猪
			Destroy(this.gameObject);
		}
		//碰到障碍物时
		if(hit.collider.CompareTag ("rock")) {
			//产生死亡的烟
			Instantiate (deathSmoke,myTransform.position,Quaternion.identity);
			//猪死了
			ifDeath = true;
			//销毁猪
			Destroy(this.gameObject);
		}
	}
	
	//让猪的角度满足地面角度
	public void GroundRotate() {
		//猪竖直向下发射一条射线
		if(Physics.Raycast(myTransform.position,-Vector3.up, out hitDown, 50)) {
			//获取射线碰撞到的物体的法线方向
			normalAngle = hitDown.normal;
			//获取地面和猪的目标角度
			targetAngle = Vector3.Angle(Vector3.up, normalAngle);
			//向上旋转的角度
			targetRotationUp = Quaternion.Euler (0,0,targetAngle);
			//向下旋转的角度
			targetRotationDown = Quaternion.Euler (0,0,-targetAngle);
			//当物体法线方向小于零，猪向上旋转，否则猪向下旋转
			if(hitDown.normal.x < 0) {
				//使猪旋转
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation,targetRotationUp,Time.deltaTime*onGroundRotation);
			}
			else {
				// Vector3.Angle gives an unsigned slope of 0 to 180 degrees, so the sign of
				// normal.x picks the tilt direction. Each frame the Slerp covers deltaTime*10 of
				// the remaining gap, about 17% at 60 fps. If the 50-unit downward ray hits
				// nothing, the rotation is left unchanged.
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation,targetRotationDown,Time.deltaTime*onGroundRotation);
			}
		}
	}
}
