/*
 * Runs the two-pig scene. Awake caches the boy and girl pigs' transforms and scripts, and Start
 * plays the choose sound. Position and death messages arrive as strings and are applied to one of
 * the two pigs. Menu, retry and back buttons hide the UI and load another scene in the background.
 * Of the peer callbacks, only onPeerDisconnect does anything; it stops every pending coroutine,
 * including a scene load.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ControlScripts : MonoBehaviour  {
	public AudioSource chooseAudio;
	public AudioSource beginAudio;
	public GameObject loading;
	public GameObject retry;
	public GameObject menu;
	public Camera GUICamera;//GUICamera相机
	public GameObject wall;
	public GameObject match;
	public GameObject back;
	private int chosePigNum;//选择小猪的个数
	private int remotePigNum;//自己选择小猪的个数
	private bool ifChose =true;//判断是否可以选择
	public int followPigNum;
	public GameObject boy;//Boy小猪
	public GameObject girl;//Girl小猪
	private Transform boyTransform;
	private Transform girlTransform;
	private Itsyou boyItsyou;//跟随线
	private Itsyou girlItsyou;
	private TeamMovePig boyTeamMovePigScript;
	private TeamMovePig girlTeamMovePigScript;
	private RemotePig boyRemotePigScript;
	private RemotePig girlRemotePigScript;//定义引用
	private float yourPigX;//对方小猪的X轴位置
	private float yourPigY;
	private float yourPigZ;
	private float yourPigRotationX;
	private float yourPigRotationY;
	private float yourPigRotationZ;
	private float animationNum;
	private int ifround;
	private float yourPigScaleX;
	private float yourPigScaleY;
	private float yourPigScaleZ;
	private bool ifNext;//判断是否发送小猪的位置
	private string touchData;//小猪的状态
	private int remoteAnimationNum;//对方的状态
	public int touchNum;//小猪的点击次数
	private int touchNum1;
	private int time1 =0;
	private int time2 =1;
	/// <summary>
	/// Looks up each component once, by type or by type name, so the message handlers below can use
	/// the cached references directly.
	/// </summary>
	public void Awake(){
		boyTransform=(Transform)boy.GetComponent(typeof(Transform));
		girlTransform=(Transform)girl.GetComponent(typeof(Transform));//获取boy和girl的Transform组件
		boyItsyou=(Itsyou)boy.GetComponent("Itsyou");
		girlItsyou=(Itsyou)girl.GetComponent("Itsyou");
		boyTeamMovePigScript=(TeamMovePig)boy.GetComponent("TeamMovePig");
		boyRemotePigScript=(RemotePig)boy.GetComponent("RemotePig");
		girlTeamMovePigScript=(TeamMovePig)girl.GetComponent("TeamMovePig");
		girlRemotePigScript=(RemotePig)girl.GetComponent("RemotePig");//获得脚本
	}
	public void Start(){
	chooseAudio.Play();
	}
	public void receivedConnectionRequestFromPeer(string peerId){
	}
	public void peerBecameAvailable(string peerId){
	}
	public void peerBecameUnavailable(string peerId){
	}
	public void onPeerConnected(string peerId){

	}
	/// <summary>
	/// Stopping all coroutines also cancels any Load, Load1 or Load2 coroutine that Back, OnMenu or
	/// OnRetry has started.
	/// </summary>
	public void onPeerDisconnect(string peerId){
		StopAllCoroutines();
	}
	public void onPeerPickerCanceled(){


	}
	public void onPeerConnectedForVoiceChat(string peerId){
	
	}
	public void onPeerDisconnectedFromVoiceChat(string peerId){
	}
	public void sendTouchesToPeer(){

	}
	
	public void ChosePigTegether(string param){
		
	}
	
	/// <summary>
	/// Expects "x,y,z". For example, "1.5,0,-2" places a pig at (1.5, 0, -2). Text with any other
	/// number of comma parts is ignored, and float.Parse throws if a part is not a number.
	/// </summary>
	public void SendPosition(string param){
		string[] dataParts =param.Split(',');
		if(dataParts.Length==3)
		{
			float x=float.Parse(dataParts[0]);
			float y =float.Parse(dataParts[1]);
			float z =float.Parse(dataParts[2]);
			Vector3 position=new Vector3(x,y,z);
			// Picks the pig by the two counters: the boy moves when remotePigNum is greater than
			// chosePigNum, otherwise the girl moves, and that includes the case where the counters
			// are equal.
			if(remotePigNum>chosePigNum)
			{
				boyTransform.position=position;
			}
			else
			{
				girlTransform.position=position;
			}
		}
	}
	public void touchMovedToLocation(string param ){

	}
	
	/// <summary>
	/// "1" destroys the boy and "2" destroys the girl. Any other number does nothing, and int.Parse
	/// throws on text that is not a whole number.
	/// </summary>
	public void SendDearthNum(string param){
		int num =int.Parse(param);
		if(num == 1)
			Destroy(boy);
		if(num ==2)
			Destroy(girl);
	}
	
	public int GetRemotePigAnimatin(){
		return remoteAnimationNum;
	}
	

	public void Back(){
		StartCoroutine(Load());
	}
	public void OnMenu(){
		//回到菜单界面，加载第一级场景
		retry.renderer.enabled=false;
		menu.renderer.enabled=false;
		Destroy(retry);
		Destroy(menu);
		loading.renderer.enabled=true;
		StartCoroutine(Load1());
	}
	/// <summary>
	/// Same steps as OnMenu, but the scene it loads is named "teamwork".
	/// </summary>
	public void OnRetry(){
				//重玩，加载第二级场景
		retry.renderer.enabled=false;
		menu.renderer.enabled=false;
		Destroy(retry);
		Destroy(menu);
		loading.renderer.enabled=true;
		StartCoroutine(Load2());
	}
	/// <summary>
	/// Load and Load1 both load scene "1". Back starts Load and OnMenu starts Load1.
	/// </summary>
	public IEnumerator Load(){
		AsyncOperation async =Application.LoadLevelAsync("1");
		yield return async;
	}
	public IEnumerator Load1(){
		AsyncOperation async =Application.LoadLevelAsync("1");
		yield return async;
	}
	public IEnumerator Load2(){
		AsyncOperation async =Application.LoadLevelAsync("teamwork");
		yield return async;
	}
}
