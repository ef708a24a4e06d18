/*
 * Controls the left corridor: the Aseo, Buhardilla and Dormitorio1 doors and a hatch that hides a
 * paper. The Aseo door and the hatch each need a specific highlighted inventory item, which is
 * removed and recorded as a flag on the GameController. The Buhardilla door opens on a first click
 * and is entered on the next. Dormitorio1 leads to the puzzle scene until its flag is set, which
 * PonerPiezaPuzle does when the puzzle is solved. Once the hatch is open, one more click hands
 * over the paper once, and each state change is saved and followed by Alphas.
 */
using UnityEngine;
using I2.Loc;

public class ControlPasilloIzquierda : MonoBehaviour
{
    public tk2dSprite puertaAseo;
    public tk2dSprite puertaBuhardilla;
    public tk2dSprite puertaDormitorio1;
    public tk2dSprite compuerta;
    public tk2dSprite papel;
    GameController gc;
    InventoryController iv;
    TextController hintcontroller;
    Transition tr;
    /// <summary>
    /// Index 0 plays when a door opens and index 1 on a click at the locked Aseo door.
    /// </summary>
    public AudioClip[] audios = new AudioClip[0];

    // Use this for initialization
    void Start()
    {
        if (gc == null)
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        iv = InventoryController._instance;
        if (gc == null)
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        if (hintcontroller == null)
            hintcontroller = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        if (tr == null)
            tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
        Alphas();
    }

    private void AbrirAseo()
    {
        // CurrentSelected is read before the highlight check, so it must always index a valid
        // entry of items.
        if (iv.items[iv.CurrentSelected].name == "Pomo_puerta_inventario" && iv.activateHighLight && !gc.puertaAseoSup)
        {
            iv.itemsEncontrados--;
            iv.items.RemoveAt(iv.CurrentSelected);
            // Example: with itemsEncontrados at 4 and the last item at index 4 selected, the count
            // becomes 3, RemoveAt(4) drops it, and CurrentSelected moves to 3.
            iv.CurrentSelected = iv.itemsEncontrados; 
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;
            gc.puertaAseoSup = true;
            gc.SaveGameStatus();
            GetComponent<AudioSource>().clip = audios[0];
            GetComponent<AudioSource>().Play();
            iv.SaveInventory();
            Alphas();
        } else
        if (iv.items[iv.CurrentSelected].name != "Pomo_puerta_inventario" && iv.activateHighLight && !gc.puertaAseoSup)
        {
            // A wrong highlighted item only brings up the guide hint and is kept.
            GuiaController.ShowRamonHint();
        }
        else if (gc.puertaAseoSup)
        {
            tr.sceneToChange = "AseoSup";
            tr.fadedNow = true;
        }
        else
        {
            GetComponent<AudioSource>().clip = audios[1];
            GetComponent<AudioSource>().Play();
            // Shown only with nothing highlighted and the Aseo door closed.
            hintcontroller.ShowHints(LocalizationManager.GetTermTranslation("faltapomo"));
        }
    }
    /// <summary>
    /// The first call only opens the door and saves, and the next call fades to the Buhardilla
    /// scene.
    /// </summary>
    public void AbrirBuhardilla()
    {
        if (!gc.puertaBuhardilla)
        {
            gc.puertaBuhardilla = true;
            GetComponent<AudioSource>().clip = audios[0];
            GetComponent<AudioSource>().Play();
            Alphas();
            gc.SaveGameStatus();
        }
        else
        {
            tr.sceneToChange = "Buhardilla";
            tr.fadedNow = true;
        }
    }

    private void AbrirDormitorio1()
    {
        if (!gc.puertaDormitorio1)
        {
            // Until PonerPiezaPuzle sets puertaDormitorio1, the door leads to the Subpuertadorm1
            // scene instead of the room.
            tr.sceneToChange = "Subpuertadorm1";
            tr.fadedNow = true;

        }
        else
        {
            tr.sceneToChange = "Dormitorio1";
            tr.fadedNow = true;
        }
    }

    private void AbrirCompuerta()
    {
        // alicatesusados records that the hatch has been opened with the item, which is then
        // consumed.
        if (iv.items[iv.CurrentSelected].name == "Alicates_inventario" && iv.activateHighLight && !gc.alicatesusados)
        {
            iv.itemsEncontrados--;
            iv.items.RemoveAt(iv.CurrentSelected);
            iv.CurrentSelected = iv.itemsEncontrados; 
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;
            gc.alicatesusados = true;
            // The hatch's own AudioSource plays here, not the one on this object.
            compuerta.GetComponent<AudioSource>().Play();
            gc.SaveGameStatus();
            iv.SaveInventory();
            Alphas();            
        } else
        if (iv.items[iv.CurrentSelected].name != "Alicates_inventario" && iv.activateHighLight && !gc.alicatesusados)
        {
            GuiaController.ShowRamonHint();
        }
        else if (gc.alicatesusados)
        {
            // papel2 makes the paper a one-time pickup, so once it is set, clicks on the open
            // hatch do nothing.
            if (!gc.papel2)
            {
                iv.AddItems(papel.gameObject);
                papel.GetComponent<AudioSource>().Play();
                gc.papel2 = true;
                gc.SaveGameStatus();
                Alphas();
            }
        }
        else
        { 
            // This branch shows only the hint and plays no sound.
            hintcontroller.ShowHints(LocalizationManager.GetTermTranslation("necesitoalicates"));
        }
    }

    private void Alphas()
    {
        if (gc.puertaAseoSup)
        {
            puertaAseo.color = Color.white;
        }
        else
        {
            puertaAseo.color = Color.clear;
        }

        if (gc.puertaDormitorio1)
        {
            puertaDormitorio1.color = Color.white;
        }
        else
        {
            puertaDormitorio1.color = Color.clear;
        }

        if (gc.puertaBuhardilla)
        {
            puertaBuhardilla.color = Color.white;
        }
        else
        {
            puertaBuhardilla.color = Color.clear;
        }
        
        // The paper is visible only while the hatch is open and the paper has not been taken. With
        // the hatch closed, both stay transparent.
        if (gc.alicatesusados)
        {
            compuerta.color = Color.white;
            if (gc.papel2)
            {
                papel.color = Color.clear;   
            } else
            {
                papel.color = Color.white;
            }
        }
        else
        {
            compuerta.color = Color.clear;
            papel.color = Color.clear;
        }
    }
}
