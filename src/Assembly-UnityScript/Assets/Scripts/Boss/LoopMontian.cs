/*
 * Moves montianTwo and montianThree ahead in turn as the camera this sits on advances along x, so
 * the two keep leapfrogging in front of it.
 */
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
		// The threshold starts at 1720 + 880 = 2600 and rises 1720 with each move, so moves happen
		// at x > 2600, 4320, 6040 and so on. An odd j moves montianTwo and an even j moves
		// montianThree, each by its own fixed x and y offset.
		if (this.cameraTransform.position.x > this.oneLongMontian + this.exCameraLong)
		{
			this.j++;
			int num = this.j % 2;
			if (num == 1)
			{
				this.nowMoveMontian = this.montianTwo;
				Vector3 position = this.nowMoveMontian.transform.position;
				position.x += 2749.1f;
				this.nowMoveMontian.transform.position = position;
				position = this.nowMoveMontian.transform.position;
				position.y -= 143.2f;
				this.nowMoveMontian.transform.position = position;
			}
			else if (num == 0)
			{
				this.nowMoveMontian = this.montianThree;
				Vector3 position = this.nowMoveMontian.transform.position;
				position.x += 2752.6f;
				this.nowMoveMontian.transform.position = position;
				position = this.nowMoveMontian.transform.position;
				position.y -= 150f;
				this.nowMoveMontian.transform.position = position;
			}
			this.oneLongMontian += 1720;
		}
	}
}
