/*
 * Runs the level countdown. Start picks the time limit from the shared level, shows it in the
 * objective dialog and clears the failure flags. Update counts down while the game has neither
 * failed nor run out of time, shows minutes and seconds, and raises GameFailed once when both
 * reach zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour
{
    public float levelTime;
   float timer;
    int minutes, seconds;
    string timeNow;
    public Text timerText;
    public Text timeTextObjectiveDialogue;

    // Use this for initialization
    void Start()
    {

        // Levels outside 1 to 10 keep the inspector value of levelTime.
        if (_Constants.level == 1)
        {
            levelTime = 120;
        }
        else if(_Constants.level == 2)
        {
            levelTime = 120;
        }
        else if(_Constants.level == 3)
        {
            levelTime = 140;
        }
        else if(_Constants.level == 4)
        {
            levelTime = 160;
        }
        else if(_Constants.level == 5)
        {
            levelTime = 180;
        }else if(_Constants.level == 6)
        {
            levelTime = 200;
        }else if(_Constants.level == 7)
        {
            levelTime = 240;
        }
        else if(_Constants.level == 8)
        {
            levelTime = 260;
        }
        else if(_Constants.level == 9)
        {
            levelTime = 300;
        }
        else if(_Constants.level == 10)
        {
            levelTime = 350;
        }

        timer = levelTime;
        // E.g. 140 s gives 2 minutes and 20 seconds; 120 s gives 2 and 0.
        minutes = (int)timer / 60;
        seconds = (int)timer % 60;
        if (seconds == 0)
        {
            // A zero seconds value is shown with two digits, e.g. 120 s appears as "2:00 min.".
            timeTextObjectiveDialogue.text = "" + minutes + ":" + seconds + "0" + " min.";
        }
        else
        {
            timeTextObjectiveDialogue.text = "" + minutes + ":" + seconds + " min.";
        }
        
        // These static flags survive scene loads, so they are cleared at each level start.
        _Constants.GameFailed = false;
        _Constants.timeUp = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!_Constants.GameFailed && !_Constants.timeUp)
        {
            // The cast truncates before dividing, so with 0.4 s left both values are already 0 and
            // the countdown ends.
            timer -= Time.deltaTime;
            minutes = (int)timer / 60;
            seconds = (int)timer % 60;
        }
     

        // timeUp is set before GameFailed is raised, so the event fires once and the countdown
        // above stops.
        if (!_Constants.timeUp && minutes == 0 && seconds == 0)
        {
            _Constants.timeUp = true;
            _EventManager.GameFailed();
        }

        timerText.text = "" + minutes + " : " + seconds;
    }
}
