/*
 * Moves the object back and forth forever between its start position and a point distance units
 * along x, y or z, taking fifty seconds per leg.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MovePlatform : MonoBehaviour
{
	public Vector3 pointB;
	public string moveDirection = "y";
	public int distance = 50;

	public virtual IEnumerator Start()
	{
		Vector3 pointA = transform.position;
		// Any other moveDirection value leaves pointB as set in the inspector.
		if (moveDirection == "x")
		{
			pointB = new Vector3(transform.position.x + distance,transform.position.y,transform.position.z);
		}
		if (moveDirection == "y")
		{
			pointB = new Vector3(transform.position.x,transform.position.y + distance,transform.position.z);
		}
		if (moveDirection == "z")
		{
			pointB = new Vector3(transform.position.x,transform.position.y,transform.position.z + distance);
		}
		while(true)
		{
			yield return StartCoroutine(MoveObject(transform,pointA,pointB,50));
			yield return StartCoroutine(MoveObject(transform,pointB,pointA,50));
		}
	}

	public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0;
		float rate = 1 / time;
		// With time 50, rate is 0.02, so at 60 frames per second i gains about 0.00033 per frame;
		// Lerp clamps the final overshoot to endPos.
		while(i < 1)
		{
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos,endPos,i);
			yield return null;
		}
	}
}
