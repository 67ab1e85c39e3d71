/*
 * Sets up a laser once at start. It picks a random side, shifts the attack point along one local
 * axis, then stretches a collider and aims a particle stream between this object and that point.
 */
using UnityEngine;

[System.Serializable]
public class LaserDirected : MonoBehaviour
{
	public int r;
	
	public float targetDistance;
	public int direction;
	
	public GameObject attackPoint;
	public GameObject laserCollider;
	public GameObject particleLaunch;
	public GameObject launcher;
	
	public virtual void Start()
	{
		this.particleLaunch.transform.position = this.launcher.transform.position;
		
		// Int Random.Range excludes the maximum, so r is 0 or 1: 0 adds targetDistance and 1
		// subtracts it.
		r = Random.Range(0, 2 );
		
		Vector3 attackPosition;
		Vector3 colliderScale;
		
		// A direction of 1 shifts local x and 2 shifts local y. Any other value leaves the attack
		// point where it is.
		if (direction == 1)
		{
			if (r == 0)
			{
				attackPosition = attackPoint.transform.localPosition;
				attackPosition.x = attackPoint.transform.localPosition.x + targetDistance; 
				attackPoint.transform.localPosition = attackPosition;
				
			}
			
			if (r == 1)
			{
				attackPosition = attackPoint.transform.localPosition;
				attackPosition.x = attackPoint.transform.localPosition.x - targetDistance; 
				attackPoint.transform.localPosition = attackPosition;
				
			}
		}
		
		
		if (direction == 2)
		{
			if (r == 0)
			{
				attackPosition = attackPoint.transform.localPosition;
				attackPosition.y = attackPoint.transform.localPosition.y + targetDistance; 
				attackPoint.transform.localPosition = attackPosition;
				
			}
			
			if (r == 1)
			{
				attackPosition = attackPoint.transform.localPosition;
				attackPosition.y = attackPoint.transform.localPosition.y - targetDistance; 
				attackPoint.transform.localPosition = attackPosition;
				
			}
		}
		
		
		
		// The collider goes to the midpoint of the two world positions. For example, this object
		// at (0,0,0) and the attack point at (10,0,0) give (5,0,0).
		laserCollider.transform.position = attackPoint.transform.position + (this.transform.position - attackPoint.transform.position)/2; 
		
		var distance = Vector3.Distance(this.transform.position, attackPoint.transform.position);
		
		// Particle lifetime scales with the beam's length: a distance of 250 gives 0.5 seconds.
		particleLaunch.particleSystem.startLifetime = distance/500;
		

		// Lasers tagged PillarLaser get a quarter of the distance as their y scale (40 gives 10);
		// all others get the full distance.
		if (this.transform.gameObject.tag == "PillarLaser")
		{
			print(this.transform.gameObject.name + "   1");
			colliderScale = laserCollider.transform.localScale;
			colliderScale.y = distance/4;
			laserCollider.transform.localScale = colliderScale;
		}
		else
		{
			print(this.transform.gameObject.name + "   2");
			colliderScale = laserCollider.transform.localScale;
			colliderScale.y = distance;
			laserCollider.transform.localScale = colliderScale;
		}
		
		
		
		
		// Only the particle emitter is turned toward the attack point; the collider's rotation is
		// left unchanged.
		this.particleLaunch.transform.LookAt(attackPoint.transform);
		
		
	}
	
	
	public virtual void Update()
	{
		
		var duration = Random.Range(0.1f, 1.5f );
		var attackRate = Random.Range(0.1f, 1.5f );
	}
	
	
	

}
