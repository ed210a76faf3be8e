/*
 * Plays the "teamwork" level, where the partner's pig is driven through ControlScripts' string
 * messages rather than Input, and checks shared speeds, the tilted camera, the saved Team Score
 * and the levels the menus load.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The team run, level "teamwork": the player's pig and the team, the partner's pig.
public class TeamTests
{
	[Fact]
	public void TheTeamRunsEatsTogetherTiltsTheViewAndEnds()
	{
		Game.Start("teamwork");
		GameObject boy = Game.Boy, girl = Game.Girl;
		Game.Run(0.02f);
		// Precision 0 rounds to whole units: after one frame the pigs stand near x 1 and x 5.
		Assert.Equal(1, boy.transform.position.x, 0);
		Assert.Equal(5, girl.transform.position.x, 0);
		Input.touchCount = 1;
		Game.Run(0.1f);
		Input.touchCount = 0;
		Game.Run(0.5f);
		Assert.True(boy.transform.position.y > 5);
		// The touch lifts only the player's pig; the partner's stays on the ground.
		Assert.Equal(0, girl.transform.position.y);

		var drop = Game.Find<RockAndEatPosition>();
		Object.Instantiate(drop.beBig, boy.transform.position + new Vector3(3, 0.5f, 0), Quaternion.identity);
		Game.Run(0.3f);
		// One eaten item sets both team pigs to 50, while only the eater grows.
		Assert.Equal(50, boy.GetComponent<TeamMovePig>().speed);
		Assert.Equal(50, girl.GetComponent<TeamMovePig>().speed);
		Assert.True(boy.transform.localScale.x > 1);

		Input.acceleration = new Vector3(0, 0.4f, 0);
		Game.Run(1);
		Assert.InRange(Camera.mainCamera.transform.eulerAngles.y, 10, 21);
		var follow = Game.Find<TeamCameraFollow>();
		// The score is the camera's x times 0.7, truncated: a camera at x 100.5 gives 70.35, so
		// 70.
		Assert.Equal((int) (Camera.mainCamera.transform.position.x * 0.7f), follow.score);
		Assert.Equal(follow.score, PlayerPrefs.GetInt("Team Score"));
		Assert.InRange(Game.Smoke("fast smoke"), 1, 3);

		Game.Put(boy, 2705, -48);
		Game.Run(1);
		Assert.False(boy);
		Assert.True(Game.Find<TeamDate>().gameOver);
		Game.Run(2.1f);
		Assert.Equal(8, Game.Log.Count(line => line.Contains("brought in")));
		Game.Find<TeamMenuControl>().OnRetry();
		Game.Run(0.1f);
		Assert.Equal(2, Game.Log.Count(line => line == "level \"teamwork\" loaded"));
		// Read 0.1 s into the retried run, before its extra second, so the best label is compared
		// with the value stored by then.
		int best = PlayerPrefs.GetInt("Team Score");
		Game.Run(1);
		Assert.Equal(Game.Find<TeamCameraFollow>().score.ToString(), GameObject.Find("score").GetComponent<SpriteText>().Text);
		Assert.Equal(best.ToString(), GameObject.Find("best").GetComponent<SpriteText>().Text);
	}

	[Fact]
	public void ThePartnersPigFollowsGameKitMessages()
	{
		Game.Start("teamwork");
		var scripts = Game.Find<ControlScripts>();
		GameObject girl = Game.Girl;
		Game.Run(0.1f);
		Assert.True(scripts.chooseAudio.isPlaying);
		// Positions arrive as "x,y,z" text and are applied at once, without a frame.
		scripts.SendPosition("60,2,0");
		Assert.Equal(new Vector3(60, 2, 0), girl.transform.position);
		Game.Run(1);
		Assert.Equal(0, girl.transform.position.y);
		Assert.True(girl.transform.position.x > 70);
		Assert.InRange(Game.Smoke("under smoke", 50), 1, 2);
		Assert.InRange(Game.Smoke("under smoke"), 2, 4);
		// touchNum on ControlScripts stands for the partner's touch and makes the partner's pig
		// jump.
		scripts.touchNum = 1;
		Game.Run(0.3f);
		Assert.True(girl.transform.position.y > 1);

		scripts.SendDearthNum("2");
		Game.Run(0.1f);
		Assert.False(girl);
		Assert.True(Game.Find<TeamDate>().gameOver);
		scripts.OnMenu();
		Game.Run(0.02f);
		Assert.Equal("1", Application.loadedLevelName);

		Game.Start("teamwork");
		Game.Find<ControlScripts>().Back();
		Game.Run(0.02f);
		Assert.Equal("1", Application.loadedLevelName);
	}
}
