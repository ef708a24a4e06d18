using UnityEngine;

public class blinkAlpha : MonoBehaviour {

    tk2dSprite cuchillo;
    public float cantidadMov = 1;
    public float speedAlpha = 2;
    public float center = 1;
    

	// Use this for initialization
	void Start () {

        cuchillo = gameObject.GetComponent<tk2dSprite>();

    }
	
	// Update is called once per frame
	void Update () {

        // alpha = cantidadMov*cos(time*speedAlpha)+center. With the defaults it swings from 0 to
        // 2, with a period of 2π/2 ≈ 3.14 s.
        cuchillo.color = new Color(1f, 1f, 1f, cantidadMov*(Mathf.Cos(Time.time*speedAlpha))+center);


    }
}
