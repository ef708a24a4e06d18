using UnityEngine;

public class Flicker : MonoBehaviour
{
	private float random;
	public float minIntensity;
	public float maxIntensity;
	public float noise = 200;
	public float speed = 2;
	
	// Use this for initialization
	void Start()
	{
		// A random offset for each light keeps several lights from flickering in step. The offset
		// is sampled from 0 to noise.
		random = Random.Range(0.0f, noise);
	}
	
	// Update is called once per frame
	void Update()
	{
		// PerlinNoise returns about 0–1, which is used as the lerp factor between min and max
		// intensity.
		float factor = Mathf.PerlinNoise(random, Time.time * speed);
		GetComponent<Light>().intensity = Mathf.Lerp(minIntensity, maxIntensity, factor);
	}
}
