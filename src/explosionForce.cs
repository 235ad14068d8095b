/*
 * Runs once on spawn: plays a random explosion clip with ImpactAudio's slot-swap pick, pushes
 * rigidbodies within radius, sends Damage with the fixed amount to each collider's object and its
 * parents, and destroys itself after waitTime.
 */
using UnityEngine;

public class explosionForce : MonoBehaviour {
	public float radius = 5.0f;
	public float power = 200.0f;
	public float waitTime = 5.0f;
	public float damage = 150;
	AudioSource myaudio;
	public AudioClip[] explodeSounds;


	// Use this for initialization
	void Start () 
	{
		myaudio = GetComponent<AudioSource>();
		Destroy(gameObject,waitTime);
			int i = Random.Range(1, explodeSounds.Length);
			myaudio.clip = explodeSounds[i];
			myaudio.pitch = .9f + .1f*Random.value;
			myaudio.PlayOneShot(myaudio.clip);
			explodeSounds[i] = explodeSounds[0];
			explodeSounds[0] = myaudio.clip;
		
		Vector3 explosionPos = transform.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
		foreach (Collider hit in colliders) 
		{
			if (hit.GetComponent<Rigidbody>() != null)
			{
				Rigidbody rb = hit.GetComponent<Rigidbody>();	
				rb.AddExplosionForce(power, explosionPos, radius, 3.0f);
			}
			// Objects without a Damage method are skipped silently; each collider gets its own
			// call, so an object with two colliders in range takes damage twice.
			hit.transform.SendMessageUpwards("Damage", damage, SendMessageOptions.DontRequireReceiver);

		}

	}
}
