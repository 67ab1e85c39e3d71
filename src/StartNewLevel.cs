/*
 * Moves the already spawned player object to this scene's start point when the scene starts.
 */
using System;
using UnityEngine;

[Serializable]
public class StartNewLevel : MonoBehaviour
{
	public GameObject player;
	public GameObject startPoint;

	public virtual void Start()
	{
		player = GameObject.Find("(GJ)Player(Clone)");
		player.transform.position = startPoint.transform.position;
	}

	public virtual void Update()
	{
	}
}
