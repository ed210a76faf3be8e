/*
 * Pickup that, when a pig tagged boy or girl touches it, speeds up all pigs through BehindGo,
 * enlarges the touching pig and then destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class Eat : MonoBehaviour
{
	private GameObject controlObject = null;

    private CameraFollow dateScript = null;

    private BehindGo behindGoScript = null;

    private MovePig movePigScript = null;

    public bool changeSpeed = true;

    public int changeSpeedNum = 50;

    public int stillTime = 5;

    public bool changeBig = true;

    public float howBigRate = 0.05f;

    public int changeBigTime = 10;

    [NonSerialized]
    private MovePig move = null;

	public void Awake()
	{
		this.controlObject = GameObject.FindWithTag("control");
		this.behindGoScript = (BehindGo) this.controlObject.GetComponent("BehindGo");
	}

	public void Update()
	{
	}

	public void OnTriggerEnter(Collider other)
	{
		// The renderer is hidden for any collider, but the object is destroyed only for boy or
		// girl, so other colliders leave an invisible pickup in place.
		this.renderer.enabled = false;
		if (other.tag == "boy" || other.tag == "girl")
		{
			this.changeSpeed = true;
			if (this.changeSpeed)
			{
				// The new speed is the toucher's current speed plus 30 (for example 20 becomes 50)
				// and goes to every living pig for stillTime (5) seconds. IncreaseSpeed also turns
				// off BehindGo's trailing-pig boost.
				this.changeSpeedNum = ((MovePig) other.GetComponent("MovePig")).GetNowSpeed() + 30;
				this.behindGoScript.IncreaseSpeed(this.changeSpeedNum, this.stillTime);
				this.changeSpeed = false;
			}
			if (this.changeBig)
			{
				this.move = (MovePig) other.GetComponent("MovePig");
				if (this.move)
				{
					this.move.BeBig(this.howBigRate, this.changeBigTime);
				}
			}
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}
