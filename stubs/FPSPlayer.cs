// Stand-in for the first-person controller package's FPSPlayer: only the members the game's
// scripts use. The player's health, and the zoom state that follows the zoom input.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100f;
    public bool zoomed;

    void Update()
    {
        zoomed = GetComponent<InputControl>().zoomHold;
    }

    public void ApplyDamage(float damage)
    {
        hitPoints -= damage;
    }
}
