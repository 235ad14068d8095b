using UnityEngine;

/// <summary>
/// This class basically contains the functions which will be called when particular button is pressed
/// These functions calls events to notofy the event manager and then the _PlayerUIManager handles the Event
/// </summary>
public class _PlayerUIController : MonoBehaviour {

    void Start () {
	
	}
	
	
	/// <summary>
	/// Health and ammo are raised every frame rather than on change, so the HUD follows whatever
	/// the player and weapon values are now.
	/// </summary>
	void Update () {
	_EventManager.PlayerHealth();
	_EventManager.AmmoCount();
	}

    /// <summary>
    /// ***All of the functions here basically Notify Event Managers For various Events****
    /// </summary>
    public void FirePressed()
    {
        // Each on-screen button only raises an event; the subscribed _PlayerUIManager does the
        // work. A button with no subscriber in the scene throws here.
        _EventManager.FirePressed();
    }
	public void JumpPressed()
    {
        _EventManager.JumpPressed();
    }
	public void JumpUnPressed()
    {
        _EventManager.JumpUnPressed();
    }
    public void FireReleased()
    {
        _EventManager.FireReleased();
    }
    public void ZoomPressed()
    {
        _EventManager.ZoomPressed();
    }
    public void ZoomReleased()
    {
        _EventManager.ZoomReleased();
    }
    public void RunPressed()
    {
        _EventManager.RunPressed();
    }
    public void RunReleased()
    {
        _EventManager.RunReleased();
    }
    public void GunChangePressed()
    {
        _EventManager.GunChangePressed();
    }
    public void GunChangeReleased()
    {
        _EventManager.GunChangeReleased();
    }
    public void Reload(int i)
    {
        // Only an argument of 0 triggers a reload; any other value from the button is ignored.
        if (i == 0)
            _EventManager.Reload();
    }
    public void ZoomValueChange()
    {
        _EventManager.ZoomValueChange();
    }
    
  }
