using UnityEngine;

public class EnemyCreate : MonoBehaviour {
    public GameObject enemy;                // The enemy prefab to be spawned.
    public float spawnTime = 4f;            // How long between each spawn.
    public Transform[] spawnPoints;         // An array of the spawn points this enemy can spawn from.
	private GameObject[] enemyinscene;
    private int spawnPointIndex;
	private int maxEnemies=3;
	void Start()
	{
		// First spawn comes after spawnTime seconds; each Spawn schedules the next.
		Invoke ("Spawn", spawnTime);
	}

    void Spawn()
    {
        if (PlayerPrefs.GetInt(Utils.PLAYERSCORE) > 20)
        {
            spawnTime = 2f;
        }
        Invoke("Spawn", spawnTime);
        // The cap rises from 3 to 5 enemies once the score exceeds 5, or on any mission but
        // Mission1.
        if(PlayerPrefs.GetInt(Utils.PLAYERSCORE) > 5 || PlayerPrefs.GetString(Utils.CURRENT_MISSION) != "Mission1")
        {
            maxEnemies = 5;
        }
        // Counts live Enemy-tagged objects on each tick; nothing spawns while the cap is reached.
        enemyinscene = GameObject.FindGameObjectsWithTag("Enemy");
        if (enemyinscene.Length < maxEnemies)
        {
            // Find a random index between zero and one less than the number of spawn points.
            spawnPointIndex = Random.Range(0, spawnPoints.Length);
            // Create an instance of the enemy prefab at the randomly selected spawn point's position and rotation.
            Instantiate(enemy, spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation);
        }
    }
}
