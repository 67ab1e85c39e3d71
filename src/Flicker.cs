/*
 * Endlessly toggles this object's light: on for a random 0.2 to 1 second, then off for 0.5 to 0.75
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Flicker : MonoBehaviour {
	public void Start () 
	{
		StartCoroutine(FlickerNow());
	}
	
	public IEnumerator FlickerNow () {
		while(true) {
			light.enabled = true;
			yield return new WaitForSeconds(Random.Range(0.2f, 1.0f));
			
			light.enabled = false;
			yield return new WaitForSeconds(Random.Range(0.5f, 0.75f));
		}

	}
}
