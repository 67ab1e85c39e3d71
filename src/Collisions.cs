/*
 * Handles the player's trigger contacts. Pickups set ownership flags in GlobalScript, enable the
 * matching attached objects and start HUD info coroutines. Crush and laser volumes raise
 * GlobalScript.playerDead, which GlobalScript's Update turns into the respawn coroutine.
 * Checkpoint volumes set the index that GlobalScript uses to choose the respawn point, and gravity
 * volumes toggle Move's gravity. Start wires references to the shared GlobalObject, HUD and
 * AudioPlayer and registers this object as the player with GlobalScript. It also attaches the
 * music player to it when a direct child named PlayerCamera exists.
 */
using UnityEngine;

[System.Serializable]
public class Collisions : MonoBehaviour
{
	public Transform particleCrush;
	public Transform particleLaser;
	public GameObject flashlight;
	public GameObject flashlightLight;
	public GameObject speedBooster;
	public GameObject missileLauncher;
	
	public Transform FlashlightPickupParticle;
	public Transform MissilePickupParticle;
	public Transform SpeedPickupParticle;
	public Transform HoverPickupParticle;
	
	public GlobalScript globalScript;
	public Move moveScript; 
	public HUD hudScript;
	public AudioEffects audioEffectScript;
	
	public Transform musicPlayer;
	public GJMusic musicScript;
	
	/// <summary>
	/// Looks up scene objects by name, so GlobalObject, PlayerCamera and AudioPlayer must exist
	/// when this runs, or the lookups and field writes below fail.
	/// </summary>
	public virtual void Start()
	{
		this.globalScript = GameObject.Find("GlobalObject").GetComponent<GlobalScript>();
		this.moveScript = this.transform.GetComponent<Move>();
		this.hudScript = GameObject.Find("PlayerCamera").GetComponent<HUD>();
		this.musicPlayer = GameObject.Find("AudioPlayer").transform;
		this.musicScript = GameObject.Find("AudioPlayer").GetComponent<GJMusic>();
		this.audioEffectScript = GameObject.Find("AudioPlayer").GetComponent<AudioEffects>();
		// This must run after musicScript and audioEffectScript are assigned above, because
		// SetPlayerForMusic writes to both.
		this.SetPlayerForMusic();
		// GlobalScript.Dead moves this object and calls LookAtNextCheckpoint on this Move, so both
		// fields must be set before the first death.
		this.globalScript.player = this.transform.gameObject;
		this.globalScript.moveScript = this.transform.GetComponent<Move>();
	}
	
	
	
	
	/// <summary>
	/// Each tag test stands alone rather than as an else-if, so only the exact tag string decides
	/// which block runs.
	/// </summary>
	public virtual void OnTriggerEnter( Collider other  )
	{
		if (other.tag == "FlashlightPickup")
		{
			print("1");
			// The burst spawns at the player rather than at the pickup. The pickup is destroyed
			// last, so it cannot trigger a second time.
			UnityEngine.Object.Instantiate(FlashlightPickupParticle, this.transform.position, Quaternion.identity);
			globalScript.hasFlashlight = true;
			flashlight.active = true;
			flashlightLight.active = true;
			hudScript.showFlashlightInfo = true;
			StartCoroutine(hudScript.ShowFlashlightInfo());
			UnityEngine.Object.Destroy(other.gameObject);
		}
		if (other.tag == "MissilePickup")
		{
			print("2");
			UnityEngine.Object.Instantiate(MissilePickupParticle, this.transform.position, Quaternion.identity);
			globalScript.hasMissileLauncher = true;
			missileLauncher.active = true;
			UnityEngine.Object.Destroy(other.gameObject);
		}
		if (other.tag == "SpeedBoostPickup")
		{
			print("3");
			UnityEngine.Object.Instantiate(SpeedPickupParticle, this.transform.position, Quaternion.identity);
			globalScript.hasSpeedBoost = true;
			speedBooster.active = true;
			
			hudScript.showSpeedInfo = true;
			StartCoroutine(hudScript.ShowSpeedInfo());
			UnityEngine.Object.Destroy(other.gameObject);
		}
		if (other.tag == "HoverBoostPickup")
		{
			print("4");
			// Unlike the other pickups, this one enables no attached object; only the flag and the
			// HUD info change.
			UnityEngine.Object.Instantiate(HoverPickupParticle, this.transform.position, Quaternion.identity);
			globalScript.hasHoverBoost = true;
			hudScript.showHoverInfo = true;
			StartCoroutine(hudScript.ShowHoverInfo());
			UnityEngine.Object.Destroy(other.gameObject);
		}
		if (other.tag == "Crush")
		{
			print("5");
			UnityEngine.Object.Instantiate(particleCrush, this.transform.position, Quaternion.identity);
			// Movement stops at once. On a later frame GlobalScript.Update sees playerDead, clears
			// it and starts Dead, which respawns the player at the current checkpoint after one
			// second. The crush volume is not destroyed, so it stays lethal.
			this.globalScript.playerMoveAllowed = false;
			globalScript.playerDead = true;
			// The counter grows once per entry into a lethal volume, so entering two volumes in
			// one step adds two.
			this.hudScript.deaths = this.hudScript.deaths + 1;
		}

		
		if (other.tag == "Laser")
		{
			print("6");
			// This follows the same death path as Crush, with the laser death sound added.
			audioEffectScript.LaserDeath();
			UnityEngine.Object.Instantiate(particleLaser, this.transform.position, Quaternion.identity);
			this.globalScript.playerMoveAllowed = false;
			globalScript.playerDead = true;
			this.hudScript.deaths = this.hudScript.deaths + 1;
		}
		
		if (other.tag == "Checkpoint")
		{
			// These tests are substring matches on the object name, run in order, and each later
			// match overwrites the earlier one. A name containing "10" also contains "0" and "1",
			// so it ends at 10 only because that test runs after theirs. Any new number above 9
			// must keep this order.
			if (other.name.Contains("0"))
			{
				print("0");
				this.globalScript.checkpointNumber = 0;
			}
			
			if (other.name.Contains("1"))
			{
				
				print("1");
				this.globalScript.checkpointNumber = 1;
				
				
			}
			
			if (other.name.Contains("2"))
			{
				print("2");
				this.globalScript.checkpointNumber = 2;
				
			}
			
			
			
			
			if (other.name.Contains("3"))
			{
				
				print("3");
				this.globalScript.checkpointNumber = 3;
			}
			
			
			if (other.name.Contains("4"))
			{
				
				print("4");
				this.globalScript.checkpointNumber = 4;
			}
			
			if (other.name.Contains("5"))
			{
				print("0");
				this.globalScript.checkpointNumber = 5;
			}
			
			if (other.name.Contains("6"))
			{
				print("1");
				this.globalScript.checkpointNumber = 6;
				
				
			}
			
			if (other.name.Contains("7"))
			{
				print("2");
				this.globalScript.checkpointNumber = 7;
				
			}
			
			
			
			
			if (other.name.Contains("8"))
			{
				
				print("3");
				this.globalScript.checkpointNumber = 8;
			}
			
			
			if (other.name.Contains("9"))
			{
				
				print("4");
				this.globalScript.checkpointNumber = 9;
			}
			
			
			if (other.name.Contains("10"))
			{
				
				print("4");
				this.globalScript.checkpointNumber = 10;
			}
			
			
			if (other.name.Contains("11"))
			{
				
				print("4");
				this.globalScript.checkpointNumber = 11;
			}
		}
		
		if (other.tag=="GravitySlow")
		{
			// Each entry into a GravitySlow volume flips the state: the flag set to true pairs
			// with gravity 15000, false pairs with 3000. Re-entering the same volume switches it
			// back.
			if(moveScript.gravityNormal)
			{
				moveScript.gravityNormal = false;
				moveScript.gravity = 3000;
			}
			else if(!moveScript.gravityNormal)
			{
				moveScript.gravityNormal = true;
				moveScript.gravity = 15000;
			}
		}
		
	}
		
	
	
	
	/// <summary>
	/// Only direct children are scanned. For a child named PlayerCamera, the music and effect
	/// players take it as their player. The AudioPlayer transform is then parented to this object
	/// and moved onto the camera, so it travels with the player. With no such child, nothing
	/// changes.
	/// </summary>
	public virtual void SetPlayerForMusic()
	{
		foreach (Transform _child in this.transform)
		{
			if (_child.name == "PlayerCamera")
			{
				musicScript.player = _child.gameObject;
				audioEffectScript.player = _child.gameObject; 
				musicPlayer.parent = this.transform;
				musicPlayer.position = musicScript.player.transform.position;
				musicScript.followPlayer = true;
			}
		}
	}
	
	
	
}
