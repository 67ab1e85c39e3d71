/*
 * Plays one-shot sound effects at world positions. PlayClipAt builds a temporary GameObject with
 * its own AudioSource, plays the clip and destroys the object after the clip's length. Each named
 * method calls it with a fixed clip, pitch 1 and priority 50, and its own volume and position.
 */
using UnityEngine;

public class AudioEffects : MonoBehaviour
{
	public GameObject player;
	
	public AudioClip laserLaunch;
	public AudioClip laserDeath;
	public AudioClip[] ammoAudio;
	public AudioClip leaveWarpAudio;
	public AudioClip blasterLaunchAudio;
	public AudioClip laserLaunchAudio;
	public AudioClip phaserLaunchAudio;
	public AudioClip blasterTorpeedoLaunchAudio;
	public AudioClip laserBarrageLaunchAudio;
	public AudioClip missileLaunchAudio;
	public AudioClip blasterTorpeedoImpactAudio;
	public AudioClip laserBarrageImpactAudio;
	public AudioClip missileImpactAudio;
	public AudioClip activateShieldBoostAudio;
	public AudioClip activateOverdriveAudio;
	
	public void Start()
	{
	}
	
	public AudioSource PlayClipAt (AudioClip clip, Vector3 pos, float pitch, float vol, int priority) {
		var tempGO = new GameObject ("TempAudio");
		tempGO.transform.position = pos;
		var aSource = tempGO.AddComponent<AudioSource>();
			 
		aSource.clip = clip;
		aSource.volume = vol;
		aSource.pitch = pitch;
		// In Unity 0 is the highest priority and 256 the lowest, so 50 ranks above the default of
		// 128.
		aSource.priority = priority;
		aSource.Play();
			 
		// The object lives clip.length seconds, which matches playback at pitch 1, the value every
		// caller passes.
		Destroy (tempGO, clip.length);
		return aSource;
	}
	public void LaserOn(GameObject source) 
	{
		var priority = 50;
		int pitch = 1;
		// AudioSource volume is clamped to the range 0 to 1, so 99999 plays at full volume.
		float vol = 99999f;
		
		// The sound uses the source's x and z but a fixed height of 55.
		PlayClipAt(laserLaunch, new Vector3(source.transform.position.x, 55, source.transform.position.z), pitch, vol, priority);
	}
	public void LaserDeath() 
	{
		var priority = 50;
		int pitch = 1;
		float vol = 1f;
		
		// player is not set in Start, so it must be assigned before this is called.
		PlayClipAt(laserDeath, player.transform.position, pitch, vol, priority);
	}
	public void ActivateShieldBoost() 
	{
		var priority = 50;
		int pitch = 1;
		float vol = 0.5f;
		PlayClipAt(activateShieldBoostAudio, transform.position, pitch, vol, priority);
	}
	public void ActivateOverdrive() 
	{
		var priority = 50;
		int pitch = 1;
		float vol = 0.25f;
		PlayClipAt(activateOverdriveAudio, transform.position, pitch, vol, priority);
	}
	public void LeaveWarp() 
	{
		var priority = 50;
		int pitch = 1;
		float vol = 0.5f;
		PlayClipAt(leaveWarpAudio, transform.position, pitch, vol, priority);
	}
}
