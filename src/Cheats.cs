/*
 * Debug shortcuts. While alt is held, the configured keys set the checkpoint number or unlock
 * hover, flashlight and speed boost in GlobalScript. The flashlight and speed unlocks also switch
 * on the player's objects through its Collisions component.
 */
using UnityEngine;
using System.Collections;

public class Cheats : MonoBehaviour
{
	public GlobalScript globalScript;
	public Collisions colliderScript;
	public KeyCode alt;
	public KeyCode checkpoint2;
	public KeyCode checkpoint5;
	public KeyCode checkpoint7;
	public KeyCode unlockHover;
	public KeyCode unlockFlashlight;
	public KeyCode unlockSpeed;
	public IEnumerator Start()
	{
		globalScript = GameObject.Find("GlobalObject").GetComponent<GlobalScript>();
		// The player object is looked up only after four seconds; the flashlight and speed keys
		// read colliderScript and do nothing if pressed before then.
		yield return new WaitForSeconds(4);
		colliderScript = GameObject.Find("(GJ)Player(Clone)").GetComponent<Collisions>();
	}
	public void Update()
	{
		// Each check pairs GetKeyDown on the action key with GetKey on alt, so alt must already be
		// down when the action key is pressed.
		if(Input.GetKeyDown(checkpoint2)&&Input.GetKey(alt)){globalScript.checkpointNumber = 2;}
		if(Input.GetKeyDown(checkpoint5)&&Input.GetKey(alt)){globalScript.checkpointNumber = 5;}
		if(Input.GetKeyDown(checkpoint7)&&Input.GetKey(alt)){globalScript.checkpointNumber = 7;}
		if(Input.GetKeyDown(unlockHover)&&Input.GetKey(alt)){globalScript.hasHoverBoost = true;}
		if(Input.GetKeyDown(unlockFlashlight)&&Input.GetKey(alt)&&colliderScript != null)
		{
			globalScript.hasFlashlight = true;
			// This turns the light on directly and leaves globalScript.flashlightOn unchanged.
			colliderScript.flashlight.active = true;
			colliderScript.flashlightLight.active = true;
		}
		if(Input.GetKeyDown(unlockSpeed)&&Input.GetKey(alt)&&colliderScript != null)
		{
			globalScript.hasSpeedBoost = true;
			colliderScript.speedBooster.active = true;
		}
	}
}
