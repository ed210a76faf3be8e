// Stand-ins for the ad services (Adunion and PlayHaven): they show no ad and write each call to the log.
using UnityEngine;

public class AdunionIns
{
	public static AdunionIns Instance = new AdunionIns();

	public void DestroyAdsCs() { Engine.Log("ads: DestroyAdsCs"); }

	public void ShowFullScreenAdCs(string placement) { Engine.Log("ads: ShowFullScreenAdCs(\"" + placement + "\")"); }
}

public class PlayHavenManager
{
	public static PlayHavenManager instance = new PlayHavenManager();

	public void ContentRequest(string placement) { Engine.Log("ads: PlayHaven ContentRequest(\"" + placement + "\")"); }
}
