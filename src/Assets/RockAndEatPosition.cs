/*
 * Spawns pickups or a rock at this object's position each time its x passes the next threshold,
 * then moves the threshold howLong further on.
 */
using UnityEngine;

[System.Serializable]
public class RockAndEatPosition : MonoBehaviour  {
	public GameObject rockPrefab;
	public int nowRun=200;
	public int howLong=600;
	private Transform rockPositionTransform;
	public GameObject bigFast;
	public GameObject smallFast;
	public GameObject beBig;
	public void Awake(){
		rockPositionTransform=transform;
	}
	public void Update () {
		// Forces depth 0 on every frame so the spawned objects appear in the pig's plane.
		int z=0;
		Vector3 position=rockPositionTransform.position;
		position.z=z;
		rockPositionTransform.position=position;
		if(rockPositionTransform.position.x>nowRun)
		{
			// Random.Range with integers excludes the maximum, so i is 0 to 9. Values 0 to 2 spawn
			// bigFast (30%), 3 to 4 smallFast (20%), 6 to 7 beBig (20%) and 9 a rock (10%), while
			// 5 and 8 spawn nothing.
			int i=Random.Range(0,10);
			switch (i){
				case 0://食物
				case 1:
				case 2:
				Instantiate(bigFast,rockPositionTransform.position,Quaternion.identity);
				break;
				default:
				if(i==3||i==4)
				{
				Instantiate(smallFast,rockPositionTransform.position,Quaternion.identity);
				}
				else if(i==9)
				{
				Instantiate(rockPrefab,rockPositionTransform.position,Quaternion.identity);
				}
				else if(i==6||i==7)
				{
				Instantiate(beBig,rockPositionTransform.position,Quaternion.identity);
				}
				break;
			}
			// With the defaults the thresholds are x 200, 800, 1400 and so on.
			nowRun+=howLong;
		}
	}
}
