using System;
using UnityEngine;

[Serializable]
public class FadeOut : MonoBehaviour
{
	public void Update()
	{
		float num = this.renderer.material.color.a - Time.deltaTime * 1.7f;
		Color color = this.renderer.material.color;
		float num2 = color.a = num;
		color.a = num2;
		this.renderer.material.color = color;
		if (!(this.renderer.material.color.a > 0f))
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}
