/*
 * Runs the weapon selection scene. One category's models are copied into gunsArray, with only the
 * model at gunIndex active and RotateCamera pointed at it, and the choice is written to
 * _Constants.constSelectedGunType and constSelectedGunNumber. Each frame Update works out the
 * price and the PlayerPrefs key, type name plus number such as "Sniper2", and shows the lock,
 * price and buy button unless that key holds 1. Buying stores 1 under that key and takes the price
 * off the stored coin total.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This Class Basically Contains All the Mthdod which needs to be worked in the Weapon Selection/Customization Scene
/// Controls All the UI Stuff in the Weapon Selection/Customization Scene
/// </summary>
public class _UIManager : MonoBehaviour
{

    /// <summary>
    /// The scene-assigned contents are only deactivated in Start; after that the array is replaced
    /// by a copy of the selected category.
    /// </summary>
    public GameObject[] gunsArray;
	/// <summary>
	/// Indexed by constSelectedGunNumber in NextGun and PrevGun, so it needs an entry for every
	/// index gunsArray can reach.
	/// </summary>
	public GameObject[] sniperSprcs;
	/// <summary>
	/// Position of the visible model in gunsArray; each category switch resets it to 0.
	/// </summary>
	int gunIndex=0;
	int guns;
	public GameObject gunsCam;
	public GameObject[] snipersArray;
	public GameObject[] riflesArray;
	public GameObject[] PistolsArray;
	public Text priceText;
	public GameObject nextButton;
	public GameObject lockImage;
	public Text totalCoinsText;
	public GameObject buyButton;
	string gunPref;
	/// <summary>
	/// Set only for sniper numbers 1 to 3; any other selection keeps the last price set, starting
	/// at 0.
	/// </summary>
	int gunPrice;
	public AudioClip buttonSound;
	public AudioSource audioSource;

	void OnEnable ()
	{
		#region Event Registration
		_EventManager.NextGun += NextGun;
		_EventManager.PrevGun += PrevGun;
		_EventManager.PistolsSelect += PistolsSelect;
		_EventManager.SniperSelect += SnipersSelect;
		_EventManager.RiflesSelect += RiflesSelect;
		_EventManager.NextWeaponSelection += NextWeaponSelection;
		_EventManager.Back += Back;
		_EventManager.buyClick += buyClick;
		#endregion
	}
	void OnDisable ()
	{
		#region Event Unregistration
		_EventManager.NextGun -= NextGun;
		_EventManager.PrevGun -= PrevGun;
		_EventManager.PistolsSelect -= PistolsSelect;
		_EventManager.SniperSelect -= SnipersSelect;
		_EventManager.RiflesSelect -= RiflesSelect;
		_EventManager.NextWeaponSelection -= NextWeaponSelection;
		_EventManager.Back -= Back;
		_EventManager.buyClick -= buyClick;
		#endregion
	}
	
	void Start()
    {
		// Gets the audio source on which to play he sound when any button is pressed in the UI
		audioSource = GetComponent<AudioSource> ();

		// Basic Constants which are kept to detect the type of the gun and sniper
		_Constants.constSelectedGunType = GunType.Sniper;
		// Joins the type name and number, so Sniper with number 0 gives "Sniper0".
		gunPref = _Constants.constSelectedGunType.ToString () + "" + _Constants.constSelectedGunNumber;

		// List Of all the guns in the array which is then used to swap the various guns in the environments
		for (int j = 0; j < gunsArray.Length; j++) 
		{
			gunsArray [j].SetActive (false);
		}
		// Rebuilds gunsArray as an element-by-element copy of snipersArray; guns first sizes the
		// array, then counts the slots filled.
		guns = snipersArray.Length;
		gunsArray = new GameObject[guns];
		guns = 0;
		for (int k = 0; k < snipersArray.Length; k++) 
		{
			gunsArray [guns] = snipersArray [k];
			++guns; 
		}
        // Requires at least one sniper, or index 0 does not exist.
        gunsArray[0].SetActive(true);
		gunsCam.GetComponent<RotateCamera>().OriginTransform =  gunsArray [0].transform;
        // Marks the first sniper as owned, so it starts unlocked and Update hides its price.
        if (!PlayerPrefs.HasKey("Sniper0"))
        {
			PlayerPrefs.SetInt("Sniper0",1);
        }
        if (!PlayerPrefs.HasKey(_Constants.totalCoins))
        {
            PlayerPrefs.SetInt(_Constants.totalCoins, 0);
        }
        
    }

    void Update()
    {
		// Price table: sniper 1 costs 2000, sniper 2 costs 4000 and sniper 3 costs 5000.
		if (_Constants.constSelectedGunType == GunType.Sniper && _Constants.constSelectedGunNumber == 1) 
		{
			gunPrice = 2000;
		}
		if (_Constants.constSelectedGunType == GunType.Sniper && _Constants.constSelectedGunNumber == 2) 
		{
			gunPrice = 4000;
		}
		if (_Constants.constSelectedGunType == GunType.Sniper && _Constants.constSelectedGunNumber == 3) 
		{
			gunPrice = 5000;
		}
		totalCoinsText.text = "" + PlayerPrefs.GetInt(_Constants.totalCoins) + " $";
		priceText.text = "" + gunPrice + " $";
		// Basic Constants which are kept to detect the type of the gun and sniper
		gunPref = _Constants.constSelectedGunType.ToString () + "" + _Constants.constSelectedGunNumber;
		// GetInt returns 0 for a key never set, so a gun not yet bought shows as locked.
		if (PlayerPrefs.GetInt (gunPref) == 1)
		{
			lockImage.SetActive (false);
			nextButton.SetActive (true);
			buyButton.SetActive (false);
			priceText.gameObject.SetActive (false);
		} 
		else 
		{
			lockImage.SetActive (true);
			nextButton.SetActive (false);
			buyButton.SetActive (true);
			priceText.gameObject.SetActive (true);
		}
    }

    /// <summary>
    /// /**********METHODS WHICH ARE NOTIFIED BY THE EVENT MANAGER AFTER SOME GUN BUTTON IS UNTITLED TO THEM ****************/
    /// </summary>
    void NextGun()
    {
		audioSource.PlayOneShot (buttonSound);
		// Stops at the last model with no wrap-around; the selected number and sprite are still
		// refreshed from gunIndex.
		if (gunIndex < gunsArray.Length-1)
		{
			gunIndex++;
            for (int j = 0; j < gunsArray.Length; j++)
            {
                gunsArray[j].SetActive(false);
            }
            gunsArray[gunIndex].SetActive(true);
			gunsCam.GetComponent<RotateCamera>().OriginTransform =  gunsArray [gunIndex].transform;
        }
		_Constants.constSelectedGunNumber = gunIndex;
		for (int j = 0; j < sniperSprcs.Length; j++)
		{
			sniperSprcs[j].SetActive(false);
		}
		sniperSprcs[_Constants.constSelectedGunNumber].SetActive(true);
    }

    void PrevGun()
    {
		audioSource.PlayOneShot (buttonSound);
		// gunIndex is never negative, so this branch always runs; at 0 it drops to -1 and is
		// clamped back to 0, showing the same model again.
		if (gunIndex >= 0)
		{
			gunIndex--;
			if(gunIndex<0)
			{
				gunIndex=0;
			}
            for (int j = 0; j < gunsArray.Length; j++)
            {
                gunsArray[j].SetActive(false);
            }
            gunsArray[gunIndex].SetActive(true);
			gunsCam.GetComponent<RotateCamera>().OriginTransform =  gunsArray [gunIndex].transform;
			_Constants.constSelectedGunNumber = gunIndex;
        }
		for (int j = 0; j < sniperSprcs.Length; j++)
		{
			sniperSprcs[j].SetActive(false);
		}
		sniperSprcs[_Constants.constSelectedGunNumber].SetActive(true);
    }
   
    /// <summary>
    /// The same rebuild as SnipersSelect, using PistolsArray; needs at least one pistol.
    /// </summary>
    void PistolsSelect()
    {
		_Constants.constSelectedGunType = GunType.Pistol;
		for (int j = 0; j < gunsArray.Length; j++)
		{
			gunsArray[j].SetActive(false);
		}
		guns = PistolsArray.Length;
		gunsArray = new GameObject[guns];
		guns = 0;
		gunIndex = 0;
		_Constants.constSelectedGunNumber = gunIndex;
		for (int j = 0; j < PistolsArray.Length; j++) 
		{
			gunsArray [guns] = PistolsArray [j];
			++guns; 
		}
		gunsArray[0].SetActive(true);
		gunsCam.GetComponent<RotateCamera>().OriginTransform =  gunsArray [0].transform;
    }

    void SnipersSelect()
    {
		_Constants.constSelectedGunType = GunType.Sniper;
		for (int j = 0; j < gunsArray.Length; j++)
		{
			gunsArray[j].SetActive(false);
		}
		guns = snipersArray.Length;
		gunsArray = new GameObject[guns];
		guns = 0;
		gunIndex = 0;
		_Constants.constSelectedGunNumber = gunIndex;
		for (int j = 0; j < snipersArray.Length; j++) 
		{
			gunsArray [guns] = snipersArray [j];
			++guns; 
		}
		gunsArray[0].SetActive(true);
		gunsCam.GetComponent<RotateCamera>().OriginTransform =  gunsArray [0].transform;
    }

    /// <summary>
    /// Same rebuild using riflesArray; needs at least one rifle.
    /// </summary>
    void RiflesSelect()
    {
		_Constants.constSelectedGunType = GunType.Rifle;
		for (int j = 0; j < gunsArray.Length; j++)
		{
			gunsArray[j].SetActive(false);
		}
		guns = riflesArray.Length;
		gunsArray = new GameObject[guns];
		guns = 0;
		gunIndex = 0;
		_Constants.constSelectedGunNumber = gunIndex;
		for (int j = 0; j < riflesArray.Length; j++) 
		{
			gunsArray [guns] = riflesArray [j];
			++guns; 
		}
		gunsArray[0].SetActive(true);
		gunsCam.GetComponent<RotateCamera>().OriginTransform =  gunsArray [0].transform;
    }

    void NextWeaponSelection()
    {
		audioSource.PlayOneShot (buttonSound);
        Application.LoadLevel("LevelSelection");
    }

    void Back()
    {
		audioSource.PlayOneShot (buttonSound);
        Application.LoadLevel("MainMenu");
    }

    void buyClick()
    {
		audioSource.PlayOneShot (buttonSound);
		// The comparison is strict, so 2000 coins can't buy a 2000 gun, while 2001 coins buys it
		// and leaves 1. gunPref and gunPrice are the values Update last computed.
		if (gunPrice < PlayerPrefs.GetInt (_Constants.totalCoins))
		{
			PlayerPrefs.SetInt(gunPref,1);
			PlayerPrefs.SetInt(_Constants.totalCoins,PlayerPrefs.GetInt(_Constants.totalCoins)-gunPrice );
		}
	}


}
