/*
 * Controls a running pig through a CharacterController. Each Update raises speed as the pig covers
 * distance, pulls it back if it lags far behind the camera, jumps on touch while grounded, and
 * applies gravity. The same Update spawns smoke, tilts the pig during jumps and runs grow and
 * shrink. FixedUpdate picks trick animations while the pig is high in the air. Other scripts call
 * SetSpeed for a timed boost and BeBig to grow the pig, and tagged colliders kill the pig or make
 * it fall. The boost works through saveSpeed and ifSaveSpeed: saveSpeed follows speed except
 * during a boost, and speed is restored from it on the next landing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MovePig : MonoBehaviour  {
	public AudioSource beBigAudio;
	public AudioSource fastAudio;
	public AudioSource jumpAudio;
	public GameObject underSmokePrefab;//小猪奔跑烟的预制体
	public GameObject fastSmokePrefab;//小猪加速奔跑烟的预制体
	private float smokeTime=0.5f;//产生烟的间隔时间
	private float nowSmokeTime;//现在烟的时间
	private float fastSmokeTime=0.25f;//加速时产生烟的间隔时间
	private float fastNowSmokeTime;//加速状态下现在烟的时间
	public int speed=20;
	public int jumpSpeed=20;//跳跃速度
	private int gravity=20;
	private int jumpRotationSpeed=40;//跳跃旋转速度
	private int onGroundRotation=10 ;//地面旋转速度
	private float zposition;//Z轴位置
	public GameObject deathSmoke;//死亡烟的预制体

	
	//控制小猪状态
	private bool isRun;//小猪是否在奔跑
	private float saveSpeed;//保存原始速度值
	private bool isJump;//小猪是否在跳跃
	private Vector3 moveDirection = Vector3.zero;//奔跑方向
	public bool ifDeath;//当小猪死亡时停止动画
	private CharacterController controller;
	private Transform myTransform;
	private RaycastHit hitDown;//底部射线
	private Vector3 groundAngle;//地板的旋转角度
	private Vector3 normalAngle;//地面法线旋转角度
	private float targetAngle;//旋转到的目标角度
	private bool notFall=true;
	private Quaternion targetRotationUp;
	private Quaternion targetRotationDown;
	public float runSpeed=3.5f;

	private int num;
	private bool ifRound;//在空中时为false
	private bool ifDown;
	private bool beBig;//判断是否是变大
	private bool beSmall;//变小
	private float bigRate;//变大的速率
	private int bigTime;
	private int tapCount;//每次碰触的点数
	private int hillLong=100;
	private float timeNow;//记录每次开始移动的时间
	public AudioSource eatSound;
	private bool ifSaveSpeed = true;
	private bool ifAddSpeed =true;
	public void Start () {
		animation.wrapMode=WrapMode.Loop;//动画模式为循环动画
		animation["run"].wrapMode=WrapMode.Loop;
		animation["quan"].wrapMode=WrapMode.Loop;
		animation["bala"].wrapMode=WrapMode.Loop;
		animation["deng"].wrapMode=WrapMode.Loop;
		animation["zhuan"].wrapMode=WrapMode.Loop;
		animation["run"].speed=runSpeed;//设置动画速度
	}
	public void Awake(){
		controller=(CharacterController)GetComponent(typeof(CharacterController));
		// Records the starting speed before the first Update so a boost can be undone.
		saveSpeed=speed;//保存原始的速度
		myTransform=transform;
	}
	public void Update () {
		//记录小猪的历程，不断的提高速度
		if(myTransform.position.x>hillLong)
		{
			// The first increase comes once x passes 100, then at 300, 500 and so on. With the
			// default speed of 20, speed becomes 23 after x 100.
			speed+=3;//每200米增加3的速度值
			hillLong+=200;
		}
		//当小猪离开相机的范围回到原来的位置
		if(Camera.mainCamera.transform.position.x-myTransform.position.x>30)
		{
			// timeNow is pushed 3 seconds ahead on every frame the pig is within 30 units of the
			// camera. The pig is therefore moved to 18 behind the camera, at the camera's height,
			// only after it has lagged for more than 3 seconds in a row.
			if(timeNow<Time.time)
			{
				Vector3 position=myTransform.position;
				position.x=Camera.mainCamera.transform.position.x-18;
				myTransform.position=position;
				position=myTransform.position;
				position.y=Camera.mainCamera.transform.position.y;
				myTransform.position=position;
			}
		}
		else
		{
			timeNow=Time.time+3;
		}
		if(controller.isGrounded)//当小猪在地面上
		{
			GroundRotate();//地面旋转
			if(myTransform.rotation.z>150)
			{
				Quaternion rotation=myTransform.rotation;
				rotation.z=0;
				myTransform.rotation=rotation;
			}
			// Resetting moveDirection on the ground also clears the vertical velocity, so gravity
			// only builds up while the pig is in the air.
			moveDirection=new Vector3(speed,0,0);			
			//烟产生时间的判断
			if(Time.time>nowSmokeTime)
			{
				Instantiate(underSmokePrefab,myTransform.position,Quaternion.identity);//产生小猪下的烟雾
				nowSmokeTime=Time.time+smokeTime;
			}

			// Any touch counts. A held finger makes the pig jump again on each landing.
			int touchCount=Input.touchCount;
			//小猪跳跃
			if(touchCount !=0)
			{
				jumpAudio.volume=0.01f;
				jumpAudio.Play();
				moveDirection.y=jumpSpeed;
				isJump=true;//当跳跃时给跳跃赋值
			}
			//小猪加速时恢复速度
			if(isRun &&notFall)//加速状态下且在平地上
			{
				// A boost ends here: isRun is set when SetSpeed's wait is over, and a "fall" hit
				// clears notFall, which blocks this restore. Resuming ifSaveSpeed lets saveSpeed
				// follow speed again.
				speed=(int)saveSpeed;
				ifSaveSpeed=true;
				// Requires an object tagged "control" that carries a BehindGo component.
				GameObject go =GameObject.FindWithTag("control");
				BehindGo behindGo=(BehindGo)go.GetComponent("BehindGo");
				behindGo.IfBehind();
				isRun=false;//当速度恢复时给isRun赋值
			}
			animation.Play("run");//播放动画
			//随机调用不同的动画
			num=Random.Range(0,5);
			// num picks the next trick (0 to 4), and clearing ifRound stops the tricks until
			// FixedUpdate finds the ground more than 5 units below again.
			ifRound=false;
		}
		// With gravity 20 and jumpSpeed 20, upward velocity reaches zero about one second after
		// takeoff.
		moveDirection.y-=gravity*Time.deltaTime;
		controller.Move(moveDirection*Time.deltaTime);
		Vector3 zPositionVector=myTransform.position;
		// Locks the pig to the zposition depth, which is 0 unless it is set, so movement stays in
		// the x-y plane.
		zPositionVector.z=zposition;
		myTransform.position=zPositionVector;
		if(myTransform.rotation.z >45)//大于45度时不计算
		{
			Quaternion rotation=myTransform.rotation;
			rotation.z=45;
			myTransform.rotation=rotation;
		}
		// Above 50 the pig counts as fast: the fast sound loops and a trail smoke spawns every
		// 0.25 seconds.
		if(speed>50)//当加速时发出相应的声音
		{
			if(!fastAudio.isPlaying) fastAudio.Play();
			//加速后拖尾巴的特效
			if(Time.time>fastNowSmokeTime)
			{
				Instantiate(fastSmokePrefab,myTransform.position,Quaternion.identity);
				fastNowSmokeTime=Time.time+fastSmokeTime;
			}
		}
		else
		{
			fastAudio.Stop();//当加速结束后停止声音
		}

		if(isJump)
		{
			float angle=myTransform.rotation.z;
			// While rising, the pig rotates counterclockwise at 40 per second until rotation.z
			// reaches 50. While falling, it rotates back down to -20.
			if(moveDirection.y>0 &&!controller.isGrounded &&angle <50)
			{
				myTransform.Rotate(0,0,jumpRotationSpeed*Time.deltaTime);//上升逆时针转动
			}
			if(moveDirection.y<0 &&!controller.isGrounded &&angle >-20)
			{
				myTransform.Rotate(0,0,-jumpRotationSpeed*Time.deltaTime);
			}
		}
		//变大的操作
		if(beBig)
		{
			// Growth is per frame, not per second. With bigRate 0.05 from scale 1, it takes about
			// 60 frames to pass 4. Waiting then holds the size for bigTime seconds and sets
			// beSmall.
			myTransform.localScale+=new Vector3(bigRate,bigRate,bigRate);
			if(myTransform.localScale.x>4)
			{
				beBig=false;
				StartCoroutine(Waiting());
			}
		}
		if(beSmall)
		{
			myTransform.localScale-=new Vector3(bigRate,bigRate,bigRate);
			// Shrinks by the same step each frame until the x scale drops under 1.06.
			if(myTransform.localScale.x<1.06f)
			{
				beSmall=false;
			}
		}
		//当加速时保证 相应的状态只调用一次

		if(ifSaveSpeed)
		{

			// Outside a boost, saveSpeed keeps up with the distance-based increases, so ending a
			// boost does not undo them.
			saveSpeed=speed;
		}

	}
	public void FixedUpdate(){
		bool ifUp =true;
		RaycastHit hit;//底部射线
		// The ray has no length limit. Ground more than 5 units below marks the pig as airborne
		// enough for tricks.
		if(Physics.Raycast(myTransform.position,-Vector3.up,out hit))
		{
			if(hit.distance >5)
			{
				ifRound=true;
			}
		}
		// ifUp is always true, so each check only needs ifRound. Values 0 and 1 spin the pig with
		// "zhuan" at 250 per second, 2 plays "deng", and 3 or 4 leave it as it is.
		if(num==0 && ifRound==ifUp)
		{
			animation.CrossFade("zhuan");
			myTransform.Rotate(0,0,250*Time.deltaTime);
		}
		if(num==1 && ifRound ==ifUp)
		{
			animation.CrossFade("zhuan");
			myTransform.Rotate(0,0,250*Time.deltaTime);
		}
		if(num==2 && ifRound ==ifUp)
		{
			animation.CrossFade("deng");
		}
		
	}
	/// <summary>
	/// Tilts the pig toward the slope under it, within 50 units. The target angle is the angle
	/// between world up and the surface normal. A normal pointing toward -x means the ground rises
	/// ahead, so the pig tilts positive; otherwise it tilts negative. Slerp eases toward the target
	/// at deltaTime×10 per frame.
	/// </summary>
	public void GroundRotate(){
		
		//射线检测
		if(Physics.Raycast(myTransform.position,-Vector3.up,out hitDown,50))//如果碰到地板
		{
					 normalAngle=hitDown.normal;
					 targetAngle=Vector3.Angle(Vector3.up,normalAngle);
					 targetRotationUp=Quaternion.Euler(0,0,targetAngle);
					 targetRotationDown=Quaternion.Euler(0,0,-targetAngle);
			if(hitDown.normal.x <0)
			{
				myTransform.rotation=Quaternion.Slerp(myTransform.rotation,targetRotationUp,Time.deltaTime*onGroundRotation);
			}
			else
			{
				myTransform.rotation=Quaternion.Slerp(myTransform.rotation,targetRotationDown,Time.deltaTime*onGroundRotation);
						
			}
		}			
	}
	/// <summary>
	/// Example: at speed 20 the boost makes it 30. ifAddSpeed stops a second call during the wait
	/// from adding another 10. After stillTime seconds, isRun lets the next grounded Update restore
	/// saveSpeed.
	/// </summary>
	public IEnumerator SetSpeed(int speed1,float stillTime){   
		ifSaveSpeed=false;
		if(ifAddSpeed)
		{
			speed+=10;
			ifAddSpeed=false;
		}
		//停止的时间
		yield return new WaitForSeconds (stillTime);
		ifAddSpeed=true;
		isRun=true;
	}
	/// <summary>
	/// "death" and "rock" hits leave death smoke and destroy the pig. A "fall" hit keeps the pig
	/// but pushes it slowly backward and downward, and clearing notFall blocks any boost restore.
	/// </summary>
	public void OnControllerColliderHit(ControllerColliderHit hit){
		if(hit.collider.CompareTag("death"))
		{
			Instantiate(deathSmoke,myTransform.position,Quaternion.identity);
			ifDeath=true;
			Destroy(gameObject);
		}
		if(hit.collider.CompareTag("fall"))
		{
			notFall=false;
			ifDeath=true;
			speed=-2;
			moveDirection.y=-30;
		}
		if(hit.collider.CompareTag("rock"))
		{
			Instantiate(deathSmoke,myTransform.position,Quaternion.identity);
			ifDeath=true;
			Destroy(gameObject);
		}

	}
	/// <summary>
	/// Starts the grow, hold and shrink sequence that Update and Waiting carry out, using bigRate
	/// as the per-frame step and bigTime as the seconds held at full size.
	/// </summary>
	public void BeBig(float bigRate1 ,int bigTime1){
		bigRate=bigRate1;
		bigTime=bigTime1;
		beBig=true;
		beBigAudio.Play();
	}
	public IEnumerator Waiting(){
		yield return new WaitForSeconds (bigTime);
		beSmall=true;
	}
	public int GetNowSpeed(){
		return speed;
	}
	public void PlaySound(){
		eatSound.Play();
	}
	
}
