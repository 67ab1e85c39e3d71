/*
 * Runs the player's hover and speed boosts from keyboard input, mostly by writing speed and
 * gravity on the Move component. Update spends hover fuel while space is held and keeps it between
 * 0 and 10. Starting and stopping hover swaps objects on and off and overwrites gravity. Stopping
 * also starts a delayed gravity restore, which checks boostsInUse, hoverBoostInUse and
 * speedBoostOn to pick the final value.
 */
using UnityEngine;
using System.Collections;

public class Abilities : MonoBehaviour
{
	public GlobalScript globalScript;
	public Move moveScript;
	public GameObject flashlight;
	public GameObject flashlightLight;
	///////////////////////////////BOOST
	public GameObject speedBooster;
	public GameObject speedBoostPassive;
	public GameObject speedBoostActive;
	public float hoverBoostFuel = 10;
	public GameObject hover1;
	public GameObject hover2;
	public GameObject hover3;
	public GameObject hover4;
	public GameObject hoverBoost1;
	public GameObject hoverBoost2;
	public GameObject hoverBoost3;
	public GameObject hoverBoost4;
	public GameObject hoverBoostLight;
	public GameObject hoverBoostReturnLight;
	public GameObject missileLauncher;
	public bool speedBoostOn = false;
	public bool hoverBoostInUse = false;
	public int boostsInUse = 0;
	public bool flashlightOn = false;
	public void Start()
	{
		// Both lookups need objects named exactly GlobalObject and (GJ)Player(Clone) to exist when
		// Start runs.
		globalScript = GameObject.Find("GlobalObject").GetComponent<GlobalScript>();
		moveScript = GameObject.Find("(GJ)Player(Clone)").GetComponent<Move>();
	}
	public float grav = 15000;
	public void Update()
	{
		if(globalScript.hasHoverBoost)//hover boost
		{
			// Holding space spends 0.2 fuel per frame, but the refill below still adds 0.1, so the
			// net drain is 0.1 per frame and a full tank of 10 lasts about 100 frames.
			if(Input.GetKey("space")&&!(hoverBoostFuel <= 0))
			{
				hoverBoostInUse = true;
		   		HoverBoostActivate();
		   		hoverBoostFuel -= 0.2f;
			}
			// Once fuel goes negative, hover is cut and fuel is set to 0. On the next frame it
			// refills to 0.1, which is enough for a held space to turn hover on again.
			if(hoverBoostFuel < 0)
			{
				hoverBoostInUse = false;
		   		HoverBoostDeactivate();
		   		hoverBoostFuel = 0;
			}else if(hoverBoostFuel < 10)
			{
				hoverBoostFuel += 0.1f;
			}
			if(hoverBoostFuel > 10)
			{
				hoverBoostFuel = 10;
			}
		   	if (Input.GetKeyUp ("space"))
			{
		   		HoverBoostDeactivate();
			}
		}
		if(globalScript.hasSpeedBoost&&Input.GetKeyDown(KeyCode.E))
		{
		   	print("asdfasd");
		   	StartCoroutine(SpeedBoostActivate());
		}
	}
	
	public IEnumerator SpeedBoostActivate()
	{
		// speedBoostOn stops boosts from stacking, so pressing E or the HUD button during the
		// three seconds does nothing. Speed and gravity are undone by relative amounts, not reset.
		if(speedBoostOn == false)
		{
			speedBoostOn = true;
		   	speedBoostPassive.active = true;
			moveScript.speed += 100;
			moveScript.gravity -= 10000;
			yield return new WaitForSeconds(3);
			moveScript.speed -= 100;
			moveScript.gravity += 10000;
			speedBoostPassive.active = false;
			speedBoostOn = false;
	   	}
	}
	public IEnumerator SpeedBoostResetDelay()
	{
		yield return new WaitForSeconds(1.5f);
		moveScript.gravity = grav;
		hoverBoostReturnLight.active = false;
	}
	/// <summary>
	/// Runs on every frame that space is held, and sets gravity to grav * -0.1, which is -1500 with
	/// the default 15000.
	/// </summary>
	public void HoverBoostActivate()
	{
		hoverBoost1.active = true;
		hoverBoost2.active = true;
		hoverBoost3.active = true;
		hoverBoost4.active = true;
		
		hover1.active = false;
		hover2.active = false;
		hover3.active = false;
		hover4.active = false;
		
		hoverBoostLight.active = true;
		hoverBoostReturnLight.active = false;
		
		moveScript.gravity = grav * -0.1f;
	}
	/// <summary>
	/// Each call starts its own reset delay, including the call on key release after the fuel has
	/// already run out.
	/// </summary>
	public void HoverBoostDeactivate()
	{
		hoverBoostInUse = false;
		hoverBoost1.active = false;
		hoverBoost2.active = false;
		hoverBoost3.active = false;
		hoverBoost4.active = false;
		
		hover1.active = true;
		hover2.active = true;
		hover3.active = true;
		hover4.active = true;
		
		hoverBoostLight.active = false;
		hoverBoostReturnLight.active = true;
		
		// After hovering, gravity stays at one eighth (1875) for 1.5 seconds, then returns to
		// the gravity zone's value.
		moveScript.gravity = grav / 8;
		StartCoroutine(HoverGravityResetDelay());
	}
	/// <summary>
	/// boostsInUse counts overlapping delays, so only the last one still pending restores gravity,
	/// and only if hover is not active again by then. It restores the gravity zone's value (3000 in
	/// a slow zone), less the 10000 that a running speed boost gives back when it ends.
	/// </summary>
	public IEnumerator HoverGravityResetDelay()
	{
		boostsInUse++;
		yield return new WaitForSeconds(1.5f);
		boostsInUse--;
		if(boostsInUse <= 0&&!hoverBoostInUse)
		{
			boostsInUse = 0;
			moveScript.gravity = (moveScript.gravityNormal ? grav : 3000) - (speedBoostOn ? 10000 : 0);
			hoverBoostReturnLight.active = false;
		}
	}
	/// <summary>
	/// Only copies globalScript.flashlightOn onto flashlightLight, so the caller must flip that
	/// flag first, as the HUD button does.
	/// </summary>
	public void FlashlightActivate()
	{
		print("11111");
		
		if(globalScript.flashlightOn)
		flashlightLight.active = true;
		print("2222");
		if(globalScript.flashlightOn == false) 
		flashlightLight.active = false;
	}
}
