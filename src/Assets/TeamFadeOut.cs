/*
 * Fades the material alpha down by 1.7 per second and destroys the object once alpha reaches 0.
 * From alpha 1 this takes about 0.59 seconds.
 */
using UnityEngine;

[System.Serializable]
public class TeamFadeOut : MonoBehaviour {
	private bool firstFad = true;
	
	public void Update () {
		if(firstFad == true) {
			var fade = renderer.material.color.a - Time.deltaTime*1.7f;

			var originColor = renderer.material.color;

			originColor.a = fade;

			renderer.material.color = originColor;
			if(renderer.material.color.a <= 0) {
				Destroy(this.gameObject);
			}
		}
	}
}
