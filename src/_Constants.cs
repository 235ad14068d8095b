/*
 * Static shared state that passes data between scenes and scripts: the chosen level, enemy totals
 * and kill count, game-state flags, the selected weapons and PlayerPrefs key names. Statics keep
 * their values across scene loads, so values such as killCounter are reset by the scripts that use
 * them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class _Constants : MonoBehaviour
{
    public static bool timeUp;
    public static bool once;
    /// <summary>
    /// Level numbers start at 1; scripts index their arrays with level - 1.
    /// </summary>
    public static int level = 1;
    public static bool GameCompleted;
    public static bool GamePaused;
    public static bool GameFailed;

    /// <summary>
    /// Overwritten by GameController.Start for levels 1 to 10.
    /// </summary>
    public static int totalEnemies = 4;

    public static string autoShoot = "autoShoot";
    public static int killCounter;

    public static bool AmmoFinish;

    public static SniperType constSelectedSniper;
    public static RiflesType constSelectedRifle;
    public static Pistols constSelectedPistol;
    public static GunType constSelectedGunType;

    public static string LastLevelUnLock = "LastLevelUnLock";

    /// <summary>
    /// Raised by AnimalDie on a target kill and cleared by EnemySpawning.Update, which spawns at
    /// most one enemy per raise.
    /// </summary>
    public static bool regenerateEnemy;

    public static int constSelectedGunNumber;

    /// <summary>
    /// PlayerPrefs key for the coin total to which AnimalDie adds kill rewards.
    /// </summary>
    public static string totalCoins = "totalCoins";

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
