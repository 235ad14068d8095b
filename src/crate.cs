/*
 * Destructible object: Damage lowers hitpoints, and on the next Update at zero or below it spawns
 * spawnobject, pushes every nearby rigidbody with an explosion force, then destroys itself.
 */
using UnityEngine;

public class crate : MonoBehaviour {
	public Transform spawnobject;
	public float hitpoints=100;
	public float radius = 3f;
	public float power = 100f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (hitpoints <= 0)
		{
			Instantiate(spawnobject,transform.position,transform.rotation);
			Vector3 explosionPos = transform.position;
			Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
			foreach (Collider hit in colliders)
			{
				if (hit.GetComponent<Rigidbody>() != null)
				{
					Rigidbody rb = hit.GetComponent<Rigidbody>();	
					// Upward modifier 3 makes the push also lift bodies.
					rb.AddExplosionForce(power, explosionPos, radius, 3.0f);
				}
			}

			Destroy(gameObject);
		}
	
	}
	
	void Damage(float damage)
	{
		hitpoints = hitpoints - damage;
	}
}
