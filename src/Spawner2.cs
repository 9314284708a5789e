  /*
   * Spawns enemies from random prefabs at random spawn points: Start creates amount_enemy of them
   * at once, and each frame that finds the static zombie_ups flag set creates one more and clears
   * the flag.
   */
  using UnityEngine; 

public class Spawner2 : MonoBehaviour {
	
	
	public Transform[] spawn_points;
	public GameObject[] enemy_prefabs;
	public float amount_enemy;
	 public int SpawnedCount;
	public static bool zombie_ups=false;
	void Start ()
	{
		Spawn();
		
	}
	
	
	void Update ()
	{if (zombie_ups) {
			GameObject newEnemy = enemy_prefabs[Random.Range(0, enemy_prefabs.Length)];
			Transform randomSpawnPoint = spawn_points[Random.Range(0, spawn_points.Length)];
			Instantiate (newEnemy, randomSpawnPoint.position, randomSpawnPoint.rotation);
			zombie_ups=false;
		}

	}

	void Spawn ()
	{
		SpawnedCount=0;
		
		// The int count is compared to a float, so a fractional amount rounds up, for example 2.5
		// gives 3 spawns.
		while (SpawnedCount<amount_enemy)
		{
			GameObject newEnemy = enemy_prefabs[Random.Range(0, enemy_prefabs.Length)];
			Transform randomSpawnPoint = spawn_points[Random.Range(0, spawn_points.Length)];
			Instantiate (newEnemy, randomSpawnPoint.position, randomSpawnPoint.rotation);
			SpawnedCount++;
		}
	}
}
