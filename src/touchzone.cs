/*
 * Pulses a sprite's alpha as cantidadMov × cos(time × speedAlpha) + center, in a constant RGB
 * tint. With the defaults, alpha swings between 0 and 2 every π seconds.
 */
using UnityEngine;

public class touchzone : MonoBehaviour {

    private tk2dSprite zone;
    
    public float cantidadMov=1;

    public float speedAlpha = 2;
    
    public float center=1;
	// Use this for initialization
	void Start ()
	{
	    zone = gameObject.GetComponent<tk2dSprite>();
	}
	
	void FixedUpdate () {
        zone.color = new Color(253f / 255, 255f / 255, 137f / 255, cantidadMov * Mathf.Cos(Time.time * speedAlpha) + center);

	}
}
