/*
 * Spawns the GCEventListener and GCManager prefabs at this object's position on Awake, then marks
 * this object to survive scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class GameCenter : MonoBehaviour
{
	public GameObject GCEventListener = null;

    public GameObject GCManager = null;

	public void Awake()
	{
		UnityEngine.Object.Instantiate(this.GCEventListener, base.transform.position, Quaternion.identity);
		UnityEngine.Object.Instantiate(this.GCManager, base.transform.position, Quaternion.identity);
		UnityEngine.Object.DontDestroyOnLoad(this);
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
