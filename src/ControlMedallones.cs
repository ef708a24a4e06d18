/*
 * Handles a wall with four medallion sockets: red, green, blue and yellow. Each socket method
 * looks at the selected inventory item. The matching medallion is removed from the inventory, its
 * used-flag is set and saved, and the socket sprite is shown. A wrong item with the highlight on
 * shows the guide hint, and no highlight shows a localized hint. After each successful placement,
 * CheckSolution tests all four flags; when all are set, it records clue 7 and sets puertaPintura,
 * which ControlBiblioteca reads to show the painting door and allow entry.
 */
using UnityEngine;
using DG.Tweening;

public class ControlMedallones : MonoBehaviour {

    public tk2dSprite medallonverde;
    public tk2dSprite medallonrojo;
    public tk2dSprite medallonazul;
    public tk2dSprite medallonamarillo;


    private GameController gc;
    private InventoryController iv;
    private TextController hintcontroller;

    private Transition tr;

    /// <summary>
    /// Receives cogerPista7 when the fourth medallion is placed.
    /// </summary>
    public PistaEncontrada pista;



    // Use this for initialization
    void Start () {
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

    void MedallonRojo()
    {
        // The item is matched by exact GameObject name, so the inventory entry must carry exactly
        // this string.
        if (iv.items[iv.CurrentSelected].name == "Medallion_rojo_inventario" && iv.activateHighLight && !gc.medallonrojousado)
        {
            // The count drops before RemoveAt so itemsEncontrados matches the list. For example,
            // with entries [empty, A, medallion], a count of 2 and the medallion selected, the
            // result is [empty, A], a count of 1 and selection 1.
            iv.itemsEncontrados--;
            iv.items.RemoveAt(iv.CurrentSelected);
            // The selection moves to the new item count, the last item (0 is the empty entry).
            iv.CurrentSelected = iv.itemsEncontrados;

            // Clearing the highlight ends item-use mode, so the next tap on a socket falls through
            // to a hint branch.
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;

            gc.medallonrojousado = true;
            gc.SaveGameStatus();

            GetComponent<AudioSource>().Play();
            iv.SaveInventory();

            Alphas();
            // Alphas runs before CheckSolution, so the last medallion is drawn before the
            // completion sound and hint.
            CheckSolution();
        }
        else if (iv.items[iv.CurrentSelected].name != "Medallion_rojo_inventario" && iv.activateHighLight && !gc.medallonrojousado)
        {
            GuiaController.ShowRamonHint();
        }
        else if (!gc.medallonrojousado)
        {
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("medallon"));
        }
    }

    /// <summary>
    /// Follows the same flow as MedallonRojo, keyed on the green medallion and medallonVerdeUsado,
    /// a flag ControlBiblioteca also reads.
    /// </summary>
    void MedallonVerde()
    {
        if (iv.items[iv.CurrentSelected].name == "Medallon_verde_inventario" && iv.activateHighLight && !gc.medallonVerdeUsado)
        {
            iv.itemsEncontrados--;
            iv.items.RemoveAt(iv.CurrentSelected);
            iv.CurrentSelected = iv.itemsEncontrados;

            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;

            gc.medallonVerdeUsado = true;
            gc.SaveGameStatus();

            GetComponent<AudioSource>().Play();
            iv.SaveInventory();

            Alphas();
            CheckSolution();
        }
        else if (iv.items[iv.CurrentSelected].name != "Medallon_verde_inventario" && iv.activateHighLight && !gc.medallonVerdeUsado)
        {
            GuiaController.ShowRamonHint();
        }
        else if (!gc.medallonVerdeUsado)
        {
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("medallon"));
        }
    }

    /// <summary>
    /// Follows the same flow as MedallonRojo, keyed on the blue medallion and medallonazulusado.
    /// </summary>
    void MedallonAzul()
    {
        if (iv.items[iv.CurrentSelected].name == "Medallon_azul_inventario" && iv.activateHighLight && !gc.medallonazulusado)
        {
            iv.itemsEncontrados--;
            iv.items.RemoveAt(iv.CurrentSelected);
            iv.CurrentSelected = iv.itemsEncontrados;

            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;

            gc.medallonazulusado = true;
            gc.SaveGameStatus();

            GetComponent<AudioSource>().Play();
            iv.SaveInventory();

            Alphas();
            CheckSolution();
        }
        else if (iv.items[iv.CurrentSelected].name != "Medallon_azul_inventario" && iv.activateHighLight && !gc.medallonazulusado)
        {
            GuiaController.ShowRamonHint();
        }
        else if (!gc.medallonazulusado)
        {
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("medallon"));
        }
    }

    /// <summary>
    /// Follows the same flow as MedallonRojo, keyed on the yellow medallion and
    /// medallonamarillousado.
    /// </summary>
    void MedallonAmarillo()
    {
        if (iv.items[iv.CurrentSelected].name == "Medallon_amarillo_inventario" && iv.activateHighLight && !gc.medallonamarillousado)
        {
            iv.itemsEncontrados--;
            iv.items.RemoveAt(iv.CurrentSelected);
            iv.CurrentSelected = iv.itemsEncontrados;

            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;

            gc.medallonamarillousado = true;
            gc.SaveGameStatus();

            GetComponent<AudioSource>().Play();
            iv.SaveInventory();

            Alphas();
            CheckSolution();
        }
        else if (iv.items[iv.CurrentSelected].name != "Medallon_amarillo_inventario" && iv.activateHighLight && !gc.medallonamarillousado)
        {
            GuiaController.ShowRamonHint();
        }
        else if (!gc.medallonamarillousado)
        {
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("medallon"));
        }
    }

    /// <summary>
    /// Each socket accepts its medallion only while its flag is false, so only the placement that
    /// completes the set of four passes this test.
    /// </summary>
    void CheckSolution()
    {
        if (gc.medallonamarillousado && gc.medallonazulusado && gc.medallonrojousado && gc.medallonVerdeUsado)
        {
            pista.cogerPista7();
            // puertaPintura is saved on the next lines, so the painting door in the library stays
            // open after a reload.
            gc.puertaPintura = true;
            medallonrojo.GetComponent<AudioSource>().Play();
            gc.SaveGameStatus();
            medallonamarillo.GetComponent<AudioSource>().Play();
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("heoidoalgo"));
        }
    }


    /// <summary>
    /// Only colours are set here. Socket taps are still handled, and each method's used-flag is
    /// what stops a repeat.
    /// </summary>
    void Alphas()
    {
        if (gc.medallonrojousado)
        {
            medallonrojo.color = Color.white;
        }
        else
        {
            medallonrojo.color = Color.clear;
        }

        if (gc.medallonVerdeUsado)
        {
            medallonverde.color = Color.white;
        }
        else
        {
            medallonverde.color = Color.clear;
        }

        if (gc.medallonazulusado)
        {
            medallonazul.color = Color.white;
        }
        else
        {
            medallonazul.color = Color.clear;
        }

        if (gc.medallonamarillousado)
        {
            medallonamarillo.color = Color.white;
        }
        else
        {
            medallonamarillo.color = Color.clear;
        }

    }
}
