/*
 * Prepares the gameplay scene from the shared level number: it resets the kill count, sets how
 * many enemies the level has, moves the player object to that level's start point and activates
 * that level's enemy group. Both arrays are indexed by level - 1, so they need one entry per level
 * counting from 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public GameObject[] playerPosiotns;
    public GameObject[] levelAnimies;
    public GameObject fps;

    // Use this for initialization
    void Start()
    {
        // Reset here because AnimalDie compares the running count to totalEnemies to end the
        // level.
        _Constants.killCounter = 0;
        // Levels outside 1 to 10 leave totalEnemies at its previous value.
        if (_Constants.level == 1)
        {
            _Constants.totalEnemies = 4;
        }
        else if (_Constants.level == 2)
        {
            _Constants.totalEnemies = 8;
        }
        else if (_Constants.level == 3)
        {
            _Constants.totalEnemies = 10;
        }
        else if (_Constants.level == 4)
        {
            _Constants.totalEnemies = 13;
        }
        else if (_Constants.level == 5)
        {
            _Constants.totalEnemies = 15;
        }
        else if (_Constants.level == 6)
        {
            _Constants.totalEnemies = 18;
        }
        else if (_Constants.level == 7)
        {
            _Constants.totalEnemies = 20;
        }
        else if (_Constants.level == 8)
        {
            _Constants.totalEnemies = 23;
        }
        else if (_Constants.level == 9)
        {
            _Constants.totalEnemies = 25;
        }
        else if (_Constants.level == 10)
        {
            _Constants.totalEnemies = 30;
        }

        // E.g. level 3 uses playerPosiotns[2] and levelAnimies[2].
        fps.transform.position = playerPosiotns[_Constants.level - 1].transform.position;

        levelAnimies[_Constants.level - 1].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
