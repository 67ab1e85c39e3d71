/*
 * Spawns enemy waves as this object passes through named trigger markers, and loads the next scene
 * at the LEVELTRANSITION marker. Each EnemySpawn marker is destroyed before its enemies are
 * created, so each wave spawns only once. Spawn positions are either fixed world coordinates or
 * random whole numbers within set ranges.
 */
using UnityEngine;

[System.Serializable]
public class EnemySpawns : MonoBehaviour
{
	/// <summary>
	/// These are the prefabs the waves clone. fastSpider appears only in waves 4 and 5, and
	/// scorpionSpider is always placed at fixed points.
	/// </summary>
	public GameObject enemy1;
	public GameObject scorpionSpider;
	public GameObject fastSpider;
		
		
	public virtual void Start()
	{
	}
	
	
	public virtual void Update()
	{
	}
	
	
	/// <summary>
	/// Markers are matched by exact object name, not by tag, so they must be named EnemySpawn1 to
	/// EnemySpawn7.
	/// </summary>
	public virtual void OnTriggerEnter( Collider other  )
	{
		if (other.gameObject.name == "EnemySpawn1")
		{

			Destroy(other.gameObject);
			Instantiate(scorpionSpider, new Vector3(130f, 5f, 190f), Quaternion.Euler(90,0,180) );

			for (int i = 0; i < 3; i++ )
			{
				// Random.Range with int arguments excludes the maximum. Here x falls in 54..127
				// and z in 105..169, both whole numbers, and the same holds for every ranged spawn
				// below.
				Instantiate(enemy1, new Vector3(Random.Range(54, 128), 0f, Random.Range(105, 170) ), Quaternion.identity );
			}

		}
		
		if (other.gameObject.name  == "EnemySpawn2")
		{
			Destroy(other.gameObject);
			// These four have fixed positions: 1 + 4 scorpions across the first two waves, each
			// with the same rotation.
			Instantiate(scorpionSpider, new Vector3(200f, 5f, 300f), Quaternion.Euler(90,0,180) );
			Instantiate(scorpionSpider, new Vector3(260f, 5f, 360f), Quaternion.Euler(90,0,180) );
			Instantiate(scorpionSpider, new Vector3(160f, 5f, 260f), Quaternion.Euler(90,0,180) );
			Instantiate(scorpionSpider, new Vector3(230f, 5f, 530f), Quaternion.Euler(90,0,180) );

			for (int i = 0; i < 5; i++ )
			{
				Instantiate(enemy1, new Vector3(Random.Range(80, 220), 0f, Random.Range(530, 570) ), Quaternion.identity );
			}
		}
		
		if (other.gameObject.name  == "EnemySpawn3")
		{
			Destroy(other.gameObject);
			Instantiate(scorpionSpider, new Vector3(170f, 5f, 640f), Quaternion.Euler(90,0,180) );
			Instantiate(scorpionSpider, new Vector3(170f, 5f, 710f), Quaternion.Euler(90,0,180) );
			
			for (int i = 0; i < 10; i++ )
			{
				Instantiate(enemy1, new Vector3(Random.Range(160, 240), 0f, Random.Range(430, 510) ), Quaternion.identity );
			}
		}
		
		if (other.gameObject.name == "EnemySpawn4")
		{
			Destroy(other.gameObject);
			
			for (int i = 0; i < 8; i++ )
			{
				// All eight fast spiders and ten enemy1 clones share x = 170 and are spread along
				// z from 650 to 839, so this wave forms a single line.
				Instantiate(fastSpider, new Vector3(170f, 0f, Random.Range(650, 840) ), Quaternion.Euler(270,270,0) );
			}
				
			for (int i = 0; i < 10; i++ )
			{
				Instantiate(enemy1, new Vector3(170f, 0f, Random.Range(650, 840) ), Quaternion.identity );
			}
		}
		
	
		
		if (other.gameObject.name == "EnemySpawn5")
		{
			Destroy(other.gameObject);
			
			for (int i = 0; i < 8; i++ )
			{
				Instantiate(fastSpider, new Vector3(Random.Range(55, 230), 0f, Random.Range(890, 1025) ), Quaternion.Euler(270,270,0)  );
			}
				
			for (int i = 0; i < 15; i++ )
			{
				Instantiate(enemy1, new Vector3(Random.Range(55, 230), 0f, Random.Range(890, 1025) ), Quaternion.identity );
			}
		}
		
		
		
		if (other.gameObject.name == "EnemySpawn6")
		{
			Destroy(other.gameObject);
			
			// These four sit at height 0, while waves 1 to 3 place scorpionSpider at height 5.
			Instantiate(scorpionSpider, new Vector3(60f, 0f, 1130f), Quaternion.Euler(90,0,180) );
			Instantiate(scorpionSpider, new Vector3(255f, 0f, 1130f), Quaternion.Euler(90,0,180) );
			Instantiate(scorpionSpider, new Vector3(215f, 0f, 1180f), Quaternion.Euler(90,0,180) );
			Instantiate(scorpionSpider, new Vector3(130f, 0f, 1180f), Quaternion.Euler(90,0,180) );
			
			// This creates twelve clones in a column at x = 220, spaced 30 apart from z = 1450 to
			// 1780: (1780 − 1450) / 30 = 11 gaps.
			Instantiate(enemy1, new Vector3(220f, 0f, 1450f), Quaternion.identity );
			Instantiate(enemy1, new Vector3(220f, 0f, 1480f), Quaternion.identity );
			Instantiate(enemy1, new Vector3(220f, 0f, 1510f), Quaternion.identity );
			Instantiate(enemy1, new Vector3(220f, 0f, 1540f), Quaternion.identity );
			Instantiate(enemy1, new Vector3(220f, 0f, 1570f), Quaternion.identity );
			Instantiate(enemy1, new Vector3(220f, 0f, 1600f), Quaternion.identity );
			Instantiate(enemy1, new Vector3(220f, 0f, 1630f), Quaternion.identity );
			Instantiate(enemy1, new Vector3(220f, 0f, 1660f), Quaternion.identity );
			Instantiate(enemy1, new Vector3(220f, 0f, 1690f), Quaternion.identity );
			Instantiate(enemy1, new Vector3(220f, 0f, 1720f), Quaternion.identity );
			Instantiate(enemy1, new Vector3(220f, 0f, 1750f), Quaternion.identity );
			Instantiate(enemy1, new Vector3(220f, 0f, 1780f), Quaternion.identity );
		}
		
		
		
		if (other.gameObject.name == "EnemySpawn7")
		{
			Destroy(other.gameObject);
			
			
			// This creates two columns of eight, at x = 230 and x = 190, each spread randomly over
			// z 1260..1799.
			for (int i = 0; i < 8; i++ )
			{
				Instantiate(enemy1, new Vector3(230f, 0f, Random.Range(1260, 1800) ), Quaternion.identity );
			}
			
			for (int i = 0; i < 8; i++ )
			{
				Instantiate(enemy1, new Vector3(190f, 0f, Random.Range(1260, 1800) ), Quaternion.identity );
			}
		}
		
		
		// This marker is not destroyed. LoadLevel replaces the scene by name, so that name must be
		// listed in the build settings.
		if (other.gameObject.name == "LEVELTRANSITION")
		{
			
			Application.LoadLevel("ShadowChaser2");
		}
		
		
	}
}
