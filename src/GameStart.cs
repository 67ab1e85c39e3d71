/*
 * Spawns a copy of the player prefab at the spawn point's position and rotation on start.
 */
using System;
using UnityEngine;

[Serializable]
public class GameStart : MonoBehaviour
{
	public GameObject player;
	public GameObject spawnPoint;

	public virtual void Start()
	{
		UnityEngine.Object.Instantiate(player,spawnPoint.transform.position,spawnPoint.transform.rotation);
	}
}
