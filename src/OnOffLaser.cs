/*
 * Toggles a laser's particle and collider transforms on and off on a repeating timer, and plays a
 * sound through AudioEffects each time it turns on.
 */
using System;
using UnityEngine;

[Serializable]
public class OnOffLaser : MonoBehaviour
{
	public AudioEffects audioEffectScript;
	public bool on = true;
	public float startDelay = 4f;
	public float betweenDelay = 4f;
	public Transform laserParticle;
	public Transform laserCollider;

	public virtual void Start()
	{
		// The int overload gives a whole-second delay from 1 to 10; objects whose name contains
		// Constant never toggle.
		startDelay = UnityEngine.Random.Range(1,11);
		audioEffectScript = GameObject.Find("AudioPlayer").GetComponent<AudioEffects>();
		if (!gameObject.name.Contains("Constant"))
		{
			InvokeRepeating("OnOff",startDelay,betweenDelay);
		}
	}

	public virtual void OnOff()
	{
		if (on == true)
		{
			on = false;
			laserParticle.active = false;
			laserCollider.active = false;
		}
		else
		{
			if (on == false)
			{
				on = true;
				laserParticle.active = true;
				laserCollider.active = true;
				audioEffectScript.LaserOn(gameObject);
			}
		}
	}
}
