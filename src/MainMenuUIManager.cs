/*
 * Main-menu logic. While enabled it subscribes to the actions raised by MainMenuUIController, and
 * it unsubscribes when disabled so the static actions drop this instance. Start hides the exit
 * dialog and shows the splash for three seconds only on the first menu visit of the session, using
 * the static once flag. Escape toggles the exit dialog, showing an AppLovin ad only before its
 * first opening since Start. The handlers play a button sound and then load a scene, forward to
 * AdsManager, or quit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MainMenuUIManager : MonoBehaviour
{

    public GameObject _exitDialogue;
    public GameObject splash;
    public AudioClip buttonSound;
    public AudioSource audioSource;

    bool exitAdsOnce;

    private void OnEnable()
    {
        _EventManager.Next += Play;
        _EventManager.MoreApps += MoreApps;
        _EventManager.RateUs += RateUs;
        _EventManager.Yes += Yes;
        _EventManager.No += No;
        _EventManager.Exit += ExitNow;
    }
    private void OnDisable()
    {
        _EventManager.Next -= Play;
        _EventManager.MoreApps -= MoreApps;
        _EventManager.RateUs -= RateUs;
        _EventManager.Yes -= Yes;
        _EventManager.No -= No;
        _EventManager.Exit -= ExitNow;

    }

    void Start()
    {
        exitAdsOnce = false;


        if (_exitDialogue != null)
        {
            _exitDialogue.SetActive(false);
        }

        // _Constants.once is static and survives scene loads, so returning to the menu skips the
        // splash.
        if (!_Constants.once)
        {
            _Constants.once = true;
            splash.SetActive(true);
            StartCoroutine(waitforSplash());
        }

        // Replaces any inspector-assigned source with the one on this object; every handler plays
        // through it.
        audioSource = GetComponent<AudioSource>();


    }

    IEnumerator waitforSplash()
    {
        yield return new WaitForSeconds(3f);
        splash.SetActive(false);
    }


    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            if (!_exitDialogue.activeSelf)
            {

                if (!exitAdsOnce) 
                {
                    exitAdsOnce = true;
                    AdsManager.instance.ShowAppLovin();
                }
                _exitDialogue.SetActive(true);

            }
            else
            {
                _exitDialogue.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The Exit action opens the dialog rather than quitting; Yes does the quit.
    /// </summary>
    void ExitNow()
    {
        AdsManager.instance.ShowAppLovin();
        _exitDialogue.SetActive(true);
    }

    void Play()
    {
        audioSource.PlayOneShot(buttonSound);
        Application.LoadLevel("GunSelection");
        AdsManager.instance.ShowAppLovin();
    }

    void MoreApps()
    {
        audioSource.PlayOneShot(buttonSound);
        AdsManager.instance.MoreApps();
    }

    void RateUs()
    {
        audioSource.PlayOneShot(buttonSound);
        AdsManager.instance.RateUs();
    }

    void Yes()
    {
        audioSource.PlayOneShot(buttonSound);
        // Application.Quit has no effect when running in the Editor.
        Application.Quit();
    }

    void No()
    {
        audioSource.PlayOneShot(buttonSound);
        // Reopening with Escape shows no further ad, since exitAdsOnce stays set.
        _exitDialogue.SetActive(false);
    }
}
