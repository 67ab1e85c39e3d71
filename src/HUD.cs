using UnityEngine;
using System.Collections;

/// <summary>
/// Draws the ability bar, death count and ability buttons in a fixed 1024x768 layout scaled to the
/// real screen.
/// </summary>
public class HUD : MonoBehaviour
{
	public float standardResolutionX = 1024;    //The screen resolution that you designed
	public float standardResolutionY = 768;    //it can be anything but you NEED to design the HUD in one resolution ONLY
	public float w;                            //scaling for screen width
	public float h;                            //scaling for screen height
	public GlobalScript globalScript;
	public Abilities abilityScript;
	public Move move;
	public AttackNStats attack;
	public bool showHoverInfo = false;
	public bool showSpeedInfo = false;
	public bool showFlashlightInfo = false;
	public Texture abilityBar;
	public Texture fuelBar;
	public Texture flashlightTex;
	public Texture speedBoostTex;
	public Texture hoverBoostTex;
	public Texture missileLauncherTex;
	public int deaths;
	public object playerSpeed;
	public object attackSpeed;
	public object healthMax;

	public GUISkin abilitySkin;




	public void Start ()
	{
		// w and h are 1% of the design resolution, not of the real screen; with 1024x768, w is
		// 10.24 and h is 7.68. The GUI matrix in OnGUI does the scaling.
		w = standardResolutionX/100;    //calculate what 1% of the width is in YOUR resolution
		h = standardResolutionY/100;    //calculate what 1% of the height is in YOUR resolution
		// Survives scene loads, but the player components are found only once here.
		DontDestroyOnLoad(gameObject);
		globalScript = GameObject.Find("GlobalObject").GetComponent<GlobalScript>();
		abilityScript = GameObject.Find("(GJ)Player(Clone)").GetComponent<Abilities>();
		move = GameObject.Find("(GJ)Player(Clone)").GetComponent<Move>();
		attack = GameObject.Find("(GJ)Player(Clone)").GetComponent<AttackNStats>();
	}

	public void Update () 
	{
		playerSpeed = move.speed;
		attackSpeed = attack.attackDelay;
		healthMax = attack.maxHealth;
	}

	public void OnGUI () {
		
		// Scales everything drawn below from design pixels to the screen; at 2048x1536 every
		// rectangle doubles.
		GUI.matrix = Matrix4x4.TRS (
				   new Vector3 (0, 0, (0)), Quaternion.identity, //0 optional use for panning
				   new Vector3 (Screen.width/standardResolutionX,
							Screen.height/standardResolutionY,1));
		GUI.skin = abilitySkin;
		
		//Hover bar color
		if(globalScript.hasHoverBoost)
		{
			// The fuel bar shrinks from the top: each unit of missing fuel moves the top down 10
			// and reduces the height by 10, so the bottom edge stays fixed. At fuel 4 the top is
			// h*86+60.
			GUI.DrawTexture(new Rect(w *23,h *86 + 10 * (10 - abilityScript.hoverBoostFuel),w *4,h*13 - 10 * (10 - abilityScript.hoverBoostFuel)) ,fuelBar ,ScaleMode.StretchToFill, true ,0);
		}
		
		
		// Drawn after the fuel bar so the bar frame sits on top of it.
		GUI.DrawTexture(new Rect(w*20,h*80,w*60,h*20) , abilityBar ,ScaleMode.StretchToFill, true ,0);
		GUI.skin.label.fontSize = 30;
		GUI.Label(new Rect(w*2,h*5,w*15,h*10), "Deaths: " + deaths);
		//modifications for the game text
		GUI.skin.label.fontSize = 50;
		GUI.color = Color.cyan;
		
		// All three info messages share one rectangle, so if several are set they overlap.
		if(showHoverInfo)
		{
			GUI.Label(new Rect(w*10,h*2,w*80,h*10), "SPACEBAR activates your jetpack!");
		}
		if(showSpeedInfo)
		{
			GUI.Label(new Rect(w*10,h*2,w*80,h*10), "Pressing E activates your speedpack!");
		}
		if(showFlashlightInfo)
		{
			GUI.Label(new Rect(w*10,h*2,w*80,h*10), "You have aquired a handy flashlight!");
		}
		GUI.color = Color.white;
		// The flag is toggled before FlashlightActivate is called because that method reads
		// globalScript.flashlightOn.
		if(globalScript.hasFlashlight&&GUI.Button(new Rect(w*28 ,h*85.5f,w*7.5f, h*13) , flashlightTex))
		{
			if(globalScript.flashlightOn)
			{
				globalScript.flashlightOn = false;
				abilityScript.FlashlightActivate();
				print("++++++");
			}
			else if(globalScript.flashlightOn == false)
			{
				globalScript.flashlightOn = true;
				abilityScript.FlashlightActivate();
				print("-------");
			}
		}
		if(globalScript.hasSpeedBoost&&GUI.Button(new Rect(w*41 ,h*85.5f,w*7.5f, h*13) , speedBoostTex ))
		{
			StartCoroutine(abilityScript.SpeedBoostActivate());
		}
		if(globalScript.hasHoverBoost&&GUI.Button(new Rect(w*35 ,h*85.5f,w*7.5f, h*13) , hoverBoostTex ))
		{
		}
		
		// Uses the same rectangle as the flashlight button.
		if(globalScript.hasMissileLauncher&&GUI.Button(new Rect(w*28 ,h*85.5f,w*7.5f, h*13) , missileLauncherTex))
		{
		
		}
	}

	/// <summary>
	/// These coroutines clear their flag after five seconds; Collisions sets it and starts them
	/// when the pickup is taken.
	/// </summary>
	public IEnumerator ShowHoverInfo()
	{
		yield return new WaitForSeconds(5);
		showHoverInfo = false;
	}

	public IEnumerator ShowSpeedInfo()
	{
		yield return new WaitForSeconds(5);
		showSpeedInfo = false;
	}

	public IEnumerator ShowFlashlightInfo()
	{
		yield return new WaitForSeconds(5);
		showFlashlightInfo = false;
	}
}
