// Stand-in for the first-person controller package's InputControl: only the members the game's
// scripts use. It holds the input the on-screen buttons hand in.
using UnityEngine;

public class InputControl : MonoBehaviour
{
    public bool fireHold;
    public bool zoomHold;
    public bool sprintHold;
    public bool jumpPress;
    public bool reloadPress;
    public float mouseWheel;
}
