/*
 * Runs a bedroom with a drawer and a safe. CogerGanzua takes two clicks: the first opens the
 * drawer (cajondorm1), the second adds the ganzua to the inventory. The medallion can only be
 * taken once gc.cajafuerte is true, which PuzleCajaFuerte sets before fading back to
 * "Dormitorio1". Alphas redraws every sprite from the saved flags after each change and in Start.
 */
using I2.Loc;
using UnityEngine;

public class ControlDorm1: MonoBehaviour
{
    private GameController gc;
    private InventoryController iv;
    private TextController hintcontroller;
    private Transition tr;

    public GameObject cambiarescena;
    public tk2dSprite cajon, ganzua, cajafuerteabierta, medallonamarillo;

    // Use this for initialization
    private void Start()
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

        // The guide with the "Guide5" term is shown while the Guide3 flag is false.
        if (!gc.Guide3)
        {
            GuiaController.ShowGuide(LocalizationManager.GetTermTranslation("Guide5"));
        }
    }

    void CogerGanzua()
    {
        if (!gc.cajondorm1)
        {
            gc.cajondorm1 = true;
            cajon.GetComponent<AudioSource>().Play();
            gc.SaveGameStatus();
            Alphas();
        }
        else
        {
            // After the ganzua is taken, further clicks do nothing.
            if (!gc.ganzua)
            {
                iv.AddItems(ganzua.gameObject);
                ganzua.GetComponent<AudioSource>().Play();
                gc.ganzua = true;
                gc.SaveGameStatus();
                Alphas();
            }
        }
    }

    void CogerMedallon()
    {
        // Needs the safe open and the medallion not yet taken, so extra clicks add no duplicate
        // item.
        if (!gc.medallonamarillo && gc.cajafuerte)
        {
            iv.AddItems(medallonamarillo.gameObject);
            medallonamarillo.GetComponent<AudioSource>().Play();
            gc.medallonamarillo = true;
            gc.SaveGameStatus();
            Alphas();
        }
    }

    void Alphas()
    {
        if (gc.cajafuerte)
        {
            cajafuerteabierta.color = Color.white;
            if (!gc.medallonamarillo)
            {
                medallonamarillo.color = Color.white;
            }
            else
                medallonamarillo.color = Color.clear;
            // cambiarescena is active only while the safe is still closed and is hidden once the
            // safe is open.
            cambiarescena.SetActive(false);
        }
        else
        {
            cambiarescena.SetActive(true);
            cajafuerteabierta.color = Color.clear;
            medallonamarillo.color = Color.clear;
        }
        if (gc.cajondorm1)
        {
            cajon.color = Color.white;
            if (!gc.ganzua)
            {
                ganzua.color = Color.white;
            }
            else
                ganzua.color = Color.clear;
        }
        else
        {
            cajon.color = Color.clear;
            ganzua.color = Color.clear;
        }
    }
}
