/*
 * Plays a death cry for an animal through one AudioSource, chosen by exact, case-sensitive
 * comparison of the name passed in; AnimalDamage passes the dying object's GameObject name. Names
 * that match none of the eight strings play nothing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioClip cheetahSound;

    public AudioClip lionSound;

    public AudioClip foxSound;

    public AudioClip wolfSound;

    public AudioClip bearSound;

    public AudioClip hippotmousSound;

    public AudioClip gorrilaSound;

    public AudioClip deerSound;
    public AudioSource audioSource; 

    // Use this for initialization
    void Start()
    {
        // Overwrites any source set in the inspector with this object's AudioSource.
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The strings all differ, so at most one if matches. E.g. "Fox" plays foxSound, while an
    /// instantiated "Fox(Clone)" matches nothing.
    /// </summary>
    public void PlayAnimalSound(string animalName)
    {
        if (animalName== "Fox") 
        {
            audioSource.PlayOneShot(foxSound);
        }
        if (animalName == "Deer")
        {
            audioSource.PlayOneShot(deerSound);
        }
        if (animalName == "Wolf")
        {
            audioSource.PlayOneShot(wolfSound);
        } 
        if (animalName== "HIPPOPOTAMUS") 
        {
            audioSource.PlayOneShot(hippotmousSound);
        }
        if (animalName== "BEAR") 
        {
            audioSource.PlayOneShot(bearSound);
        }
        if (animalName == "Gorilla")
        {
            audioSource.PlayOneShot(gorrilaSound);
        } 
        if (animalName == "cheetah")
        {
            audioSource.PlayOneShot(cheetahSound);
        }
        if (animalName == "LION")
        {
            audioSource.PlayOneShot(lionSound);
        }
    }
}
