using UnityEngine;
using UnityEngine.UI;

public class AnimalDamage : MonoBehaviour
{
    public float animalLife;
    public AnimationClip dieAnim;
    public int animalKillReward;
    public bool targetKilling;
    Animation anim;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animation>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Any damage marks the animal as hit, so AnimalAiCollider starts chasing. This object must
    /// carry that component.
    /// </summary>
    public void AnimalDamaged(float damageAmount)
    {
        animalLife -= damageAmount;
        gameObject.GetComponent<AnimalAiCollider>().hitted = true;
        // A dead animal waiting to be removed is not killed, paid for or counted again.
        if (animalLife <= 0 && !GetComponent<AnimalAiCollider>().animalDie)
        {
            AnimalDie();
        }
    }

    public void AnimalDie()
    {
        GetComponent<AnimalAiCollider>().animalDie = true;
        anim.Play(dieAnim.name);
        Debug.Log(PlayerPrefs.GetInt(_Constants.totalCoins));
        // Coins are kept in PlayerPrefs. GetInt gives 0 for a missing key, so the first kill
        // counts up from 0.
        PlayerPrefs.SetInt(_Constants.totalCoins, PlayerPrefs.GetInt(_Constants.totalCoins)  + animalKillReward);
       Debug.Log(PlayerPrefs.GetInt(_Constants.totalCoins));
        if (targetKilling)
        {
            _Constants.killCounter++;
            // Asks EnemySpawning for the next enemy of the level.
            _Constants.regenerateEnemy = true;
            // Equality check: the level completes on the exact kill that reaches the totalEnemies
            // set by GameController.
            if (_Constants.killCounter == _Constants.totalEnemies)
            {
                _EventManager.GameCompleted();
            }
        }

        // The sound is chosen by exact GameObject name, so renaming an animal changes or silences
        // its death sound.
        GameObject.Find("SoundManager").GetComponent<SoundManager>().PlayAnimalSound(transform.gameObject.name);

        // Removal waits 3 seconds so the die clip can play.
        Destroy(gameObject, 3f);
    }
    void GameCompleted()
    {
        _EventManager.GameCompleted();
    }
}
