/*
 * Holds game-wide state shared through GlobalObject: ability flags, the checkpoint list and index,
 * and the cycle from a death signal to a respawn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class GlobalScript : MonoBehaviour
{
	public Move moveScript;
	public GameObject player;
	public bool playerMoveAllowed = true;
	public List<GameObject> checkpoints = new List<GameObject>();
	public GameObject currentCheckpoint;
	public int checkpointNumber;
	public bool playerDead;
	
	public bool hasFlashlight;
	public bool hasMissileLauncher;
	public bool hasSpeedBoost;
	public bool hasHoverBoost;
	
	public bool flashlightOn = true;
	
	public virtual void Start()
	{
	}
	
	
	public virtual void Update()
	{
		// This is recomputed every frame from checkpointNumber, so every value written there must
		// index checkpoints, or this line throws.
		currentCheckpoint = checkpoints[checkpointNumber];
		
		if (playerDead)
		{
			// Clearing the flag in the same frame starts exactly one Dead per death signal.
			StartCoroutine_Auto(Dead());
			playerDead = false;
		}
		
	}
	
	
	/// <summary>
	/// Movement stays blocked for one second. The player is then moved to the checkpoint current at
	/// that moment and turned toward the next one, so player and moveScript must already be set.
	/// </summary>
	public virtual IEnumerator  Dead()
	{
		playerMoveAllowed = false;
		yield return new WaitForSeconds(1);
		player.transform.position = currentCheckpoint.transform.position;
		playerMoveAllowed = true;
		moveScript.LookAtNextCheckpoint();
	}
	
	
}
