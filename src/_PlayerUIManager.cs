/*
 * Turns events raised by the play screen's buttons into flags on the InputControl of
 * playerInputObject, and copies FPSPlayer health and the current weapon's ammo onto the UI.
 * Handlers are attached in OnEnable and detached in OnDisable, so a disabled manager gets no
 * calls. For a weapon without the aiming crosshair, zooming shows the slider, then after 0.2 s, if
 * FPSPlayer reports zoomed, hides the weapon's "Mesh" child and shows ZoomImage; ZoomReleased
 * undoes this. An auto-shoot setting stored in PlayerPrefs as 0 or 1 switches AutoShootImage and
 * the fire button's alpha.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// This Class Basically Contains All the Mthdod which needs to be worked in the Actual Play Scene
/// Controls All the UI Stuff in the Play Screen
/// </summary>
public class _PlayerUIManager : MonoBehaviour
{
	/// <summary>
	/// Only the alpha differs between the two colours: 0.4 leaves the fire button partly
	/// transparent, the other is fully opaque.
	/// </summary>
	Color dimmedFireColor = new Color(255,255,255,.4f);
	Color fullFireColor = new Color(255,255,255,255);
	public GameObject playerInputObject;
    public Slider playerHealthSlider;
    public Text ammoText;
    public GameObject ZoomImage;
    public Slider ZoomSlider;
    public GameObject GunChnageButton;
    public Image fireButton;
	public GameObject AutoShootImage;
	private bool once;
	 



    #region event registration(using c#)
    /// <summary>
    /// Every += here has a matching -= in OnDisable; a handler added to one list and not the other
    /// keeps firing on the static events after this object is disabled.
    /// </summary>
    void OnEnable()
    {
		#region Event Registration
		_EventManager.FirePressed += FirePressed;
		_EventManager.FireReleased += FireReleased;
        _EventManager.ZoomPressed += ZoomPressed;
        _EventManager.ZoomReleased += ZoomReleased;
        _EventManager.GunChangePressed += GunChangePressed;
        _EventManager.GunChangeReleased += GunChangeReleased;
        _EventManager.RunPressed += RunPressed;
        _EventManager.RunReleased += RunReleased;
        _EventManager.PlayerHealth += PlayerHealth;
        _EventManager.AmmoCount += AmmoCount;
		_EventManager.ZoomValueChange += ZoomValueChange;
		_EventManager.JumpPressed += JumpPressed;
		_EventManager.JumpUnPressed += JumpUnPressed;
		_EventManager.Reload += Reload;
		#endregion

	}
    void OnDisable()
    {
		#region Event Unregistration
		_EventManager.FirePressed -= FirePressed;
        _EventManager.FireReleased -= FireReleased;
        _EventManager.ZoomPressed -= ZoomPressed;
        _EventManager.ZoomReleased -= ZoomReleased;
        _EventManager.GunChangePressed -= GunChangePressed;
        _EventManager.GunChangeReleased -= GunChangeReleased;
        _EventManager.RunPressed -= RunPressed;
        _EventManager.RunReleased -= RunReleased;
        _EventManager.PlayerHealth -= PlayerHealth;
        _EventManager.AmmoCount -= AmmoCount;
        _EventManager.ZoomValueChange -= ZoomValueChange;
		_EventManager.JumpPressed -= JumpPressed;
		_EventManager.JumpUnPressed -= JumpUnPressed;
		_EventManager.Reload -= Reload;

		#endregion
	}
    #endregion

    /// <summary>
    /// On a first run the key is missing, so it is set to 1 and the dimmed look is applied, but the
    /// check for 1 below then reverses it, leaving the overlay hidden and the button fully opaque.
    /// </summary>
    void Start()
    {
		if(!PlayerPrefs.HasKey(_Constants.autoShoot))
		{
			
			PlayerPrefs.SetInt(_Constants.autoShoot,1);
			AutoShootImage.SetActive(true);
			fireButton.color = dimmedFireColor;
		}
		if(PlayerPrefs.GetInt(_Constants.autoShoot) == 0)
		{
			AutoShootImage.SetActive(true);
			fireButton.color = dimmedFireColor;
		}
		if(PlayerPrefs.GetInt(_Constants.autoShoot) == 1)
		{
			AutoShootImage.SetActive(false);
			fireButton.color = fullFireColor;
		}
		if (ZoomSlider != null)
        {
			ZoomSlider.gameObject.SetActive(false);
        }
        // The health at scene start becomes the slider's maximum; PlayerHealth then only moves the
        // value within that range.
        playerHealthSlider.maxValue = playerInputObject.GetComponent<FPSPlayer>().hitPoints;
    }
    void Update()
    {

    }
    /// <summary>
    /// Methods which are been recognized by the Event Manager which are attached to the specific buttons there in the Canvas
    /// </summary>

    void FirePressed()
    {
        Debug.Log("Fire Button pressed");
        playerInputObject.GetComponent<InputControl>().fireHold = true;
    }

    void FireReleased()
    {
        Debug.Log("Fire Button released");
        playerInputObject.GetComponent<InputControl>().fireHold = false;
    }

    void ZoomPressed()
    {
        // No object is tagged "gun" during a weapon swap, so there is nothing to zoom.
        if (GameObject.FindGameObjectWithTag("gun") == null)
        {
            return;
        }
        // Weapons that show the crosshair only need the zoom flag; the others take the scope path
        // with the slider and overlay.
        if (GameObject.FindGameObjectWithTag("gun").GetComponentInParent<WeaponBehavior>().showAimingCrosshair)
        {
            playerInputObject.GetComponent<InputControl>().zoomHold = true;
        }
        else
        {
            playerInputObject.GetComponent<InputControl>().zoomHold = true;
            ZoomSlider.gameObject.SetActive(true);
            StartCoroutine(waitForSniperZoom());
        }
    }

    /// <summary>
    /// FPSPlayer.zoomed is read only once, 0.2 s after the press; if it is false then, the mesh
    /// stays visible and the overlay stays off.
    /// </summary>
    IEnumerator waitForSniperZoom()
    {
        yield return new WaitForSeconds(.2f);
        if (playerInputObject.GetComponent<FPSPlayer>().zoomed)
        {
            GameObject.FindGameObjectWithTag("gun").GetComponentInParent<WeaponBehavior>().gameObject.transform.Find("Mesh").gameObject.SetActive(false);
            ZoomImage.SetActive(true);
        }

    }


    void ZoomReleased()
    {
        playerInputObject.GetComponent<InputControl>().zoomHold = false;
        // Only scoped weapons have UI to restore; the slider stays visible while FPSPlayer still
        // reports zoomed.
        if(GameObject.FindGameObjectWithTag("gun") != null && !GameObject.FindGameObjectWithTag("gun").GetComponentInParent<WeaponBehavior>().showAimingCrosshair)
        {
            if (!playerInputObject.GetComponent<FPSPlayer>().zoomed)
            {
                ZoomSlider.gameObject.SetActive(false);
            }
            ZoomImage.SetActive(false);
            GameObject.FindGameObjectWithTag("gun").GetComponentInParent<WeaponBehavior>().gameObject.transform.Find("Mesh").gameObject.SetActive(true);
        }
        
    }

    void RunPressed()
    {
        playerInputObject.GetComponent<InputControl>().sprintHold = true;
    }

    void RunReleased()
    {
        playerInputObject.GetComponent<InputControl>().sprintHold = false;
    }

    void GunChangePressed()
    {
        // mouseWheel holds 1 only while the button is down; GunChangeReleased sets it back to 0.
        playerInputObject.GetComponent<InputControl>().mouseWheel = 1;
        if(_Constants.AmmoFinish)
            GunChnageButton.GetComponent<Animation>().Stop();
    }
    void GunChangeReleased()
    {
        playerInputObject.GetComponent<InputControl>().mouseWheel = 0;
    }

    void PlayerHealth()
    {
        playerHealthSlider.value = playerInputObject.GetComponent<FPSPlayer>().hitPoints;
    }

    void AmmoCount()
    {
        if (GameObject.FindGameObjectWithTag("gun") != null)
        {
            // Shows bulletsLeft and ammo separated by a slash, so 7 and 30 read "7/30".
            ammoText.text = GameObject.FindGameObjectWithTag("gun").GetComponentInParent<WeaponBehavior>().bulletsLeft + "/" + GameObject.FindGameObjectWithTag("gun").GetComponentInParent<WeaponBehavior>().ammo;
        }
    }

    void ZoomValueChange()
    {
        // Needs an object tagged "gun" in the scene; the slider value is written straight into
        // that weapon's zoomFOV.
        GameObject.FindGameObjectWithTag("gun").GetComponentInParent<WeaponBehavior>().zoomFOV = ZoomSlider.value;
    }

	void JumpPressed()
	{
		playerInputObject.GetComponent<InputControl> ().jumpPress = true;
	}

	void JumpUnPressed()
	{
		playerInputObject.GetComponent<InputControl> ().jumpPress = false;
	}

	void Reload()
	{
		playerInputObject.GetComponent<InputControl> ().reloadPress = true;
	}

	/// <summary>
	/// Flips the stored value between 0 and 1, then redraws from the new value: a stored 1 becomes
	/// 0, showing AutoShootImage and dimming the fire button. Any other stored value is left as it
	/// is and neither branch runs.
	/// </summary>
	public void AutoShoot()
	{
		Debug.Log(PlayerPrefs.GetInt(_Constants.autoShoot));
		if(PlayerPrefs.GetInt(_Constants.autoShoot) == 0)
		{
			PlayerPrefs.SetInt(_Constants.autoShoot,1);
		}
		else if(PlayerPrefs.GetInt(_Constants.autoShoot) == 1)
		{
			PlayerPrefs.SetInt(_Constants.autoShoot,0);
		}

		if(PlayerPrefs.GetInt(_Constants.autoShoot) == 0)
		{
			AutoShootImage.SetActive(true);
			fireButton.color = dimmedFireColor;
		}
		if(PlayerPrefs.GetInt(_Constants.autoShoot) == 1)
		{
			AutoShootImage.SetActive(false);
			fireButton.color = fullFireColor;
		}
		
	}
}
