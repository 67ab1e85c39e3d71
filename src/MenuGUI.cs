/*
 * Draws a red menu button that loads the ShadowChaser scene when clicked.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuGUI : MonoBehaviour
{
	public GUISkin menuSkin;

	public virtual void OnGUI()
	{
		GUI.skin = menuSkin;
		// Integer font scaling: a width of 1132 gives 20, and a width of 566 gives 10.
		GUI.skin.button.fontSize = Screen.width * 20 / 1132;
		GUI.color = Color.red;
		if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 6,Screen.height / 2 + Screen.height / 4,Screen.width / 3,Screen.height / 5),"Enter the Shadows"))
		{
			Application.LoadLevel("ShadowChaser");
		}
	}
}
