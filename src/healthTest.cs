/*
 * Finds the player a second after start and sizes a bar relative to the screen, then keeps the bar
 * width in step with healthBarLength.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class healthTest : MonoBehaviour
{
	public float barDisplay;
	public Vector2 pos;
	public Vector2 size;
	public Texture2D HealthEmpty;
	public Texture2D HealthFull;
	public int healthBarLength;
	public GameObject health;

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(1);
		health = GameObject.Find("(GJ)Player(Clone)");
		pos = new Vector2(Screen.width / 3,0);
		size = new Vector2(Screen.width / 20,Screen.height / 20);
	}

	public virtual void OnGUI()
	{
	}

	public virtual void Update()
	{
		if (healthBarLength >= 0)
		{
			// Negative lengths are ignored and keep the previous width.
			size.x = healthBarLength;
		}
	}
}
