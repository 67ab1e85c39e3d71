/*
 * Handles the player's attacks, health and pickup upgrades. A left click spawns the attack prefab
 * at attackSpawn, and setAttackState then blocks firing for attackDelay seconds. A pickup trigger
 * is destroyed and gives one health plus one random upgrade. An Enemy collision destroys the enemy
 * and costs one health. OnGUI shows a notice for the latest upgrade until
 * removeUpgradeNotification clears justUpgraded.
 */
using UnityEngine;
using System.Collections;

public class AttackNStats : MonoBehaviour
{
	public GameObject attackSpawn;
	public GameObject attack;
	public float attackDelay = 1.0f;
	public bool attackReady = true;
	public float upgrade;
	public float maxHealth = 5;
	public float playerHealth = 5;
	public string justUpgraded = "";
	public int upgradeNotifications = 0;
	public GUISkin UpgradeNotification;
	public Transform collisionParticle;
	public Move move;
	
	public void Start()
	{
		move = GameObject.Find("(GJ)Player(Clone)").GetComponent<Move>();
		playerHealth = maxHealth;
	}
	public object playerSpeed;
	public void Update() 
	{
		playerSpeed = move.speed;
		//attack
		if(Input.GetMouseButtonDown(0)&& attackReady == true) 
		{
			Instantiate(attack, attackSpawn.transform.position, attackSpawn.transform.rotation);
			StartCoroutine(setAttackState());
		}
		// Health is capped only from above, so a pickup at full health adds 1 that is removed on
		// the next frame. Nothing here stops it going below zero.
		if(playerHealth >= maxHealth)
		{
			playerHealth = maxHealth;
		}
	}
	
	public void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "pickup")
		{
			Destroy(other.gameObject);
			// The int overload of Random.Range excludes the maximum, so upgrade is 1, 2 or 3, one
			// per branch of GetUpgrade.
			upgrade = Random.Range(1, 4);
			//health
			playerHealth += 1;
			GetUpgrade();
		}
	}
	
	public void OnCollisionEnter (Collision collision)
	{
		if(collision.gameObject.tag == "Enemy")
		{
			Destroy(collision.gameObject);
			Instantiate(collisionParticle, collision.transform.position, collision.transform.rotation);
			playerHealth -= 1;
		}
	}
	
	public void GetUpgrade()
	{
		if(upgrade == 1) //speed
		{
			move.speed = move.speed + 2;
			justUpgraded = "speed";
			StartCoroutine(removeUpgradeNotification());

		}
		if(upgrade == 2) //fire rate
		{
			// Nothing bounds this, so five fire-rate upgrades from 1.0 bring the delay to about
			// zero.
			attackDelay -= 0.2f;
			justUpgraded = "attackDelay";
			StartCoroutine(removeUpgradeNotification());
		}
		if(upgrade == 3) //health
		{
			maxHealth += 1;
			justUpgraded = "maxHealth";
			StartCoroutine(removeUpgradeNotification());
		}
	}
	
	public void OnGUI()
	{
		GUI.skin = UpgradeNotification;
		
		// Font size scales with screen width, for example 1920 * 20 / 1132 = 33 in integer
		// division.
		GUI.skin.label.fontSize = Screen.width * 20 / 1132;
		if(justUpgraded == "maxHealth")
		{
			
			GUI.color = Color.cyan;
			GUI.Label(new Rect(Screen.width/2 + Screen.width/10, Screen.height/10*9, Screen.width/2, Screen.height/10), 
			"Maximum Health Upgraded");
		}
		if(justUpgraded == "speed")
		{
			GUI.color = Color.yellow;
			GUI.Label(new Rect(Screen.width/2 + Screen.width/10, Screen.height/10*9, Screen.width/2, Screen.height/10), 
			"Movement Speed Upgraded");
		}
		if(justUpgraded == "attackDelay")
		{
			GUI.color = Color.white;
			GUI.Label(new Rect(Screen.width/2 + Screen.width/10, Screen.height/10*9, Screen.width/2, Screen.height/10), 
			"Attack Speed Upgraded");
		}
	}
	
	/// <summary>
	/// Every upgrade starts its own seven-second timer; upgradeNotifications counts them, so only
	/// the last one clears the notice.
	/// </summary>
	public IEnumerator removeUpgradeNotification()
	{
		upgradeNotifications++;
		yield return new WaitForSeconds(7);
		upgradeNotifications--;
		if(upgradeNotifications == 0)
		{
			justUpgraded = "";
		}
	}
	
	public IEnumerator setAttackState()
	{
		attackReady = false;
		yield return new WaitForSeconds(attackDelay);
		attackReady = true;
	}
}
