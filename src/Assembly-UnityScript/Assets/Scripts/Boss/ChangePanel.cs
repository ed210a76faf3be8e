/*
 * Brings in result panels on two panel managers: indices 0–5 on uiPanel and 0–1 on uiPanel2.
 */
using System;
using UnityEngine;

[Serializable]
public class ChangePanel : MonoBehaviour
{
	public UIPanelManager uiPanel = null;

    public UIPanelManager uiPanel2 = null;

	public void Start()
	{
	}

	public void StartPanel1()
	{
		for (int i = 0; i < 6; i++)
		{
			this.uiPanel.BringIn(i);
		}
	}

	public void StartPanel2()
	{
		for (int i = 0; i < 2; i++)
		{
			this.uiPanel2.BringIn(i);
		}
	}
}
