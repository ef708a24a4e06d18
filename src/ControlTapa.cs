/*
 * Handles a lid. The first use opens it, plays its sound, saves tapaWcAbierta and shows the lid
 * sprite; any later use hands the SubPantallaTapaVater scene name to the Fader's Transition and
 * sets its fadedNow flag.
 */
using UnityEngine;

public class ControlTapa : MonoBehaviour
{

    Transition tr;
    GameController gc;
    public tk2dSprite tapa;

    void Start()
    {

        if (gc == null)
        {
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }
        if (tr == null)
        {
            tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
        }
        Alphas();
  
    }

    void AbrirTapa()
    {

        if (!gc.tapaWcAbierta)
        {
            gc.tapaWcAbierta = true;
            GetComponent<AudioSource>().Play();
            gc.SaveGameStatus();
            Alphas();
        }        
        else
        {
            tr.sceneToChange = "SubPantallaTapaVater";
            tr.fadedNow = true;
        }


        



    }
    
    /// <summary>
    /// The lid sprite stays clear until tapaWcAbierta is set, so a loaded save shows it open at
    /// Start.
    /// </summary>
    void Alphas()
    {
        if(gc.tapaWcAbierta)
        {
            tapa.color = Color.white;
        }
        else
        {
            tapa.color = Color.clear;
        }
    }
}
