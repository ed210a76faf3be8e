using System;
using UnityEngine;

[Serializable]
public class LoopMontian : MonoBehaviour
{
	[NonSerialized]
	private Transform cameraTransform = null;

    public GameObject montianTwo = null;

    public GameObject montianThree = null;

    private int oneLongMontian = 1720;

    private int exCameraLong = 880;

    private GameObject nowMoveMontian = null;

    private int j = 0;

	public void Awake()
	{
		this.cameraTransform = base.transform;
	}

	public void Update()
	{
		if (!(this.cameraTransform.position.x <= (float) (this.oneLongMontian + this.exCameraLong)))
		{
			this.j++;
			int num = this.j % 2;
			if (num == 1)
			{
				this.nowMoveMontian = this.montianTwo;
				float num2 = this.nowMoveMontian.transform.position.x + 2749.1f;
				Vector3 position = this.nowMoveMontian.transform.position;
				float num3 = position.x = num2;
				position.x = num3;
				this.nowMoveMontian.transform.position = position;
				float num4 = this.nowMoveMontian.transform.position.y - 143.2f;
				Vector3 position2 = this.nowMoveMontian.transform.position;
				float num5 = position2.y = num4;
				position2.y = num5;
				this.nowMoveMontian.transform.position = position2;
			}
			else if (num == 0)
			{
				this.nowMoveMontian = this.montianThree;
				float num6 = this.nowMoveMontian.transform.position.x + 2752.6f;
				Vector3 position3 = this.nowMoveMontian.transform.position;
				float num7 = position3.x = num6;
				position3.x = num7;
				this.nowMoveMontian.transform.position = position3;
				float num8 = this.nowMoveMontian.transform.position.y - 150f;
				Vector3 position4 = this.nowMoveMontian.transform.position;
				float num9 = position4.y = num8;
				position4.y = num9;
				this.nowMoveMontian.transform.position = position4;
			}
			this.oneLongMontian += 1720;
		}
	}
}
