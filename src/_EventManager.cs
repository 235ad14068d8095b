/*
 * Global static Action fields through which buttons, triggers and game logic reach handlers in
 * other scripts without holding references to them. Handlers add themselves with += and remove
 * themselves with -=, as MainMenuUIManager does in OnEnable and OnDisable. Callers invoke the
 * fields directly, so an action raised with no handler throws a NullReferenceException.
 */
using UnityEngine;
using System;

public class _EventManager : MonoBehaviour
{
   

    public static Action FirePressed;
    public static Action FireReleased;
    public static Action ZoomPressed;
    public static Action ZoomReleased;
    public static Action GunChangePressed;
    public static Action GunChangeReleased;
    public static Action RunPressed;
    public static Action RunReleased;
    public static Action PlayerHealth;
    public static Action AmmoCount;
    public static Action Reload;
    public static Action Crouch;
    public static Action SitStand;
    public static Action ZoomValueChange;
    public static Action JumpPressed;
    public static Action JumpUnPressed;

    public static Action GamePaused;
    /// <summary>
    /// Raised by TimeManager when time runs out and by the in-game button.
    /// </summary>
    public static Action GameFailed;
    /// <summary>
    /// Raised by AnimalDie when the kill count reaches totalEnemies.
    /// </summary>
    public static Action GameCompleted;

    public static Action Restart;
    public static Action Resume;
    /// <summary>
    /// Serves both the main-menu Play button and the in-game Next button.
    /// </summary>
    public static Action Next;
    public static Action Home;
    public static Action OK;
    /// <summary>
    /// Raised by PlayerDetection on a trigger's first contact with the player.
    /// </summary>
    public static Action AlertMessageShow;
    public static Action NextGun;
    public static Action PrevGun;
    public static Action SelectGun;
    public static Action PistolsSelect;
    public static Action SniperSelect;
    public static Action RiflesSelect;
    public static Action NextWeaponSelection;
    public static Action Back;
    public static Action buyClick;

    public static Action MoreApps;
    public static Action RateUs;
    public static Action Yes;
    public static Action No;
    public static Action Exit;
}
