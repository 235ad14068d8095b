/*
 * Spawns the current level's enemies at the child positions of that level's spawn-point root:
 * three at start, then one more each time the shared regenerateEnemy flag is raised, until counter
 * reaches totalEnemies. counter is both the number spawned and the index of the next spawn child.
 */
using UnityEngine;

public class EnemySpawning : MonoBehaviour
{
    public GameObject[] LevelBaseEnemies;
    public GameObject[] enemyPrefab;

    private int counter = 0;


    // Use this for initialization
    void Start()
    {
        while (counter < 3)
        {
            // Random.Range with int bounds excludes the upper value, so only the first two prefabs
            // are picked here.
            int r = Random.Range(0, 2);
            Instantiate(enemyPrefab[r], LevelBaseEnemies[_Constants.level - 1].transform.GetChild(counter).transform.position, Quaternion.identity);
            counter++;

        }
    }
    // Update is called once per frame
    void Update()
    {
        if (_Constants.regenerateEnemy)
        {
            // Cleared before the check so one raised flag yields at most one spawn.
            _Constants.regenerateEnemy = false;
            // E.g. level 1 with 4 enemies: 3 at start, a fourth after the first kill, then none.
            if (counter < _Constants.totalEnemies)
            {
                int i = Random.Range(0, enemyPrefab.Length);
                Instantiate(enemyPrefab[i], LevelBaseEnemies[_Constants.level - 1].transform.GetChild(counter).transform.position, Quaternion.identity);
                counter++;
            }
        }
    }
}
