/*
 * Manages the pig population. Each frame it counts objects tagged girl and boy, shows the counts,
 * spawns a new pig every few seconds while both kinds exist, and ends the game once either count
 * reaches zero. CameraFollow reads gameOver to stop scoring and show the end screen. SetGameOver
 * also chooses, once per instance, between a full-screen ad and a content request, using a play
 * counter kept in PlayerPrefs under "adint2".
 */
using System;
using UnityEngine;

[Serializable]
public class BornAndDate : MonoBehaviour
{
	public int bornRate = 4;
	public int nextBorn = 20;
	public GameObject girlPrefab;
	public GameObject boyPrefab;
	public GameObject bornSmoke;
	private GameObject bornPoint;
	public float delay = 0.5f;
	private CharacterController character;
	public int copyPositionX = 0;
	public int copyPositionY = 4;
	public int smokeZ = 5;
	private int girlListNum;
	private int boyListNum;
	public SpriteText girlNum;
	public SpriteText boyNum;
	private GameObject copyObject;
	private Vector3 nowPosition;
	private Vector3 smokePosition;
	public bool gameOver = false;
	private string boyText;
	private string girlText;
	private int totalNum;
	private GamePool boyGamePool;
	private GamePool girlGamePool;
	private Vector3 boyBeginPosition = new Vector3(-0.78f, 1f, 0f);
	private Vector3 girlBeginPosition = new Vector3(4f, 1f, 0f);
	private int adint = 0;
	private int adint2 = 0;

	public void Start()
	{
		// Loads the stored counter, or creates it as 0 on first launch.
		if (PlayerPrefs.HasKey("adint2") == true)
			adint2 = PlayerPrefs.GetInt("adint2");
		else
			PlayerPrefs.SetInt("adint2", 0);
	}

	public void Update()
	{
		girlListNum = GameObject.FindGameObjectsWithTag("girl").Length;
		boyListNum = GameObject.FindGameObjectsWithTag("boy").Length;
		boyText = boyListNum.ToString();
		boyNum.Text = boyText;
		girlText = girlListNum.ToString();
		girlNum.Text = girlText;

		Born();
		// SetGameOver is called every frame while a count is zero; the adint flag inside keeps the
		// ad choice to one run per instance.
		if (boyListNum == 0 || girlListNum == 0)
			SetGameOver();
	}

	public void Born()
	{
		// The first spawn comes after 20 seconds of play. After that nextBorn is Time.time +
		// bornRate cut down to an int; for example, at 20.7 s it becomes 24.
		if (Time.time > nextBorn)
		{
			totalNum = girlListNum + boyListNum;

			if (girlListNum > 0 && boyListNum > 0)
			{
				// Spawns above whichever girl FindWithTag returns, and only if she is grounded. If
				// she is not, the spawn is skipped but the timer still advances, so the next try
				// waits another bornRate seconds.
				bornPoint = GameObject.FindWithTag("girl");
				character = (CharacterController) bornPoint.GetComponent(typeof(CharacterController));

				if (character.isGrounded)
				{
					int i = UnityEngine.Random.Range(0, 2);

					// The new pig appears copyPositionY (4) above and copyPositionX to the left of
					// that girl, with the smoke smokeZ (5) lower on z; girl or boy is picked with
					// equal odds.
					nowPosition = new Vector3(bornPoint.transform.position.x - copyPositionX, bornPoint.transform.position.y + copyPositionY, bornPoint.transform.position.z);
					if (i == 0)
						copyObject = girlPrefab;
					else if (i == 1)
						copyObject = boyPrefab;
					smokePosition = new Vector3(bornPoint.transform.position.x - copyPositionX, bornPoint.transform.position.y + copyPositionY,
						bornPoint.transform.position.z - smokeZ);
					UnityEngine.Object.Instantiate(bornSmoke, smokePosition, Quaternion.identity);
					UnityEngine.Object.Instantiate(copyObject, nowPosition, Quaternion.identity);
				}
			}

			nextBorn = (int) (Time.time + bornRate);
		}
	}

	public void SetGameOver()
	{
		gameOver = true;
		if (adint == 0)
		{
			// adint2 counts games over across sessions. Game 1 shows the full-screen ad, every
			// multiple of 3 shows it too, and the rest request "dead" content; for example, plays
			// 1–6 give ad, dead, ad, dead, dead, ad.
			adint2++;
			PlayerPrefs.SetInt("adint2", adint2);
			AdunionIns.Instance.DestroyAdsCs();
			if (adint2 <= 1)
				AdunionIns.Instance.ShowFullScreenAdCs("gamestart");
			else if (adint2 % 3 == 0)
				AdunionIns.Instance.ShowFullScreenAdCs("gamestart");
			else
				PlayHavenManager.instance.ContentRequest("dead");
			adint = 1;
		}
	}

	public bool GetGameOver()
	{
		return gameOver;
	}
}
