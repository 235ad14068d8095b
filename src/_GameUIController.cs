/*
 * In-game button handlers that each raise one _EventManager action, so panel behaviour lives in
 * whatever scripts subscribe, and each action needs a subscriber when its button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class _GameUIController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void GamePaused()
    {
        _EventManager.GamePaused();
    }

    /// <summary>
    /// Shares the GameFailed action that TimeManager raises, so a button press and a time-out reach
    /// the same handlers.
    /// </summary>
    public void GameFailed()
    {
        _EventManager.GameFailed();
    }

    public void GameCompleted()
    {
         _EventManager.GameCompleted();
    }

    public void Resume()
    {
         _EventManager.Resume();
    }

    public void Home()
    {
         _EventManager.Home();
    }

    public void Restart()
    {
         _EventManager.Restart();
    }

    /// <summary>
    /// Next is also raised from the main menu, so what it does depends on which scene's scripts are
    /// subscribed.
    /// </summary>
    public void Next()
    {
         _EventManager.Next();
    }

    public void OK()
    {
         _EventManager.OK();
    }

    public void RateUs() 
    {
        _EventManager.RateUs();
    
    }

}
