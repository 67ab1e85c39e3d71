/*
 * Moves a projectile and resolves its hits. Start gives it one velocity change along its forward
 * axis and schedules its destruction after despawnTime seconds. Hitting an Enemy always removes
 * the projectile, but it removes the enemy only for the three named spider clones. Hitting
 * Environment leaves a particle at the projectile.
 */
using UnityEngine;

public class AttackTravel : MonoBehaviour
{
	public float impulse = 100;
	public float despawnTime = 10;
	public bool blowUp = false;
	public GameObject enemyFast;
	public Transform collisionParticle;
	public Transform particle;
	public GameObject deadScorpion;
	

	public void Start() 
	{
		// VelocityChange ignores mass, so an impulse of 100 adds exactly 100 units per second.
		rigidbody.AddForce(transform.forward * impulse, ForceMode.VelocityChange);
		Despawn(despawnTime);
	}
	
	public void OnCollisionEnter (Collision other)
	{
		if(other.gameObject.tag == "Enemy")
		{
			Destroy(gameObject);
			if(other.gameObject.name == "ScorpionSpider(Clone)")
			{
				Instantiate(deadScorpion, new Vector3(other.transform.position.x, 0, other.transform.position.z), Quaternion.Euler(90,0,180));
				Destroy(other.gameObject);
			}
			else if(other.gameObject.name == "basicSpider(Clone)"
			||other.gameObject.name == "FastSpider(Clone)")
			{
				Instantiate(collisionParticle, other.transform.position, other.transform.rotation);
				Destroy(other.gameObject);
			}
		}
		if(other.gameObject.tag == "Environment")
		{
			Instantiate(collisionParticle, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
	
	public void Despawn(float waitFor)
	{
		Destroy(gameObject , waitFor);
	}
}
