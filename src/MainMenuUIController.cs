/*
 * Main-menu button handlers that do no work themselves; each raises the matching _EventManager
 * action, which MainMenuUIManager handles while enabled. Each action is invoked directly, so it
 * needs a subscriber when the button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuUIController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Play()
    {
        _EventManager.Next();
    }

    public void MoreApps()
    {
        _EventManager.MoreApps();
    }

    public void RateUs()
    {
        _EventManager.RateUs();
    }

    public void Yes()
    {
        _EventManager.Yes();
    }
    public void No()
    {
        _EventManager.No();
    }

    public void Exitbtn()
    {
        _EventManager.Exit();
    }

}
