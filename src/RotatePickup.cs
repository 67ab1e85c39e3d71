/*
 * Spins the object about its y axis at 50 degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class RotatePickup : MonoBehaviour
{

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.Rotate(0,50 * Time.deltaTime,0);
	}
}
