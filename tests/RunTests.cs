/*
 * Plays level "2" frame by frame, moving pigs with Game.Put, spawning prefabs held by
 * RockAndEatPosition and setting Input, then checks speeds, positions, scores, saved values and
 * Engine.Log lines. Deaths are caused by placing a pig at (2705, -48), and a destroyed object
 * tests false, so the frame loops stop as soon as it is gone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The single run, level "2": running pigs, following, score, items and rocks, breeding and game over, scenery,
// the first-run hint.
public class RunTests
{
	[Fact]
	public void PigsRunJumpOnATouchSpeedUpAndDieInTheChasm()
	{
		Game.Start("2");
		GameObject boy = Game.Boy;
		Game.Run(1);
		Assert.True(boy.transform.position.x > 15);
		Assert.Equal(0, boy.transform.position.y);
		GameObject smoke = GameObject.Find("under smoke(Clone)");
		Assert.True(smoke.renderer.material.color.a < 1);
		// Puffs appear and are later destroyed, so only a range of live clones is checked.
		Assert.InRange(Game.Smoke("under smoke"), 2, 4);
		Input.touchCount = 1;
		Game.Run(0.1f);
		Input.touchCount = 0;
		Game.Run(0.5f);
		Assert.True(boy.transform.position.y > 5);
		Assert.True(boy.GetComponent<MovePig>().jumpAudio.isPlaying);
		Game.Run(5);
		Assert.False(smoke);
		Assert.True(boy.GetComponent<CharacterController>().isGrounded);
		Assert.True(boy.transform.position.x > 100);
		Assert.Equal(23, boy.GetComponent<MovePig>().speed);
		boy.GetComponent<MovePig>().speed = 60;
		Game.Run(0.5f);
		Assert.InRange(Game.Smoke("fast smoke"), 1, 3);
		// AudioSource.time is Time.time minus the last Play, so above 0.4 after this 0.5 s (25
		// frames) means the fast sound started within the first five frames and was not restarted.
		Assert.True(boy.GetComponent<MovePig>().fastAudio.time > 0.4f);
		Game.Put(boy, 2705, -48);
		// At most 100 frames, ending early once the pig is destroyed; the assert after the loop
		// tells a timeout from a death.
		for (int i = 0; i < 100 && boy; i++) Engine.Frame();
		Assert.False(boy);
		Assert.True(GameObject.Find("death smoke(Clone)"));
	}

	[Fact]
	public void APigLeftBehindComesBackAndAFallHitSinksIt()
	{
		Game.Start("2");
		Game.Run(0.5f);
		GameObject boy = Game.Boy, girl = Game.Girl;
		Game.Put(boy, girl.transform.position.x - 80, 0);
		Game.Run(2.9f);
		Assert.True(Camera.mainCamera.transform.position.x - boy.transform.position.x > 30);
		Game.Run(0.2f);
		Assert.InRange(boy.transform.position.x, Camera.mainCamera.transform.position.x - 20, Camera.mainCamera.transform.position.x - 10);
		Game.Put(girl, 2729, -5);
		Game.Run(0.1f);
		Assert.Equal(-2, girl.GetComponent<MovePig>().speed);
		Assert.True(girl.GetComponent<MovePig>().ifDeath);
		Game.Run(2);
		Assert.False(girl);
	}

	[Fact]
	public void CameraFollowsTheFrontPigAndAPigHeldBackGetsFaster()
	{
		Game.Start("2");
		Game.Run(1);
		Vector3 girl = Game.Girl.transform.position, camera = Camera.mainCamera.transform.position;
		// Precision 1 compares after rounding to one decimal: the camera keeps the front pig's x,
		// sits 6 above it and stays at z -50.
		Assert.Equal(girl.x, camera.x, 1);
		Assert.Equal(girl.y + 6, camera.y, 1);
		Assert.Equal(-50, camera.z, 1);
		MovePig boy = Game.Boy.GetComponent<MovePig>();
		Game.Put(Game.Boy, girl.x - 15, 0);
		Game.Run(0.1f);
		Assert.Equal(30, boy.speed);
		Game.Run(2);
		Assert.Equal(20, boy.speed);
	}

	[Fact]
	public void ScoreGrowsACoinAddsFiftyOnceAndTheBestIsKept()
	{
		Game.Start("2");
		var follow = Game.Find<CameraFollow>();
		Game.Run(2);
		Assert.True(Game.Boy.transform.position.x > 31 && Game.Girl.transform.position.x < 59);
		// One point per frame whose number divides by 6, plus 50 for the coin; with frameCount
		// 100, frames 0, 6, ..., 96 give 17, so the score would be 67.
		Assert.Equal(Enumerable.Range(0, Time.frameCount).Count(frame => frame % 6 == 0) + 50, follow.score);
		Assert.Equal(follow.score, PlayerPrefs.GetInt("Player Score"));
		Renderer coin = GameObject.Find("coin").transform.GetChild(0).renderer;
		Assert.Equal(0, coin.material.color.a);
		Game.Run(5);
		Assert.Equal(1, coin.material.color.a);
		// Engine.Load reloads without Game.Start's reset, so the best saved in this run is what
		// the "best" label must show.
		Engine.Load("2");
		Game.Run(0.1f);
		Assert.Equal(PlayerPrefs.GetInt("Player Score").ToString(), GameObject.Find("best").GetComponent<SpriteText>().Text);
	}

	[Fact]
	public void ItemsSpeedUpEveryPigOrGrowTheEaterAndRocksKill()
	{
		Game.Start("2");
		var drop = Game.Find<RockAndEatPosition>();
		Game.Run(0.5f);
		GameObject girl = Game.Girl, boy = Game.Boy;
		Object.Instantiate(drop.smallFast, girl.transform.position + new Vector3(3, 1, 0), Quaternion.identity);
		Game.Run(0.3f);
		Assert.Equal(30, girl.GetComponent<MovePig>().speed);
		Assert.Equal(30, boy.GetComponent<MovePig>().speed);
		Game.Run(4);
		Assert.True(girl.GetComponent<MovePig>().speed < 30 && boy.GetComponent<MovePig>().speed < 30);

		Object.Instantiate(drop.beBig, girl.transform.position + new Vector3(3, 1, 0), Quaternion.identity);
		Game.Run(1.6f);
		Assert.True(girl.transform.localScale.x > 4);
		Assert.Equal(1, boy.transform.localScale.x);
		Game.Run(11);
		Assert.True(girl.transform.localScale.x < 1.06f);

		Object.Instantiate(drop.rockPrefab, girl.transform.position + new Vector3(10, 0, 0), Quaternion.identity);
		Game.Run(0.5f);
		Assert.False(girl);
		GameObject rock = GameObject.Find("rock(Clone)");
		Game.Run(2);
		Assert.False(rock);
	}

	[Fact]
	public void PigsAreBornAndTheGameEndsWhenTheLastGirlGoes()
	{
		Game.Start("2");
		Game.Find<BornAndDate>().nextBorn = 1;
		Game.Run(1.1f);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("boy").Length + GameObject.FindGameObjectsWithTag("girl").Length);
		Assert.True(GameObject.Find("born smoke(Clone)"));
		KillTheGirls();
		Assert.True(Game.Find<BornAndDate>().GetGameOver());
		// Exactly one line mentions the full-screen ad at this game over; after the retry a
		// PlayHaven line and adint2 at 2 are expected instead.
		Assert.Single(Game.Log, line => line.Contains("ShowFullScreenAdCs"));
		Game.Run(1.8f);
		Assert.DoesNotContain(Game.Log, line => line.Contains("brought in"));
		Game.Run(0.3f);
		Assert.Equal(8, Game.Log.Count(line => line.Contains("brought in")));
		// Material.SetTexture logs the owner's name, "shows" and the texture's name, so this means
		// the "down over" renderer switched to the noGirl texture.
		Assert.Contains("down over shows noGirl", Game.Log);
		Assert.True(Game.Boy.GetComponent<MovePig>().speed < 5);

		Game.Find<MenuControl>().OnRetry();
		Game.Run(0.1f);
		Assert.Equal(2, Game.Log.Count(line => line == "level \"2\" loaded"));
		KillTheGirls();
		Assert.Contains(Game.Log, line => line.Contains("PlayHaven"));
		Assert.Equal(2, PlayerPrefs.GetInt("adint2"));
	}

	/// <summary>
	/// Sends every girl to the chasm point, frames until none is found (at most 100), then runs 5
	/// more frames for what follows the deaths.
	/// </summary>
	static void KillTheGirls()
	{
		foreach (GameObject girl in GameObject.FindGameObjectsWithTag("girl")) Game.Put(girl, 2705, -48);
		for (int i = 0; i < 100 && Game.Girl; i++) Engine.Frame();
		Game.Run(0.1f);
	}

	[Fact]
	public void SkiesAndMountainsLeapfrogAndCloudsDrift()
	{
		Game.Start("2");
		Game.Run(1.1f);
		Game.Put(Game.Boy, 1650, 0);
		Game.Put(Game.Girl, 1652, 0);
		Game.Run(0.1f);
		Assert.Equal(3199, GameObject.Find("sky one").transform.position.x);
		Game.Put(Game.Boy, 2610, 0);
		Game.Put(Game.Girl, 2612, 0);
		Game.Run(0.1f);
		// Mountain two is compared to one decimal, and the cloud, drifting 20 units a second left
		// from 60, to whole units.
		Assert.Equal(900 + 2749.1f, GameObject.Find("mountain two").transform.position.x, 1);
		Assert.Equal(60 - 20 * Time.time, GameObject.Find("cloud").transform.position.x, 0);
	}

	[Fact]
	public void TheTapHintShowsOnTheFirstRunOnly()
	{
		Game.Start("2");
		GameObject hint = GameObject.Find("tap hint");
		Game.Run(0.6f);
		// Only tap1 is current at 0.6 s, but the log proves tap2 was set before; SetTexture logs a
		// texture only when it changes.
		Assert.Equal("tap1", hint.renderer.material.mainTexture.name);
		Assert.Contains("tap hint shows tap2", Game.Log);
		Game.Run(5);
		Assert.False(hint);
		Engine.Load("2");
		// Reloading keeps this run's saved values, and on the second run the hint object is not in
		// the scene at all.
		Assert.Null(GameObject.Find("tap hint"));
	}
}
