/*
 * Runs a hallway hub whose actions depend on GameController flags, with palancaUsada acting as the
 * gate for the doors and for every scene change. AbrirTapa first opens the tapa, and on later
 * clicks it accepts the highlighted "palanca-inventario" item to set palancaUsada. Doors open on a
 * first click and lead to their scene on the next. The biblioteca door needs the
 * "llave_aula_inventario" item instead. Every state change saves through SaveGameStatus and then
 * calls Alphas, which shows or hides the sprites from the flags. Without the power flag, the
 * methods show the "noluz" hint.
 */
using UnityEngine;

public class ControlRecibidor : MonoBehaviour
{
    public tk2dSprite puertaAseo, puertaBiblioteca, puertaComedor, pantallaLuz;
    public tk2dSprite tapa;
    /// <summary>
    /// The methods read indices 0 to 3, so at least four clips must be assigned, because the
    /// default empty array would throw.
    /// </summary>
    public AudioClip[] audios = new AudioClip[0];

    private GameController gc;
    private InventoryController iv;
    private TextController hintcontroller;
    private Transition tr;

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
    /// The two blocks run in this order on purpose. On the click that opens the tapa only the
    /// second block runs, because tapaAbierta is still false at the first check. After that, only
    /// the first block runs.
    /// </summary>
    void AbrirTapa()
    {
        if (gc.tapaAbierta)
        {
            // iv.items is indexed before the highlight is checked, so CurrentSelected must be a
            // valid index whenever the tapa is clicked open.
            if (iv.items[iv.CurrentSelected].name == "palanca-inventario" && iv.activateHighLight && !gc.palancaUsada)
            {
                // Example: itemsEncontrados 3 with the item at index 1 removed gives
                // itemsEncontrados 2, and CurrentSelected is set to 2.
                iv.itemsEncontrados--;
                iv.items.RemoveAt(iv.CurrentSelected);
                iv.CurrentSelected = iv.itemsEncontrados;
                iv.activateHighLight = false;
                iv.Resplandor.enabled = false;
                gc.palancaUsada = true;
                gc.SaveGameStatus();
                pantallaLuz.GetComponent<AudioSource>().clip = audios[1];
                pantallaLuz.GetComponent<AudioSource>().Play();
                GuiaController.ShowGuide(I2.Loc.LocalizationManager.GetTermTranslation("Guide1"));
                iv.SaveInventory();
                Alphas();
            }
            else if (iv.items[iv.CurrentSelected].name != "palanca-inventario" && iv.activateHighLight && !gc.palancaUsada)
            {
                GuiaController.ShowRamonHint();
            }
            else
            {
                // With nothing highlighted, the "palanca" hint appears only until the power is on.
                // After that the click does nothing.
                if (!gc.palancaUsada)
                {
                    hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("palanca"));
                }

            }

        }
        if (!gc.tapaAbierta)
        {
            gc.tapaAbierta = true;
            pantallaLuz.GetComponent<AudioSource>().clip = audios[3];
            pantallaLuz.GetComponent<AudioSource>().Play();
            Alphas();
            gc.SaveGameStatus();
        }

    }
    /// <summary>
    /// The first click with the power on opens the door and saves. The next click fades to "Aseo".
    /// </summary>
    void AbrirAseo()
    {
        if (gc.palancaUsada)
        {
            if (!gc.puertaAseo)
            {
                gc.puertaAseo = true;
                pantallaLuz.GetComponent<AudioSource>().clip = audios[0];
                pantallaLuz.GetComponent<AudioSource>().Play();
                Alphas();
                gc.SaveGameStatus();
            }
            else
            {
                tr.sceneToChange = "Aseo";
                tr.fadedNow = true;
            }
        }
        else
        {
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("noluz"));
        }
    }
    /// <summary>
    /// Same two-step pattern as AbrirAseo, leading to "Comedor".
    /// </summary>
    public void AbrirComedor()
    {
        if (gc.palancaUsada)
        {
            if (!gc.puertaComedor)
            {
                gc.puertaComedor = true;
                pantallaLuz.GetComponent<AudioSource>().clip = audios[0];
                pantallaLuz.GetComponent<AudioSource>().Play();
                Alphas();
                gc.SaveGameStatus();
            }
            else
            {
                tr.sceneToChange = "Comedor";
                tr.fadedNow = true;
            }
        }
        else
        {
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("noluz"));
        }
    }
    void AbrirBiblioteca()
    {
        if (gc.palancaUsada)
        {
            // The key is consumed the same way the palanca is in AbrirTapa. Here the sound comes
            // from this object's AudioSource and not from pantallaLuz.
            if (iv.items[iv.CurrentSelected].name == "llave_aula_inventario" && iv.activateHighLight && !gc.puertaBiblioteca)
            {
                iv.itemsEncontrados--;
                iv.items.RemoveAt(iv.CurrentSelected);
                iv.CurrentSelected = iv.itemsEncontrados;
                iv.activateHighLight = false;
                iv.Resplandor.enabled = false;
                gc.puertaBiblioteca = true;
                gc.SaveGameStatus();
                GetComponent<AudioSource>().clip = audios[0];
                GetComponent<AudioSource>().Play();
                iv.SaveInventory();
                Alphas();
            }
            else if (iv.items[iv.CurrentSelected].name != "llave_aula_inventario" && iv.activateHighLight && !gc.puertaBiblioteca)
            {
                GuiaController.ShowRamonHint();
            }
            else
            {
                if (gc.puertaBiblioteca)
                {
                    tr.sceneToChange = "Biblioteca";
                    tr.fadedNow = true;
                }
                else
                {
                    GetComponent<AudioSource>().clip = audios[2];
                    GetComponent<AudioSource>().Play();
                    hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("cerradapanel"));
                }
            }
        }
        else
        {
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("noluz"));
        }
    }
    /// <summary>
    /// Each sprite is set independently. The tapa sprite switches to the lit version when the power
    /// is on, and the tapa is visible only if tapaAbierta is also set.
    /// </summary>
    void Alphas()
    { 
        if(gc.palancaUsada)
        {
            pantallaLuz.color = Color.white;
            tapa.SetSprite("Cuadro-electrico-encendido");
        }
        else
        {
            pantallaLuz.color = Color.clear;
        }
        if (gc.tapaAbierta)
        {
            tapa.color = Color.white;
        }
        else
        {
            tapa.color = Color.clear;
        }
        if (gc.puertaAseo)
        {
            puertaAseo.color = Color.white;
        }
        else
        {
            puertaAseo.color = Color.clear;
        }
        if (gc.puertaComedor)
        {
            puertaComedor.color = Color.white;
        }
        else
        {
            puertaComedor.color = Color.clear;
        }
        if (gc.puertaBiblioteca)
        {
            puertaBiblioteca.color = Color.white;
        }
        else
        {
            puertaBiblioteca.color = Color.clear;
        }
    }
    /// <summary>
    /// IrDerecha, IrIzquierda, IrPuzleComoda and IrPuzleCodigos differ only in their target scene,
    /// and all need palancaUsada.
    /// </summary>
    public void IrDerecha()
    {
        if (gc.palancaUsada)
        {
            tr.sceneToChange = "PasilloDerecha";
            tr.fadedNow = true;
        }
        else
        {
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("noluz"));
        }
    }
    public void IrIzquierda()
    {
        if (gc.palancaUsada)
        {
            tr.sceneToChange = "PasilloIzquierda";
            tr.fadedNow = true;
        }
        else
        {
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("noluz"));
        }
    }

    public void IrPuzleComoda()
    {
        if (gc.palancaUsada)
        {
            tr.sceneToChange = "SubPuzleComoda";
            tr.fadedNow = true;
        }
        else
        {
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("noluz"));
        }
    }

    public void IrPuzleCodigos()
    {
        if (gc.palancaUsada)
        {
            tr.sceneToChange = "Subpuzlecodigos";
            tr.fadedNow = true;
        }
        else
        {
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("noluz"));
        }
    }
}
