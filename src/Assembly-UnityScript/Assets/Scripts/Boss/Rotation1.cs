/*
 * Spins the object about its local x axis at speed degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class Rotation1 : MonoBehaviour
{
	public int speed = 10;

	public void Start()
	{
	}

	public void Update()
	{
		this.transform.Rotate(Time.deltaTime * this.speed, 0f, 0f);
	}
}
