using UnityEngine;

public class breakablelight : MonoBehaviour {
	public Transform brokenobject;
	public float hitpoints=50;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Breaking is checked every frame, so it happens on the frame after hit points reach 0.
		if (hitpoints <= 0)
		{
			Instantiate(brokenobject,transform.position,transform.rotation);
			Destroy(gameObject);
		
		}
	
	}
	
	/// <summary>
	/// Called by name through SendMessage, e.g. from explosionForce.
	/// </summary>
	void Damage(float damage)
	{
	hitpoints = hitpoints - damage;
	
	
	}
}
