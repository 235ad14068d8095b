using UnityEngine;

public class Lightflicker : MonoBehaviour {
	
	Light mylight;
	float noiseOffset;
	public float minFlickerIntensity=.5f;
	public float maxFlickerIntensity=2.5f;

	// Use this for initialization
	void Start () 
	{
	// A random start offset puts each light on its own noise row, so lights do not flicker in
	// step.
	noiseOffset = Random.Range(0.0f, 6.0f);
	}
	
	// Update is called once per frame
	void Update () 
	{
	float perlin = Mathf.PerlinNoise(noiseOffset, Time.time);
	mylight = GetComponent<Light>();
	// Noise near 0.5 gives an intensity near 1.5 with the default range.
	mylight.intensity = Mathf.Lerp(minFlickerIntensity, maxFlickerIntensity, perlin);
	}
		
	}
