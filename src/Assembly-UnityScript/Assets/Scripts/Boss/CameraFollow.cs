/*
 * Drives the in-game camera and the score display for a run. Awake takes BehindGo, BornAndDate and
 * ChangePanel from the object tagged "control". Each Update does three things: it follows
 * BehindGo.transformPig, adds score while BornAndDate.gameOver is false, and once it is true slows
 * the remaining pig, swaps end-screen textures and starts Waiting to bring in the result panels.
 * LateUpdate then places the camera behind the smoothed target point. The best score is kept in
 * PlayerPrefs under "Player Score".
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CameraFollow : MonoBehaviour
{
	public int score = 0;

    public int maxScore = 0;

    public float scoreRate = 0.1f;

    public SpriteText scoreShow = null;

    public SpriteText maxScoreShow = null;

    public SpriteText lostScoreShow = null;

    public SpriteText lostMaxScoreShow = null;

    public int lostSpeed = 8;

    public GameObject control = null;

    private BehindGo behindGoScript = null;

    private BornAndDate date = null;

    private Transform meTransform = null;

    private string scoreText = null;

    private string maxScoreTextShow = null;

    private string lostScoreText = null;

    private string lostMaxScoreTextShow = null;

    private bool ifChangePanel = true;

    private Transform target = null;

    private Vector3 lastTarget;

    private ChangePanel controlPanel = null;

    public float distance = 50f;

    private float height = 6f;

    public int heightDamp = 5;

    public int rotationNum = 50;

    public int heightDamping = 50;

    public float rotationDamping = 3f;

    private float gravityX = 0;

    public float gravityY = 0;

    private float gravityZ = 0;

    public GameObject downOver = null;

    public Texture noGirl = null;

    public Texture noBoy = null;

    public GameObject farmCube = null;

    public Texture farmTexTure = null;

    public Texture cubeNoBoy = null;

    public Texture cubeNoGirl = null;

    public GameObject tap = null;

    public Texture waitingforme = null;

    public Texture becarefulnexttime = null;

    public Texture helpme = null;

    public Texture ihatehills = null;

    public GameObject word = null;

    private bool ifword = true;

	public void Awake()
	{
		this.meTransform = base.transform;
		// Requires an object tagged "control" carrying BehindGo, BornAndDate and ChangePanel;
		// Update and LateUpdate use all three.
		this.control = GameObject.FindWithTag("control");
		this.behindGoScript = (BehindGo) this.control.GetComponent("BehindGo");
		this.date = (BornAndDate) this.control.GetComponent("BornAndDate");
		this.controlPanel = (ChangePanel) this.control.GetComponent("ChangePanel");
	}

	public void Start()
	{
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		iPhoneKeyboard.autorotateToLandscapeLeft = false;
		// The best score is read only once, so the shown best stays fixed during a run even after
		// Update saves a higher one; GetInt gives 0 when the key is absent.
		this.maxScore = PlayerPrefs.GetInt("Player Score");
	}

	public void FixedUpdate()
	{
	}

	public void Update()
	{
		// Keeps gravityY within [-0.7, 0.7]; with rotationNum 50 the yaw offset in LateUpdate is
		// at most ±35 degrees.
		if (this.gravityY > 0.7f)
		{
			this.gravityY = 0.7f;
		}
		else if (this.gravityY < -0.7f)
		{
			this.gravityY = -0.7f;
		}
		// Re-read every frame because BehindGo moves transformPig to the frontmost living pig;
		// while it is null LateUpdate leaves the camera where it is.
		this.target = this.behindGoScript.transformPig;
		if (this.target)
		{
			// lastTarget is the point the camera actually follows; within 5 units it is set
			// straight to the target's position.
			if (Vector3.Distance(this.target.position, this.lastTarget) > 5f)
			{
				this.lastTarget = Vector3.Lerp(this.lastTarget, this.target.position, Time.time);
			}
			else
			{
				this.lastTarget = this.target.position;
			}
		}
		if (!this.date.gameOver)
		{
			// Adds one point every sixth frame, so the rate depends on frame rate: at 60 fps that
			// is 10 points per second.
			if (Time.frameCount % 6 == 0)
			{
				this.score++;
			}
		}
		else
		{
			// This branch runs every game-over frame, so speeds keep dropping and textures are
			// reapplied each time; ifword keeps the caption choice to a single pick.
			UnityEngine.Object.Destroy(this.tap);
			GameObject boy = GameObject.FindWithTag("boy");
			GameObject girl = GameObject.FindWithTag("girl");
			// FindWithTag returns a single pig, so only that one is slowed each frame.
			if (boy)
			{
				int wordNum = UnityEngine.Random.Range(0, 2);
				if (this.ifword)
				{
					if (wordNum == 0)
					{
						this.word.renderer.material.SetTexture("_MainTex", this.waitingforme);
						this.ifword = false;
					}
					else
					{
						this.word.renderer.material.SetTexture("_MainTex", this.becarefulnexttime);
						this.ifword = false;
					}
				}
				MovePig boyMove = (MovePig) boy.GetComponent("MovePig");
				// Speed falls by 4 per frame until it reaches zero, with jumping turned off; for
				// example 30 goes 26, 22, … 2, -2, and is then set to 0 on the next frame.
				if (boyMove.speed > 0)
				{
					boyMove.speed -= 4;
					boyMove.jumpSpeed = 0;
				}
				else
				{
					boyMove.speed = 0;
				}
				this.downOver.renderer.material.SetTexture("_MainTex", this.noGirl);
				// farmTexTure is shown only when this run beat the best read at Start; otherwise
				// cubeNoGirl is shown.
				if (this.score > this.maxScore)
				{
					this.farmCube.renderer.material.SetTexture("_MainTex", this.farmTexTure);
				}
				else
				{
					this.farmCube.renderer.material.SetTexture("_MainTex", this.cubeNoGirl);
				}
			}
			if (girl)
			{
				int wordNum = UnityEngine.Random.Range(0, 2);
				if (this.ifword)
				{
					if (wordNum == 0)
					{
						this.word.renderer.material.SetTexture("_MainTex", this.helpme);
						this.ifword = false;
					}
					else
					{
						this.word.renderer.material.SetTexture("_MainTex", this.ihatehills);
						this.ifword = false;
					}
				}
				MovePig girlMove = (MovePig) girl.GetComponent("MovePig");
				if (girlMove.speed > 0)
				{
					girlMove.speed -= 4;
					girlMove.jumpSpeed = 0;
				}
				else
				{
					girlMove.speed = 0;
				}
				this.downOver.renderer.material.SetTexture("_MainTex", this.noBoy);
				if (this.score > this.maxScore)
				{
					this.farmCube.renderer.material.SetTexture("_MainTex", this.farmTexTure);
				}
				else
				{
					this.farmCube.renderer.material.SetTexture("_MainTex", this.cubeNoBoy);
				}
			}
			// A new coroutine starts on each game-over frame; the ifChangePanel flag in Waiting
			// lets only the first one bring in the panels, about two seconds after game over.
			this.StartCoroutine(this.Waiting());
		}
		// The in-run labels and the end-screen labels show the same two values.
		this.scoreText = this.score.ToString();
		this.scoreShow.Text = this.scoreText;
		this.maxScoreTextShow = this.maxScore.ToString();
		this.maxScoreShow.Text = this.maxScoreTextShow;
		this.lostScoreText = this.score.ToString();
		this.lostScoreShow.Text = this.lostScoreText;
		this.lostMaxScoreTextShow = this.maxScore.ToString();
		this.lostMaxScoreShow.Text = this.lostMaxScoreTextShow;
		// The score is saved as soon as the live score passes the best read at Start, and written
		// again every frame while it stays higher.
		if (this.score > this.maxScore)
		{
			PlayerPrefs.SetInt("Player Score", this.score);
		}
	}

	public void LateUpdate()
	{
		if (!this.target)
		{
			return;
		}
		// Yaw is the target's heading plus the tilt offset; gravityX stays 0 in this class, so
		// wantedHeight is lastTarget.y + 6.
		float wantedRotationAngle = this.target.eulerAngles.y + this.gravityY * this.rotationNum;
		float wantedHeight = this.lastTarget.y + this.height + this.heightDamp * this.gravityX;
		float currentRotationAngle = this.meTransform.eulerAngles.y;
		float currentHeight = this.meTransform.position.y;
		// LerpAngle takes the shorter way round. At 60 fps, rotationDamping 3 closes about 5% of
		// the yaw gap per frame, and heightDamping 50 closes about 83% of the height gap.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
		// The camera goes distance units (50 by default) behind lastTarget along the damped yaw;
		// then only its y is replaced by the damped height.
		this.meTransform.position = this.lastTarget;
		this.meTransform.position = this.meTransform.position - currentRotation * Vector3.forward * this.distance;
		Vector3 position = this.meTransform.position;
		position.y = currentHeight;
		this.meTransform.position = position;
	}

	public IEnumerator Waiting()
	{
		yield return new WaitForSeconds(2f);
		// If controlPanel is missing, the panels are skipped and ifChangePanel stays true.
		if (this.ifChangePanel && this.controlPanel)
		{
			this.controlPanel.StartPanel1();
			this.controlPanel.StartPanel2();
			this.ifChangePanel = false;
		}
	}

	public virtual void AddMoney()
	{
		// Adds a flat 50 points to the running score; Update then shows it and may save it as the
		// best.
		this.score += 50;
	}
}
