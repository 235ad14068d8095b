/*
 * Plays a random impact clip at pitch 0.9 to 1.0 on collisions faster than 2 while idle; the
 * played clip is swapped into slot 0, which the pick never chooses, so the next impact uses a
 * different slot.
 */
using UnityEngine;

public class ImpactAudio : MonoBehaviour {
	
	AudioSource myaudio;
	public AudioClip[] impactSounds;

	// Use this for initialization
	void Start () 
	{
		myaudio = GetComponent<AudioSource>();
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.relativeVelocity.magnitude > 2 && !myaudio.isPlaying)
		{
			// Integer Random.Range excludes its upper bound, so with 4 clips the index is 1, 2 or
			// 3.
			int i = Random.Range(1, impactSounds.Length);
			myaudio.clip = impactSounds[i];
			myaudio.pitch = .9f + .1f*Random.value;
			myaudio.PlayOneShot(myaudio.clip);
			impactSounds[i] = impactSounds[0];
			impactSounds[0] = myaudio.clip;
		}
	}
}
