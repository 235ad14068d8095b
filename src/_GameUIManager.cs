using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Handles the events of _GameUIController's buttons in the GamePlay scene, and the outcomes that
/// TimeManager, AnimalDamage and PlayerDetection raise: pause, failure, completion and the alert.
/// </summary>
public class _GameUIManager : MonoBehaviour
{
    public GameObject pausePanel;
    public GameObject failedPanel;
    public GameObject completedPanel;
    public GameObject objectiveDialogue;
    public GameObject alertMessage;
    public AudioClip buttonSound;
    public AudioSource audioSource;

    void OnEnable()
    {
        #region Event Registration
        _EventManager.GamePaused += GamePaused;
        _EventManager.Resume += Resume;
        _EventManager.GameFailed += GameFailed;
        _EventManager.GameCompleted += GameCompleted;
        _EventManager.Home += Home;
        _EventManager.Restart += Restart;
        _EventManager.Next += Next;
        _EventManager.OK += OK;
        _EventManager.AlertMessageShow += AlertMessageShow;
        _EventManager.RateUs += RateUs;
        #endregion
    }
    void OnDisable()
    {
        #region Event Unregistration
        _EventManager.GamePaused -= GamePaused;
        _EventManager.Resume -= Resume;
        _EventManager.GameFailed -= GameFailed;
        _EventManager.GameCompleted -= GameCompleted;
        _EventManager.Home -= Home;
        _EventManager.Restart -= Restart;
        _EventManager.Next -= Next;
        _EventManager.OK -= OK;
        _EventManager.AlertMessageShow -= AlertMessageShow;
        _EventManager.RateUs -= RateUs;
        #endregion
    }

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        pausePanel.SetActive(false);
        failedPanel.SetActive(false);
        completedPanel.SetActive(false);
        alertMessage.SetActive(false);
        // TimeManager writes the level's time limit into this dialogue.
        objectiveDialogue.SetActive(true);
        _Constants.GamePaused = false;
        _Constants.GameCompleted = false;
    }

    void GamePaused()
    {
        audioSource.PlayOneShot(buttonSound);
        _Constants.GamePaused = true;
        Time.timeScale = 0;
        pausePanel.SetActive(true);
    }

    void Resume()
    {
        audioSource.PlayOneShot(buttonSound);
        _Constants.GamePaused = false;
        Time.timeScale = 1;
        pausePanel.SetActive(false);
    }

    void GameFailed()
    {
        // TimeManager's countdown freezes on this flag.
        _Constants.GameFailed = true;
        Time.timeScale = 0;
        failedPanel.SetActive(true);
    }

    void GameCompleted()
    {
        _Constants.GameCompleted = true;
        Time.timeScale = 0;
        completedPanel.SetActive(true);
        // Unlocks the next level in the keys LevelSelection reads: "Level"+i is the zero-based
        // button key, so the one-based current level names the next button. Ten levels in all.
        if (_Constants.level < 10)
        {
            PlayerPrefs.SetInt("Level" + _Constants.level, 1);
            if (PlayerPrefs.GetInt(_Constants.LastLevelUnLock) < _Constants.level + 1)
            {
                PlayerPrefs.SetInt(_Constants.LastLevelUnLock, _Constants.level + 1);
            }
        }
    }

    void Home()
    {
        audioSource.PlayOneShot(buttonSound);
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
    }

    void Restart()
    {
        audioSource.PlayOneShot(buttonSound);
        Time.timeScale = 1;
        Application.LoadLevel("GamePlay");
    }

    void Next()
    {
        audioSource.PlayOneShot(buttonSound);
        Time.timeScale = 1;
        // After the tenth level there is none, so the player picks again.
        if (_Constants.level < 10)
        {
            _Constants.level++;
            Application.LoadLevel("GamePlay");
        }
        else
        {
            Application.LoadLevel("LevelSelection");
        }
    }

    void OK()
    {
        audioSource.PlayOneShot(buttonSound);
        objectiveDialogue.SetActive(false);
    }

    void AlertMessageShow()
    {
        alertMessage.SetActive(true);
        StartCoroutine(waitForAlert());
    }

    IEnumerator waitForAlert()
    {
        yield return new WaitForSeconds(3f);
        alertMessage.SetActive(false);
    }

    void RateUs()
    {
        audioSource.PlayOneShot(buttonSound);
        AdsManager.instance.RateUs();
    }
}
