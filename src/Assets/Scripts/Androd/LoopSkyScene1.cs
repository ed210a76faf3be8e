/*
 * Tiles two sky objects in turn along the path of the camera this sits on. When the camera passes
 * one sky's x, the other sky is moved 6.9 units (7 minus 0.1) to its right.
 */
using System;
using UnityEngine;

[Serializable]
public class LoopSkyScene1 : MonoBehaviour
{
	public GameObject skyOne;
	public GameObject skyTwo;
	private int i;
	private int ii = 1;
	private Transform cameraTransform;
	private Transform skyOneTransform;
	private Transform skyTwoTransform;

	public void Awake()
	{
		cameraTransform = transform;
		skyOneTransform = skyOne.transform;
		skyTwoTransform = skyTwo.transform;
	}

	public void Strart()
	{
	}

	public void Update()
	{
		// ii is recomputed as i % 2 after each move and picks which sky the camera is measured
		// against next.
		if (ii == 1)
		{
			if (cameraTransform.position.x > skyTwo.transform.position.x)
			{
				i++;
				ii = i % 2;
				Vector3 pos = skyOne.transform.position;
				pos.x = skyTwo.transform.position.x + 7 - 0.1f;
				skyOne.transform.position = pos;
			}
		}
		else if (ii == 0)
		{
			if (cameraTransform.position.x > skyOne.transform.position.x)
			{
				i++;
				ii = i % 2;
				Vector3 pos = skyTwo.transform.position;
				pos.x = skyOne.transform.position.x + 7 - 0.1f;
				skyTwo.transform.position = pos;
			}
		}
	}
}
