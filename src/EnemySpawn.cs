using UnityEngine;

/// <summary>
/// Spawns a copy of the enemy prefab at the spawn point on a frame-count timer.
/// </summary>
public class EnemySpawn : MonoBehaviour
{
    public Transform spawnPoint;
    public GameObject Capsule;
    public int spawnTime =10;
    private int currentTime = -1;

    public void spawnEnemy()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Starting at -1 spawns on the first frame; afterwards every spawnTime + 2 frames, e.g. 12
        // frames for 10.
        if (currentTime-- < 0)
        {
            currentTime = spawnTime;
            Instantiate(Capsule, spawnPoint.position, Quaternion.identity);
        }
    }
}
