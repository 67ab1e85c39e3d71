/*
 * Destroys its own game object lifeTime seconds after it starts, two by default.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Suicide : MonoBehaviour
{
	public float lifeTime = 2f;

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(lifeTime);
		UnityEngine.Object.Destroy(gameObject);
	}
}
