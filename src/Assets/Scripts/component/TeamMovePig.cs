/*
 * Runs the girl character as an auto-runner. Update moves her forward on a CharacterController,
 * applies gravity, starts a jump on any touch, spawns smoke on timers, and grows or shrinks her.
 * FixedUpdate picks an airborne animation using a random number that Update rolls on each grounded
 * frame. SetSpeed and BeBig change speed and size from outside, and Update later undoes those
 * changes. Collider hits tagged "death", "rock" or "fall" mark her dead.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// TeamMovePig组件
/// 小女孩角色
/// </summary>
[System.Serializable]
public class TeamMovePig : MonoBehaviour
{
	public GameObject underSmokePrefab;			//地上烟雾预设实例
	public GameObject fastSmokePrefab;			//加速烟雾预设实例
	
	private int animationNum;					//动画编号
	/// <summary>
	/// Each timer holds the Time.time before which no new puff may spawn.
	/// </summary>
	private float smokeTime = 0.5f;				//地上烟产生间隔
	private float nowSmokeTime;					//地面烟雾播放时计时器
	
	private float fastSmokeTime = 0.25f;		//加速烟雾产生间隔
	private float fastNowSmokeTime;				//加速烟雾播放时计时器
	
	public int speed=20;						//x轴移动速度
	public int jumpSpeed=20;					//y轴跳跃速度
	public int gravity=20;						//重力
	public int jumpRotationSpeed=40;			//空中翻滚速度
	public int onGroundRotation=10;				//地面跟随旋转速度
	
	public float zposition = 0;					//z轴坐标
	
	public GameObject deathSmoke;				//死亡烟雾预设实例
	
	/// <summary>
	/// SetSpeed sets this after its wait, and the next grounded frame uses it to restore the saved
	/// speed.
	/// </summary>
	private bool isRun;							//是否恢复速度
	private float saveSpeed;					//保存速度
	
	private bool isJump;						//是否处于跳跃状态
	
	private Vector3 moveDirection=Vector3.zero;	//移动方向
	
	/// <summary>
	/// Update sets this to 2 while she is in the air.
	/// </summary>
	public int onGroundNum;						//为1时，角色在地面
	public bool ifDeath=false;					//是否死亡
	public int PigDeathNum;						//死亡次数
	
	private CharacterController controller;		//角色控制器
	private Transform myTransform;				//该角色transform组件
	
	private RaycastHit hitDown;					//射线检测
	private Vector3 groundAngle;				//角度
	private Vector3 normalAngle;				//法线角度
	private float targetAngle;					//目标角度
	private bool notFall=true;
	private Quaternion targetRotationUp;		//正角度
	private Quaternion targetRotationDown;		//负角度
	
	public float runSpeed=3;					//奔跑速度
	
	/// <summary>
	/// Random value from 0 to 4, rolled on each grounded frame. FixedUpdate spins her on 0 or 1,
	/// plays "deng" on 2, and adds nothing on 3 or 4.
	/// </summary>
	private int num;
	/// <summary>
	/// Cleared on every grounded frame and set once the ground is more than 5 units below.
	/// </summary>
	private bool ifRound;
	
	private int tapCount;						//点击次数
	
	private bool beBig;							//是否开始变大
	private bool beSmall;						//是否开始变小
	
	private float bigRate;						//变大系数
	private int bigTime;						//变大时间
	
	
	public void Start ()
	{
		animation.wrapMode = WrapMode.Loop;
		animation["run"].wrapMode = WrapMode.Loop;
		animation["quan"].wrapMode = WrapMode.Loop;
		animation["bala"].wrapMode = WrapMode.Loop;
		animation["deng"].wrapMode = WrapMode.Loop;
		animation["zhuan"].wrapMode = WrapMode.Loop;
		animation["run"].speed = runSpeed; 
	}
	
	//执行Awake函数
	public void Awake ()
	{
		controller=(CharacterController)GetComponent(typeof(CharacterController));//获取角色控制器
		// Keeps the starting speed so it can be restored after SetSpeed changes it.
		saveSpeed=speed;											//保存当前速度
		myTransform=transform;										//获取transform组件
	}
	
	//执行Update函数
	public void Update ()
	{
		//角色处于地面
		if(controller.isGrounded==true)
		{

			onGroundNum=1;

			GroundRotate();											//角色跟随地面旋转
			
			//z轴旋转角度大于150度时，旋转角度设为0
			if(myTransform.rotation.z>150)
			{
				myTransform.rotation=new Quaternion(myTransform.rotation.x,
													myTransform.rotation.y,
													0,
													myTransform.rotation.w);
			}
			
			moveDirection=new Vector3(speed,0,0);					//保持角色移动
			
			//按时间产生烟雾
			if(Time.time>nowSmokeTime)
			{
				Instantiate(underSmokePrefab,myTransform.position,Quaternion.identity);		
				nowSmokeTime=Time.time+smokeTime;
			}
			
			
			//有手指触碰屏幕
			if(Input.touchCount>0)
			{
				moveDirection.y=jumpSpeed;							//改变y轴方向速度
				isJump=true;										//设置跳跃状态
			}

			//落地且恢复
			if(isRun==true&&notFall==true)
			{
				speed=(int)saveSpeed;								//恢复奔跑速度
				
				//背后物体对象
				GameObject backObject=GameObject.FindWithTag("control");
				// Needs a scene object tagged "control" that has a TeamBehindGo component.
				TeamBehindGo behindGo=(TeamBehindGo)backObject.GetComponent("TeamBehindGo");
	
				behindGo.IfBehind();

				isRun=false;
			}
			
			animation.Play("run");
			animationNum=1;
			num=Random.Range(0,5);
			ifRound=false;
			
		}
		//角色在空中
		else
		{
			onGroundNum=2;
		}
		
		//持续添加y轴方向速度
		moveDirection.y-=gravity*Time.deltaTime;
		// For example, speed 20 over a 0.02 s frame moves her 0.4 units on x.
		controller.Move(moveDirection*Time.deltaTime);
		
		//设置角色z坐标
		myTransform.position=new Vector3(myTransform.position.x,
										 myTransform.position.y,
										 zposition);
			
		//z轴旋转角度大于45度时，旋转角度设为45
		if(myTransform.rotation.z>45)
		{
			myTransform.rotation=new Quaternion(myTransform.rotation.x,
												myTransform.rotation.y,
												45,
												myTransform.rotation.w);
		}
		
		//加速烟雾出现
		if(speed>31)
		{
			//按时间产生烟雾
			if(Time.time>fastNowSmokeTime)
			{
				Instantiate(fastSmokePrefab,myTransform.position,Quaternion.identity);		
				fastNowSmokeTime=Time.time+fastSmokeTime;
			}
		}
		
		//角色处于跳跃状态
		if(isJump==true)
		{
			float nowRotate=myTransform.rotation.z;//角度获取

			//下降途中空中翻滚
			if(-20<nowRotate&&nowRotate<50)
			{
				if(moveDirection.y<=0&&controller.isGrounded==false&&nowRotate<50)
				{
					myTransform.Rotate(0,0,jumpRotationSpeed*Time.deltaTime);
				}
				if(moveDirection.y>=0&&controller.isGrounded==false&&nowRotate>-20)
				{
					myTransform.Rotate(0,0,-jumpRotationSpeed*Time.deltaTime);
				}
			}
			//角色落地
			else
			{
				isJump=false;
			}
		}
		
		//改变大小
		if(beBig==true)
		{
			//变大至目标值
			myTransform.localScale=myTransform.localScale+new Vector3(bigRate,bigRate,bigRate);
			if(myTransform.localScale.x>4)
			{
				beBig=false;
				StartCoroutine(Waiting());
			}
		}
		//改变大小
		if(beSmall==true)
		{
			//变小至原来大小
			myTransform.localScale=myTransform.localScale-new Vector3(bigRate,bigRate,bigRate);
			// Shrinking stops just under 1.06, so the final scale is not exactly 1.
			if(myTransform.localScale.x<1.06f)
			{
				beSmall=false;
			}
		}
	}
	
	//物理系统执行函数
	public void FixedUpdate()
	{
		bool hit=true;
		RaycastHit hitToGround;
		if(Physics.Raycast(myTransform.position,-Vector3.up,out hitToGround))
		{
			if(hitToGround.distance>5)
			{
				ifRound=true;
			}
		}
		
		// Cases 0 and 1 do the same thing, which makes spinning twice as likely as "deng".
		if(num==0&&ifRound==hit)
		{
			animation.CrossFade("zhuan");
			animationNum=2;
			myTransform.Rotate(0,0,250*Time.deltaTime);
		}
		if(num==1&&ifRound==hit)
		{
			animation.CrossFade("zhuan");
			animationNum=2;
			myTransform.Rotate(0,0,250*Time.deltaTime);
		}
		if(num==2&&ifRound==hit)
		{
			animationNum=3;
			animation.CrossFade("deng");
		}
	}
	
	//角色地面旋转方法
	public  void GroundRotate()
	{
		//射线检测
        if(Physics.Raycast (myTransform.position, -Vector3.up, out hitDown,50))
        {
			normalAngle=hitDown.normal;
			targetAngle=Vector3.Angle(Vector3.up,normalAngle);
			targetRotationUp=Quaternion.Euler(0,0,targetAngle);
			targetRotationDown=Quaternion.Euler(0,0,-targetAngle);
			
			//改变角色朝向
			if(hitDown.normal.x<0)
			{
				myTransform.rotation=Quaternion.Slerp(myTransform.rotation,
													  targetRotationUp,
													  Time.deltaTime*onGroundRotation);
			}
			else
			{
				myTransform.rotation=Quaternion.Slerp(myTransform.rotation,
													  targetRotationDown,
													  Time.deltaTime*onGroundRotation);
			}
		}
	}
	
	//设置速度
	public IEnumerator SetSpeed(int speed1,float stillTime)
	{
		speed=speed1;
		yield return new WaitForSeconds(stillTime);
		isRun=true;
	}
	
	//角色控制器碰撞事件
	public void OnControllerColliderHit(ControllerColliderHit hit)
	{
		//角色碰到落井，生成烟雾并销毁角色
		if(hit.collider.CompareTag("death"))
		{
			Instantiate(deathSmoke,myTransform.position,Quaternion.identity);		
			ifDeath=true;							//设置角色死亡
			PigDeathNum=1;							//死亡次数为1
			Destroy(gameObject);					//销毁角色物体
		}
		//角色掉落深渊
		if(hit.collider.CompareTag("fall"))
		{
			notFall=false;
			ifDeath=true;							//设置角色死亡
			speed=-2;								//将角色速度设为负数
			moveDirection.y=-30;					//角色y轴方向速度设为负
		}
		//角色碰到石头
		if(hit.collider.CompareTag("rock"))
		{
			Instantiate(deathSmoke,myTransform.position,Quaternion.identity);		
			ifDeath=true;							//设置角色死亡
			PigDeathNum=1;							//死亡次数为1
			Destroy(gameObject);					//销毁角色物体
		}
	}
	
	//角色变大
	//需要参数bigRate---变大系数
	//		  bigTime---变大时间
	public void BeBig(float bigRate1,int bigTime1)
	{
		bigRate=bigRate1;			//变大系数
		bigTime=bigTime1;			//变大时间
		beBig=true;					//设置角色开始变大
	}
	
	//角色等待方法
	public IEnumerator Waiting()
	{
		//等待bigTime秒时间
		yield return new WaitForSeconds(bigTime);
		beSmall=true;				//设置角色变回原来大小
	}
	
	//getter方法获取角色动画编号
	public int  GetAnimation()
	{
		return animationNum;
	}
}
