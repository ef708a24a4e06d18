/*
 * Runs a room where two pickups, alicates and pesa, are revealed and can be taken only after the
 * GameController flag puzleCronologico is set. Start gets the GameController, the
 * InventoryController singleton, the hint TextController tagged "Pergamino" and the Transition
 * tagged "Fader", then calls Alphas to match the sprites to the saved flags. Each pickup method
 * adds its object to the inventory, plays its sound, sets its flag, saves and calls Alphas again.
 * IrAPuzle sends the player to the puzzle scene while the puzzle is still unsolved.
 */
using UnityEngine;

public class ControlPintura : MonoBehaviour
{
    private GameController gc;
    private InventoryController iv;
    private TextController hintcontroller;
    private Transition tr;
    public tk2dSprite alicates, pesa, cajon;
    public tk2dSprite puzle;

    // Use this for initialization
    void Start()
    {
        if (gc == null)
        {
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }
        iv = InventoryController._instance;
        if (gc == null)
        {
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }
        if (hintcontroller == null)
        {
            hintcontroller = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        }
        if (tr == null)
        {
            tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
        }
        Alphas();
    }
    /// <summary>
    /// Both conditions must hold, so a second click after pickup does nothing. The flag is set
    /// before SaveGameStatus so that the saved state already includes the pickup.
    /// </summary>
    void CogerAlicates()
    {
        if (gc.puzleCronologico && !gc.alicates)
        {
            iv.AddItems(alicates.gameObject);
            alicates.GetComponent<AudioSource>().Play();
            gc.alicates = true;
            gc.SaveGameStatus();
            Alphas();
        }
    }
    void CogerPesa()
    {
        if (gc.puzleCronologico && !gc.pesa)
        {
            iv.AddItems(pesa.gameObject);
            pesa.GetComponent<AudioSource>().Play();
            gc.pesa = true;
            gc.SaveGameStatus();
            Alphas();
        }
    }
    /// <summary>
    /// Once the puzzle is solved this does nothing. sceneToChange is set before fadedNow is raised,
    /// so the target scene is in place when the fade is flagged.
    /// </summary>
    void IrAPuzle()
    {
        if (!gc.puzleCronologico)
        {
            tr.sceneToChange = "SubCronologico";
            tr.fadedNow = true;
        }
    }

    /// <summary>
    /// With the puzzle solved and only pesa taken: cajon is white, pesa is clear and alicates is
    /// white.
    /// </summary>
    private void Alphas()
    {
        if(gc.puzleCronologico)
        {
            puzle.SetSprite("Retratos ordenados");
            cajon.color = Color.white;
            if(gc.pesa)
            {
                pesa.color = Color.clear;
            }
            else
            {
                pesa.color = Color.white;
            }
            if (gc.alicates)
            {
                alicates.color = Color.clear;
            }
            else
            {
                alicates.color = Color.white;
            }
        }
        else
        {
            puzle.SetSprite("Retratos desordenados");
            cajon.color = Color.clear;
            pesa.color = Color.clear;
            alicates.color = Color.clear;
        }
    }
}
