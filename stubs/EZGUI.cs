// Stand-in for the EZ GUI plug-in: a text on screen and a panel manager, as far as the game's scripts call them.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	// What the screen shows.
	public string Text;
}

public class UIPanelManager : MonoBehaviour
{
	// Brings that panel in; the stand-in writes it to the log.
	public void BringIn(int panel)
	{
		Engine.Log(name + ": panel " + panel + " brought in");
	}
}
