using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// This class basically contains the functions which will be called when particular button is pressed
/// These functions calls events to notofy the event manager and then the _UIManager handles the Event
/// </summary>
public class _UIController : MonoBehaviour {

	
	#region Event Notification
	void Update ()
    {
        // Escape loads the scene one step earlier in build order.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene((SceneManager.GetActiveScene().buildIndex) - 1);
        }

	}

	// Following methods notifies the Event Manager about various actions which needs bo braodcasted accross all the scripts
	public void NextGun()
	{
		// These handlers only raise events; the _UIManager in the weapon shop scene reacts to
		// them.
		_EventManager.NextGun();
	}
	public void PrevGun()
	{
		_EventManager.PrevGun();
	}
	public void PistolsSelect()
	{
		_EventManager.PistolsSelect ();
	}
	public void SniperSelect()
	{
		_EventManager.SniperSelect ();
	}
	public void RiflesSelect()
	{
		_EventManager.RiflesSelect ();
	}
	public void NextWeaponSelection()
	{
		_EventManager.NextWeaponSelection ();
	}

	public void buyClick()
	{
		_EventManager.buyClick ();
	}

	public void Back()
	{
		_EventManager.Back ();
	}

	#endregion
	
}
