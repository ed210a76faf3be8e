/*
 * Keeps two sky segments leapfrogging ahead of the camera this component is attached to, so the
 * background does not run out. The field ii says which segment the camera is about to pass, i
 * counts the swaps, and ii = i % 2 switches between the two checks after each swap. Strart sets up
 * the starting layout relative to the camera.
 */
using UnityEngine;
using System;

[Serializable]
public class LoopSky : MonoBehaviour  {
	public GameObject skyOne;
	public GameObject skyTwo;
	public int oneLongSkyCube=1600;
	private int i;
	private int ii=1;
	private Transform cameraTransform;
	private Transform skyOneTransform;
	private Transform skyTwoTransform;
	
	public void Awake(){
		cameraTransform=transform;
		skyOneTransform=skyOne.transform;
		skyTwoTransform=skyTwo.transform;
	}
	/// <summary>
	/// Puts skyOne 600 ahead of the camera and 405 below it, then puts skyTwo 1600 past skyOne at
	/// the same height.
	/// </summary>
	public void Strart(){
		Vector3 onePosition=skyOneTransform.position;
		onePosition.x=cameraTransform.position.x+600;
		skyOneTransform.position=onePosition;
		onePosition=skyOneTransform.position;
		onePosition.y=cameraTransform.position.y-405;
		skyOneTransform.position=onePosition;
		Vector3 twoPosition=skyTwoTransform.position;
		twoPosition.x=skyOneTransform.position.x+1600;
		skyTwoTransform.position=twoPosition;
		twoPosition=skyTwoTransform.position;
		twoPosition.y=cameraTransform.position.y-405;
		skyTwoTransform.position=twoPosition;
	}
	public void Update () {
		if(ii==1)
		{
			// While ii is 1 the camera is crossing skyTwo, so skyOne is the segment left behind.
			if(cameraTransform.position.x>skyTwo.transform.position.x)//当切换天空的时候
			{
				i++;
				ii=i%2;
				Vector3 position=skyOne.transform.position;
				// Example: skyTwo at x 2200 with oneLongSkyCube 1600 moves skyOne to 3799. The -1
				// makes a segment of that length overlap its neighbour by one unit.
				position.x=skyTwo.transform.position.x+oneLongSkyCube-1;//移动此天空到当前的另一侧
				skyOne.transform.position=position;
			}
		}
		else if(ii==0)
		{
			if(cameraTransform.position.x>skyOne.transform.position.x)//当切换天空的时候
			{
				i++;
				ii=i%2;
				Vector3 position=skyTwo.transform.position;
				position.x=skyOne.transform.position.x+oneLongSkyCube-1;//移动此天空到当前的另一侧
				skyTwo.transform.position=position;
			}
		}
	}
}
