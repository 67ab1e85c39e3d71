/*
 * Draws the title menu in IMGUI on a fixed 1024 by 768 design grid, scaled to the screen. The
 * first button fades out the music and loads the game scene. The second button shows a credits
 * page for five seconds, using the credits flag and CreditDelay.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuHud : MonoBehaviour
{
	public float standardResolutionX = 1024;
	public float standardResolutionY = 768;
	public float w;
	public float h;
	
	public Texture titleScreen;
	public Texture playButton;
	public Texture playButtonGlow;

	public GJMusic musicScript;
	
	public GUISkin menuSkin;
	public GUISkin menuSkin2;

	public bool credits;
	
	
	

	public virtual void Start()
	{
		// w and h are one percent of the design width and height, so every Rect below is given in
		// percent: w*42 means 42% across.
		w = standardResolutionX/100;
		h = standardResolutionY/100;
		
		musicScript = GameObject.Find("AudioPlayer").GetComponent<GJMusic>();
	}
	
	
	public virtual void Update()
	{
	}

	
	
	public virtual void OnGUI()
	{
		// This scales the design grid to the real screen each frame. At 2048 by 1536 both factors
		// are 2, so a w*16 = 163.84 wide button is drawn 327.68 pixels wide.
		GUI.matrix =  Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(Screen.width/standardResolutionX, Screen.height/standardResolutionY, 1)) ;
		
		if (!credits)
		{
			GUI.skin = menuSkin;
		
			GUI.DrawTexture(new Rect(w*0, h*0, w*100, h*100), titleScreen, ScaleMode.StretchToFill, true, 0);
		
			// The button text is empty, so each button is seen only through its skin: menuSkin
			// here, and menuSkin2 for the credits button.
			if (GUI.Button( new Rect(w*42, h*48f, w*16, h*8), string.Empty))
			{
				musicScript.fadeOutReady = true;
				Application.LoadLevel("(GJ)ScrapBot");
			}

			GUI.skin = menuSkin2;

			if (GUI.Button( new Rect(w*42, h*61.5f, w*16, h*8), string.Empty))
			{
				credits = true;
				// Because credits is set before the check below, the credits page starts drawing
				// in this same OnGUI pass. CreditDelay clears the flag after five seconds.
				StartCoroutine(CreditDelay() );
			}
		}
		
		if (credits)
		{
			GUI.skin = menuSkin;
			
			// This writes to the skin itself every frame, so its labels stay at size 50 after the
			// credits close.
			menuSkin.label.fontSize = 50;
			
			
			// Each credit is a magenta role heading with white names beneath it, in a left column
			// at x 0 and a right one at x 40 to 50. The color is left white at the end.
			GUI.color = Color.magenta;
			GUI.Label( new Rect(w*0, h*2, w*52, h*10), "Character/ModelDesign" );
			GUI.color = Color.white;
			GUI.Label( new Rect(w*0, h*12, w*50, h*10), "Sam Rivera" );
			
			GUI.color = Color.magenta;
			GUI.Label( new Rect(w*0, h*27, w*50, h*10), "Level Design" );
			GUI.color = Color.white;
			GUI.Label( new Rect(w*0, h*37, w*50, h*10), "Jordan Blake" );
			
			GUI.color = Color.magenta;
			GUI.Label( new Rect(w*0, h*52, w*50, h*10), "Programing" );
			GUI.color = Color.white;
			GUI.Label( new Rect(w*0, h*62, w*50, h*10), "Casey Morgan" );
			
			GUI.color = Color.magenta;
			GUI.Label( new Rect(w*0, h*77, w*50, h*10), "Music Composition" );
			GUI.color = Color.white;
			GUI.Label( new Rect(w*0, h*87, w*50, h*10), "Taylor Quinn" );
			
			GUI.color = Color.magenta;
			GUI.Label( new Rect(w*50, h*2, w*50, h*10), "2D Design" );
			GUI.color = Color.white;
			GUI.Label( new Rect(w*50, h*12, w*50, h*10), "Riley Brooks" );

			GUI.color = Color.magenta;
			GUI.Label( new Rect(w*40, h*27, w*60, h*15), "Thinktank Members/Playtesters" );
			GUI.color = Color.white;
			GUI.Label( new Rect(w*40, h*42, w*60, h*10), "Drew Hollis" );
			GUI.Label( new Rect(w*40, h*52, w*60, h*10), "Jamie Fenwick" );
		}
	}
	
	
	public virtual IEnumerator  CreditDelay()
	{
		yield return new WaitForSeconds(5);
		credits = false;
	}
	
	
	
	

}
