// Stand-in for the first-person controller package's WeaponBehavior: only the members the game's
// scripts use. The weapon's state as set on the object.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    public bool showAimingCrosshair;
    public int bulletsLeft;
    public int ammo;
    public float zoomFOV;
}
