/*
 * Lets a scene object be picked up once. The first PushItem adds it to the inventory, plays its
 * sound, hides its SpriteRenderer or MeshRenderer depending on UnitySprite, and shows textToShow
 * on the hint scroll.
 */
using UnityEngine;

public class PushItemController : MonoBehaviour {

    private bool Cogido;

    public string textToShow;

    public bool UnitySprite;

    private TextController hintController;
	
    void Start()
    {
        if (hintController == null)
        {
            hintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        }
    }
    
	public void PushItem() {
     
		if (!Cogido)
		{
		    InventoryController._instance.AddItems(gameObject);
		    GetComponent<AudioSource>().Play();
		    if (UnitySprite)
		    {
		        gameObject.GetComponent<SpriteRenderer>().enabled = false;
		    }
		    else
		    {
		        gameObject.GetComponent<MeshRenderer>().enabled = false;
		    }
			hintController.ShowHints(textToShow);
		    
			// Set last, so later calls on this instance do nothing.
			Cogido = true;
		}
	}


    public void PlayVideo() {
        
    }
}
