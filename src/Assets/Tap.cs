/*
 * Shows a flashing tap hint only on the first launch, using the "ff" PlayerPrefs key as the
 * marker. Later launches deactivate it in Awake.
 */
using UnityEngine;
using System;

[Serializable]
public class Tap : MonoBehaviour  {
	public Texture tap1;
	public Texture tap2;
	public float timexia=0.5f;
	private int num=1;
	private float nextTime;
	public void Awake(){
		if(!PlayerPrefs.HasKey("ff"))//第一次没有此玩家
		{
			PlayerPrefs.SetInt("ff",1);//设置此玩家不是第一次
		}
		else if(PlayerPrefs.GetInt("ff")==1)//将tap隐藏
		{
			gameObject.active=false;
		}
	}
	public void Update () {
		if(Time.time>nextTime){
		// num starts at 1, so tap2 shows first, and the texture alternates every timexia seconds.
		int remainder =num%2;//取余数
		if(remainder==0)
		{
			renderer.material.SetTexture("_MainTex",tap1);//切换纹理
		}
		else
		{
			renderer.material.SetTexture("_MainTex",tap2);
		}
		num++;
		nextTime=Time.time+timexia;
		}
		if(transform.position.x>100){
		Destroy(gameObject);//当变为tap2超出小猪运动的周期后销毁
		}
	}

}
