/*
 * Shows a smoothed frame time and frame rate in a UI Text every frame; OnGUI draws the text field
 * in a strip along the top of the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSDisplay : MonoBehaviour
{
    float deltaTime = 0;
    float msec;
    float fps;
    string text;
    public Text fpsText;

    void Update()
    {
        // Moving average: each frame moves the estimate 10% toward the latest delta, e.g. from 0
        // to 1.6 ms after one 16 ms frame.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        msec = deltaTime * 1000.0f;
        fps = 1.0f / deltaTime;
        fpsText.text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
    }
    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;
        GUIStyle style = new GUIStyle();


        // Label height and font size are 2% of screen height with integer division, e.g. 21 pixels
        // on a 1080-pixel screen.
        Rect rect = new Rect(0, 0, w, h * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 2 / 100;
        style.normal.textColor = new Color(0.0f, 0.0f, 0.5f, 1.0f);
        GUI.Label(rect, text, style);
    }
}
