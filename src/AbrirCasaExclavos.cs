/*
 * Runs a door that takes two clicks. The first sets gc.puertaExclavos, plays this object's sound,
 * shows the door sprite and saves. Later clicks fade to the RecibidorExclavos scene. Start finds
 * the shared controllers by name and tag, then calls Alphas so the door matches the saved flag.
 */
using UnityEngine;

public class AbrirCasaExclavos : MonoBehaviour {

    private GameController gc;
    private InventoryController iv;
	private Transition tr;
    private TextController hintcontroller;

    public tk2dSprite puerta;
	// Use this for initialization
	void Start () {

        if(gc == null){
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }
		iv = InventoryController._instance;
        if(gc == null){
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }
        if(hintcontroller == null){
			hintcontroller = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
		}
		if(tr == null){
			tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
		}

        Alphas();
	}

    void AbriPuerta(){
        // Opening and entering are separate clicks, because the scene change happens only in the
        // else branch.
        if (!gc.puertaExclavos) {
            gc.puertaExclavos = true;
            GetComponent<AudioSource>().Play();
            Alphas();
            gc.SaveGameStatus();
        } else {
            tr.sceneToChange = "RecibidorExclavos";
	        tr.fadedNow = true;
        }
    }
    

    /// <summary>
    /// White shows the door sprite and clear hides it, so a reloaded scene draws the door from the
    /// flag alone.
    /// </summary>
    void Alphas(){
        if (gc.puertaExclavos)
        {
            puerta.color = Color.white;

        } else {
            puerta.color = Color.clear;
        }

    }
}
