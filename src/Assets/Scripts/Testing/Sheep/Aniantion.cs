/*
 * Plays the "run" animation clip at runSpeed times its normal speed, 3 by default.
 */
using System;
using UnityEngine;

[Serializable]
public class Aniantion : MonoBehaviour
{
	public int runSpeed = 3;

	public void Start()
	{
		animation["run"].speed = runSpeed;
	}

	public void Update()
	{
	}
}
