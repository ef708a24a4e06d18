/*
 * Drives the room that holds the sliding puzzle. Until gc.puzleExclavos is set, which ControlPuzle
 * does when the puzzle is solved, ChangeScene sends the player to "SubPuzleExclavos". Once the
 * flag is set, the tapa, puzle and pata sprites appear. CogerPataCabra adds pata to the inventory
 * once and saves, and Alphas maps the saved flags to sprite visibility at Start and after each
 * pickup.
 */
using UnityEngine;
using I2.Loc;

public class ControlHabitacion : MonoBehaviour
{
    private Transition tr;
    private GameController gc;
    private InventoryController iv;
    private TextController hintcontroller;

    public tk2dSprite tapa;
    public tk2dSprite puzle;
    public tk2dSprite pata;
    public tk2dSprite caja;


    // Use this for initialization
    void Start()
    {
        if (gc == null)
        {
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }

        iv = InventoryController._instance;

        if (tr == null) tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
        if (hintcontroller == null) hintcontroller = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();

        Alphas();
    }

    private void CogerPataCabra()
    {
        // Both flags guard the pickup: nothing is given before the puzzle is solved, and no second
        // copy is given after the first.
        if (gc.puzleExclavos == true && gc.patacabra == false)
        {
            iv.AddItems(pata.gameObject);
            pata.GetComponent<AudioSource>().Play();
            gc.patacabra = true;
            gc.SaveGameStatus();
            Alphas();
        }
    }

    public void ChangeScene()
    {
        // After the puzzle is solved this does nothing, so the puzzle scene cannot be reopened
        // from here.
        if (gc.puzleExclavos == false)
        {
            tr.sceneToChange = "SubPuzleExclavos";
            tr.fadedNow = true;
        }
    }
    private void Alphas()
    {
        // The caja sprite is shown from gc.llaveHerramientasUsadas, the flag
        // ControlCajaHerramientas sets when its key is used.
        if (gc.llaveHerramientasUsadas == true)
        {
            caja.color = Color.white;
        }
        else
        {
            caja.color = Color.clear;
        }

        if (gc.puzleExclavos == true)
        {
            tapa.color = Color.white;
            puzle.color = Color.white;            
            if (gc.patacabra == true)
            {
                pata.color = Color.clear;
            }
            else
            {
                pata.color = Color.white;
            }
        }
        else
        {
            tapa.color = Color.clear;
            pata.color = Color.clear;
            puzle.color = Color.clear;
        }
    }

}
