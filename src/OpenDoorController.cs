/*
 * Handles taps on a locked door or container. With the right inventory item selected, it uses up
 * the item and opens. With a wrong item it shows a random refusal. Once open, it fades to another
 * scene; otherwise it shows the locked text. Awake finds the hint scroll, scene fader and game
 * state, and Start sets the door sprite from puertaAbierta.
 */
using TMPro;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class OpenDoorController : MonoBehaviour {
	public string Clave;

    private TextController HintController;
    
    public bool puertaAbierta;

    private InventoryController iv;

    private Transition tr;

    public string scene;

    public string TextoCosasCerradas;

    public tk2dSprite puerta;

    public bool SoyUnapuerta;

    private GameController gc;

    /// <summary>
    /// Index 0 is played on opening and index 1 on a locked tap, so at least two clips are needed.
    /// </summary>
    public AudioClip[] audios = new AudioClip[0];

    void Awake () 
	{
	    if (HintController == null)
	    {
	        HintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
	    }
	    iv = InventoryController._instance;
	    if (tr == null)
	    {
	        tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
	    }

	    if (gc == null)
	    {
	        gc = GameObject.Find("GameController").GetComponent<GameController>();
	    }
	}

    void Start()
    {
        AlphaPuertas();
    }

	public void FuncionAbrir(tk2dUIItem source) 
	{
		// items[CurrentSelected] is read before the highlight is checked, so CurrentSelected must
		// be a valid index even when nothing is highlighted.
		if (iv.items[iv.CurrentSelected].name == Clave && (iv.activateHighLight && !puertaAbierta))
		{
		    iv.itemsEncontrados--;
		    iv.items.RemoveAt(iv.CurrentSelected);
		    // After the removal, the selection moves to index itemsEncontrados. That is the last
		    // found item when found items start at index 1, as ResetGame treats them.
		    iv.CurrentSelected = iv.itemsEncontrados;
		    iv.activateHighLight = false;
		    iv.Resplandor.enabled = false;
		    puertaAbierta = true;

		    if (SoyUnapuerta)
		    {
		        AlphaPuertas();
		    }
		    
		   
		    
		    GetComponent<AudioSource>().clip = audios[0];
		    GetComponent<AudioSource>().Play();
		}
		else if (iv.items[iv.CurrentSelected].name != Clave && (iv.activateHighLight && !puertaAbierta))
		{
		    // The integer Random.Range leaves out its upper bound, so cual is 0, 1 or 2 and one of
		    // the three messages always shows.
		    int cual = Random.Range(0, 3);
		    if (cual == 0)
		    {
		        HintController.ShowHints("Objeto erroneo prueba con otro");
		    }
		    else if (cual == 1)
		    {
		        HintController.ShowHints("Este objeto no sirve");
		    }else if (cual ==2)
		    {
		        HintController.ShowHints("¿Quizas si tuviera otro objeto?");

		    }
		}
	    else if (puertaAbierta)
	    {
	        // Setting fadedNow makes Transition fade to black over the next frames and then load
	        // scene.
	        tr.sceneToChange = scene;
	        tr.fadedNow = true;
	    }
		else
		{
		    HintController.ShowHints(TextoCosasCerradas);
		    GetComponent<AudioSource>().clip = audios[1];
		    GetComponent<AudioSource>().Play();
		}
	}

    public void AlphaPuertas()
    {
        if (puertaAbierta)
        {
            puerta.color = Color.white;
        }
        else
        {
            puerta.color = Color.clear;
        }
    }
 
}
