/*
 * Runs the level-select screen. On start it makes sure level progress exists in PlayerPrefs, hides
 * the lock child of each unlocked button and highlights the last unlocked level, which also
 * becomes the shared level. Button handlers change the highlighted level, load the gameplay or
 * weapon scene, or unlock a level through a rewarded video. Progress comes from the
 * _Constants.LastLevelUnLock key and from per-level keys named "Level" plus a zero-based index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
    string st;
    public GameObject loading;

    public AudioClip buttonSound;
    public AudioSource aud;
    int lastunlock;
    public GameObject[] levels;
    public GameObject[] hover;

    string levelNumber;

    // Use this for initialization
    void Start()
    {
        loading.SetActive(false);
        aud = GetComponent<AudioSource>();

        for (int i = 0; i < hover.Length; i++)
        {
            hover[i].SetActive(false);
        }

        // First run: records index 0 as unlocked and one level as the last unlocked, so the loop
        // and the highlight below have values to use.
        if (!PlayerPrefs.HasKey(_Constants.LastLevelUnLock)) 
        {
            PlayerPrefs.SetInt("Level0", 1);
            PlayerPrefs.SetInt(_Constants.LastLevelUnLock, 1);
        }
        lastunlock = PlayerPrefs.GetInt(_Constants.LastLevelUnLock);
        // lastunlock counts levels, e.g. 3 hides the lock child on levels[0] to levels[2].
        for (int i = 0; i < lastunlock; i++)
        {
            levels[i].transform.GetChild(0).gameObject.SetActive(false);
        }

        _Constants.level = lastunlock;
        // hover and levels are indexed from 0 while level counts from 1.
        hover[_Constants.level- 1].SetActive(true);

        Debug.Log(_Constants.level);

        AdsManager.instance.ShowInterstitial();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape returns to the scene one build index earlier.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
        }
    }
    /// <summary>
    /// Takes a 1-based level; e.g. lvl 2 lights hover[1] and makes 2 the level the gameplay scene
    /// will set up.
    /// </summary>
    public void LevelSelected(int lvl)
    {
        aud.PlayOneShot(buttonSound);
        Debug.Log(hover.Length);
        for (int i = 0; i < hover.Length; i++)
        {
            hover[i].SetActive(false);
        }
        hover[lvl-1].SetActive(true);
        st = "Scene" + 1;
        _Constants.level = lvl;

        Debug.Log(_Constants.level);
        
    }

    public void Play()
    {
        st = "Scene" + 1;
        if (st != null)
        {
            aud.PlayOneShot(buttonSound);
            loading.SetActive(true);
            // The gameplay scene reads _Constants.level, set by Start or LevelSelected, to choose
            // enemies, spawn points and time limit.
            Application.LoadLevel("GamePlay");

        }
    }

    public void Back()
    {
        aud.PlayOneShot(buttonSound);
        Application.LoadLevel("GunSelection");
    }


    /// <summary>
    /// The level's key is marked unlocked before the video is shown, and only when a rewarded video
    /// reports itself available.
    /// </summary>
    public void WatchVideoToUnlock(int levelNumber) 
    {
       
        if (AdsManager.instance.CheckRewardedVideoIsAvailable()) 
        {
            string nextLevel = "Level" + levelNumber;
            PlayerPrefs.SetInt(nextLevel, 1);
            LockingLevel();
            AdsManager.instance.ShowRewardedVideo();
        }
    }

    /// <summary>
    /// Rebuilds each button's lock display from the per-level keys: with a rewarded video
    /// available, a locked level shows the first child of its lock object; otherwise the lock
    /// object itself is shown or hidden.
    /// </summary>
    public void LockingLevel() 
    {

        for (int i = 0; i < levels.Length; i++) 
        {
            // The key index matches the array index, so levels[0] reads "Level0".
            levelNumber = "Level" + (i);
            
            // Video availability is queried again for every button.
            if (AdsManager.instance.CheckRewardedVideoIsAvailable()) 
            {
            if (PlayerPrefs.GetInt(levelNumber) == 0)
            {
                levels[i].transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                levels[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            }
            else
            {
                Debug.Log("Level " + levelNumber + "    " + PlayerPrefs.GetInt(levelNumber) + "  player preferances ");

                if (PlayerPrefs.GetInt(levelNumber) == 0)
                {
                    levels[i].transform.GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    levels[i].transform.GetChild(0).gameObject.SetActive(false);
                }
            }


           
        }
    }
}
