/*
 * Spins the object about y each frame, at -50 degrees per second if its name contains Fast,
 * otherwise at 10.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateLaser : MonoBehaviour
{

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (gameObject.name.Contains("Fast"))
		{
			transform.Rotate(0,-50 * Time.deltaTime,0);
		}
		if (!gameObject.name.Contains("Fast"))
		{
			transform.Rotate(0,10 * Time.deltaTime,0);
		}
	}
}
