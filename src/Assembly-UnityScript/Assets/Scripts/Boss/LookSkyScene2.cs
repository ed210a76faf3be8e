/*
 * Moves the object along its local x axis at speed units per second.
 */
using System;
using UnityEngine;

[Serializable]
public class LookSkyScene2 : MonoBehaviour
{
	public int speed = 1;

	public void Update()
	{
		this.transform.Translate(Time.deltaTime * this.speed, 0f, 0f);
	}
}
