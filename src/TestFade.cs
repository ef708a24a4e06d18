/*
 * Cycles a full-screen sprite between clear and black. While sceneStarting is true it eases toward
 * clear; while fadedNow is true it eases toward black, then turns on the BoxCollider2D and starts
 * fading back in. Each step moves the colour a fadeSpeed × deltaTime share of the remaining
 * distance.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TestFade : MonoBehaviour 
{
	
	public bool faded;

	public bool ahora;
	
	public float fadeSpeed = 1.5f;  
	public bool sceneStarting = true;
	public bool fadedNow = true;

    void Awake () 
	{
	}
	
	void Update () 
	{
		if(sceneStarting)
		{
			StartScene();
		}

	    if (fadedNow)
	    {
	        EndScene();
	    }
	}
	
	void FadeToClear() 
	{
		gameObject.GetComponent <SpriteRenderer>().color = Color.Lerp(gameObject.GetComponent <SpriteRenderer>().color, Color.clear, fadeSpeed * Time.deltaTime);
	}
	
	
	void FadeToBlack() 
	{
		gameObject.GetComponent <SpriteRenderer>().color = Color.Lerp(gameObject.GetComponent <SpriteRenderer>().color, Color.black, fadeSpeed * Time.deltaTime);
	}
	
	
	void StartScene() 
	{	
		FadeToClear();

		// Because of that slowing, alpha never reaches exactly 0: the fade-in ends once almost clear.
		if(gameObject.GetComponent <SpriteRenderer>().color.a <= 0.01f)
		{
			sceneStarting = false;
		}

	    if (sceneStarting)
	    {
	        // During the fade-in fadedNow is forced to false, so a fade-out request only takes
	        // effect once the sprite is almost clear.
	        fadedNow = false;
	        faded = false;
	    }
	}

	public void EndScene()
	{
		gameObject.GetComponent<SpriteRenderer>().enabled = true;
		FadeToBlack();

		if (gameObject.GetComponent<SpriteRenderer>().color.a >= 0.99f)
		{
		    // Nothing in this class turns the collider off again.
		    gameObject.GetComponent<BoxCollider2D>().enabled = true;
		    FadeIn();
		}
	}

    void FadeIn()
    {
		sceneStarting = true;
    }

    public void FadeOut()
    {
        fadedNow = true;
    }
    
}
