/*
 * Fades a full-screen sprite in from black when a scene starts. When fadedNow is set, it fades to
 * black and loads sceneToChange. Awake scales the sprite to the screen size plus 30 units. Each
 * frame, Lerp covers fadeSpeed × deltaTime of the remaining distance; at 60 fps with 1.5 that is
 * 2.5%.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Transition : MonoBehaviour 
{
	public bool faded;
    public string sceneToChange;

	public float fadeSpeed = 1.5f;  
	public bool sceneStarting = true;
	public bool fadedNow = true;

    void Awake ()
	{
		transform.localScale = new Vector3(Screen.width + 30, Screen.height +30, 0);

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
		GetComponent <SpriteRenderer>().color = Color.Lerp(GetComponent <SpriteRenderer>().color, Color.clear, fadeSpeed * Time.deltaTime);
	}
	
	
	void FadeToBlack() 
	{
		GetComponent <SpriteRenderer>().color = Color.Lerp(GetComponent <SpriteRenderer>().color, Color.black, fadeSpeed * Time.deltaTime);
	}
	
	void StartScene() 
	{	
		FadeToClear();

		// Below 0.1 alpha the sprite snaps to clear and the renderer is turned off, instead of
		// easing through the last part.
		if(GetComponent <SpriteRenderer>().color.a <= 0.1f)
		{
			GetComponent <SpriteRenderer>().color = Color.clear;
			GetComponent<SpriteRenderer>().enabled = false;
			sceneStarting = false;
		}

	    if (sceneStarting)
	    {
	        fadedNow = false;
	        faded = false;
	    }
	}

	public void EndScene()
	{
		GetComponent<SpriteRenderer>().enabled = true;
		FadeToBlack();

		if (GetComponent<SpriteRenderer>().color.a >= 0.99f)
		{
		    
		    SceneManager.LoadScene(sceneToChange);
		}
	}
}
