/*
 * Collects every pig tagged boy or girl and sorts them by x each frame. The frontmost living pig
 * becomes transformPig, which CameraFollow follows. When the rearmost pig trails by more than far
 * units, it gets a temporary speed boost. IncreaseSpeed, called by Eat, boosts every living pig
 * and turns the trailing boost off until IfBehind is called.
 */
using System;
using UnityEngine;

[Serializable]
public class BehindGo : MonoBehaviour
{
	public Transform transformPig;
	private bool ifBehind = true;
	private MovePig move;
	private GameObject behindPig;
	private UnityScript.Lang.Array allPigs = new UnityScript.Lang.Array();
	public int far = 10;
	public int farSpeed = 30;
	public float stillTime = 1f;
	private float distanceX;
	private GameObject frontPig;
	private MovePig movePig;
	private GameObject kPig1;
	private GameObject kPig2;
	private Transform kTransform1;
	private Transform kTransform2;
	private float k1x;
	private float k2x;

	public void Update()
	{
		UnityScript.Lang.Array pigs = new UnityScript.Lang.Array();
		GameObject[] boyPigs = GameObject.FindGameObjectsWithTag("boy");
		GameObject[] girlPigs = GameObject.FindGameObjectsWithTag("girl");
		foreach (GameObject pig in boyPigs)
			pigs.Add(pig);
		foreach (GameObject girlPig in girlPigs)
			pigs.Add(girlPig);
		allPigs = pigs;
		// Bubble sort on x in ascending order, so allPigs[0] is the rearmost pig and the last
		// entry the frontmost; the work grows with the square of the count, for example 81
		// comparisons for 10 pigs.
		for (int j = 1; j < allPigs.length; j++)
		{
			for (int i = 0; i < allPigs.length - 1; i++)
			{
				kPig1 = (GameObject) allPigs[i];
				kTransform1 = kPig1.GetComponent<Transform>();
				k1x = kTransform1.position.x;
				kPig2 = (GameObject) allPigs[i + 1];
				kTransform2 = kPig2.GetComponent<Transform>();
				k2x = kTransform2.position.x;
				if (k1x > k2x)
				{
					GameObject objectTemp = (GameObject) allPigs[i];
					allPigs[i] = allPigs[i + 1];
					allPigs[i + 1] = objectTemp;
				}
			}
		}

		if (allPigs.length != 0)
		{
			behindPig = (GameObject) allPigs[0];
			Transform behind = behindPig.GetComponent<Transform>();
			float behindX = behind.position.x;
			frontPig = (GameObject) allPigs[allPigs.length - 1];
			Transform frontTransform = frontPig.GetComponent<Transform>();
			float frontX = frontTransform.position.x;
			move = (MovePig) frontPig.GetComponent("MovePig");

			distanceX = frontX - behindX;
			// With far at 10, a spread of 12 units starts SetSpeed(50, stillTime) on the rear pig,
			// and this repeats every frame while the gap lasts.
			if (distanceX > far && ifBehind && behindPig)
			{
				movePig = (MovePig) behindPig.GetComponent("MovePig");
				if (movePig.ifDeath == false)
				{
					farSpeed = 50;
					movePig.StartCoroutine(movePig.SetSpeed(farSpeed, stillTime));
				}
			}

			// If the front pig is dead, transformPig keeps pointing at the last living leader.
			if (move && move.ifDeath == false)
			{
				transformPig = frontPig.transform;
			}
		}
	}

	public void IncreaseSpeed(int speed, float stillTime)
	{
		// Uses allPigs as sorted in the last Update, so pigs spawned since then get no boost.
		ifBehind = false;
		for (int i = 0; i < allPigs.length; i++)
		{
			GameObject pig = (GameObject) allPigs[i];
			MovePig movePig = (MovePig) pig.GetComponent("MovePig");
			if (movePig.ifDeath == false)
			{
				movePig.StartCoroutine(movePig.SetSpeed(speed, stillTime));
			}
		}
	}

	public void IfBehind()
	{
		ifBehind = true;
	}
}
