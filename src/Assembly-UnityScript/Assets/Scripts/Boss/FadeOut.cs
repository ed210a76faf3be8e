/*
 * Lowers the material alpha by 1.7 per second, from 1 to 0 in about 0.6 seconds, then destroys the
 * object.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeOut : MonoBehaviour
{
	public void Update()
	{
		Color color = this.renderer.material.color;
		color.a -= Time.deltaTime * 1.7f;
		this.renderer.material.color = color;
		if (this.renderer.material.color.a <= 0f)
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}
