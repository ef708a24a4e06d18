/*
 * Runs a ring puzzle of eight tokens on slots 0 to 7. PonerFichas places the tokens by consuming
 * an inventory item. After that, each click in ControlPuzle moves the clicked token two slots
 * forward along a DOTween path while the two tokens ahead of it turn with a rotator back one slot.
 * The move flag blocks clicks until CompletePath releases the tokens and runs CheckSolution, which
 * saves puertaDormitorio1 and fades back to PasilloIzquierda once every token sits on its slot.
 * Each token's name is kept as "ficha" plus its mypos so it can be found by slot.
 */
using UnityEngine;
using DG.Tweening;
using I2.Loc;

public class PonerPiezaPuzle : MonoBehaviour
{
    GameController gc;
    InventoryController iv;
    Transition tr;
    TextController hintcontroller;
    public Transform rotator;
    public tk2dSprite fichas;
    GameObject selectedFicha, ficha1, ficha2;
    /// <summary>
    /// True from the start of a move until CompletePath runs, and while it is set ControlPuzle
    /// ignores clicks.
    /// </summary>
    public bool move;
    /// <summary>
    /// All objects tagged monedas, gathered once in Start, and the only tokens CheckSolution looks
    /// at.
    /// </summary>
    GameObject[] monedas;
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
        monedas = GameObject.FindGameObjectsWithTag("monedas");

        Alphas();
    }

    private void ControlPuzle(tk2dUIItem source)
    {
        if (!move)
        {
            if (gc.fichasusadas)
            {
                move = true;
                int posficha1;
                int myId;
                int ficha1Id;
                int ficha2Id;

                //Identificamos las fichas en juego 
                myId = source.GetComponent<Fichasdata>().mypos;
                posficha1 = myId;
                selectedFicha = source.gameObject;
                selectedFicha.GetComponent<FixRotation>().rotate = true;
                // These are the two slots ahead of the clicked one, wrapping past 7; for example,
                // a click on slot 6 picks slots 7 and 0.
                ficha1Id = (myId + 1) % 8;
                ficha2Id = (myId + 2) % 8;
                // Find relies on each token being named after its slot, which the renaming at the
                // end of this method keeps true.
                ficha1 = GameObject.Find("ficha" + ficha1Id);
                ficha2 = GameObject.Find("ficha" + ficha2Id);
                selectedFicha.GetComponent<FixRotation>().rotate = true;
                // FixRotation sets each token back to the identity rotation every frame, so the
                // tokens stay upright while parented to the turning plate.
                ficha1.GetComponent<FixRotation>().rotate = true;
                ficha2.GetComponent<FixRotation>().rotate = true;
                int auxDesplazamiento1;
                int auxDesplazamiento2;
                auxDesplazamiento1 = ficha1.GetComponent<Fichasdata>().mypos;
                auxDesplazamiento2 = ficha2.GetComponent<Fichasdata>().mypos;


                //Desplazamos las fichas en juego
                source.GetComponent<Fichasdata>().mypos = auxDesplazamiento2;
                ficha1.GetComponent<Fichasdata>().mypos = myId;
                ficha2.GetComponent<Fichasdata>().mypos = auxDesplazamiento1;

                //Movemos la ficha que hemos seleccionado
                GameObject auxTween;
                // The path object for the starting slot is named p plus the slot number. The
                // clicked token is parented to it at zero offset so it follows that object's
                // DOTweenPath.
                auxTween = GameObject.Find("p" + posficha1);
                selectedFicha.transform.SetParent(auxTween.transform);
                selectedFicha.transform.localPosition = Vector3.zero;
                auxTween.GetComponent<DOTweenPath>().DOPlay();

                //Rotamos el plato y desplazamos las otras dos fichas
                ficha1.transform.SetParent(rotator);
                ficha2.transform.SetParent(rotator);
                // 45 degrees is one slot of eight (360 / 8), so the two tokens shift by one slot
                // over 0.5 seconds, and Reset unparents them when the tween ends.
                float a = rotator.transform.rotation.eulerAngles.z + 45;
                rotator.transform.DORotate(new Vector3(0, 0, a), 0.5f).SetEase(Ease.Linear).OnComplete(Reset);

                Debug.Log("Quiero mover la ficha: " + posficha1 + " Desplazo la ficha: " + ficha1.name + " y la ficha: " + ficha2.name);

                //Cambiamos el nombre de las fichas
                source.name = "ficha" + auxDesplazamiento2;
                ficha1.name = "ficha" + myId;
                ficha2.name = "ficha" + auxDesplazamiento1;
            }
            else
            {
                // Clicks before the tokens are placed only show the puzleinc hint.
                hintcontroller.ShowHints(LocalizationManager.GetTermTranslation("puzleinc"));
            }
        }
    }

    private void CheckSolution()
    {
        // Any token on the wrong slot ends the check early, and sprites with other names are not
        // checked. With no tagged objects, the loop is skipped and the puzzle counts as solved.
        foreach (GameObject ficha in monedas)
        {
            if (ficha.GetComponent<tk2dSprite>().CurrentSprite.name == "ficha arbol" && ficha.GetComponent<Fichasdata>().mypos != 0)
                return;
            if (ficha.GetComponent<tk2dSprite>().CurrentSprite.name == "ficha sol"  && ficha.GetComponent<Fichasdata>().mypos != 1)
                return;
            if (ficha.GetComponent<tk2dSprite>().CurrentSprite.name == "ficha sapo" && ficha.GetComponent<Fichasdata>().mypos != 2)
                return;
            if (ficha.GetComponent<tk2dSprite>().CurrentSprite.name == "ficha insecto" && ficha.GetComponent<Fichasdata>().mypos != 3)
                return;
            if (ficha.GetComponent<tk2dSprite>().CurrentSprite.name == "ficha reloj" && ficha.GetComponent<Fichasdata>().mypos != 4)
                return;
            if (ficha.GetComponent<tk2dSprite>().CurrentSprite.name == "ficha triciclo" && ficha.GetComponent<Fichasdata>().mypos != 5)
                return;
            if (ficha.GetComponent<tk2dSprite>().CurrentSprite.name == "ficha antifaz" && ficha.GetComponent<Fichasdata>().mypos != 6)
                return;
            if (ficha.GetComponent<tk2dSprite>().CurrentSprite.name == "ficha pajaro" && ficha.GetComponent<Fichasdata>().mypos != 7)
                return;
        }
        //Si no se ha retornado aun significa que todas las fichas estan en su sitio
        gc.puertaDormitorio1 = true;
        gc.SaveGameStatus();
        fichas.GetComponent<AudioSource>().Play();
        tr.sceneToChange = "PasilloIzquierda";
        tr.fadedNow = true;
        Debug.Log("Puzle Resuelto");
        return;
    }

    /// <summary>
    /// Detaches the clicked token from its path object, lets all three tokens rotate freely again,
    /// clears move so clicks are accepted, and then checks for a solution.
    /// </summary>
    public void CompletePath()
    {
        selectedFicha.transform.SetParent(null);
        selectedFicha.GetComponent<FixRotation>().rotate = false;
        ficha1.GetComponent<FixRotation>().rotate = false;
        ficha2.GetComponent<FixRotation>().rotate = false;
        selectedFicha = null;
        move = false;
        CheckSolution();
    }

    /// <summary>
    /// Runs from the rotation's OnComplete, and detaching the two tokens keeps later plate turns
    /// from carrying them along.
    /// </summary>
    private void Reset()
    {
        ficha1.transform.SetParent(null);
        ficha2.transform.SetParent(null);
    }

    private void PonerFichas()
    {
        // CurrentSelected must index a valid entry of items here. Once the item is consumed,
        // fichasusadas lets ControlPuzle accept moves.
        if (iv.items[iv.CurrentSelected].name == "fichas_inventario" && iv.activateHighLight && !gc.fichasusadas)
        {
            iv.itemsEncontrados--;
            iv.items.RemoveAt(iv.CurrentSelected);
            iv.CurrentSelected = iv.itemsEncontrados;
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;
            gc.fichasusadas = true;
            gc.SaveGameStatus();
            GetComponent<AudioSource>().Play();
            iv.SaveInventory();
            Alphas();
        } else
        if (iv.items[iv.CurrentSelected].name != "fichas_inventario" && iv.activateHighLight && !gc.fichasusadas)
        {
            GuiaController.ShowRamonHint();
        }
        else if(! gc.fichasusadas)
        {
            hintcontroller.ShowHints(LocalizationManager.GetTermTranslation("puzleinc"));
        }
    }

    private void Alphas()
    {
        if (gc.fichasusadas)
        {
            fichas.color = Color.white;
        }
        else
        {
            fichas.color = Color.clear;
        }
    }

    /// <summary>
    /// Applies the same slot cycle as ControlPuzle, but turns the plate by 40 degrees, plays the
    /// clicked token's own DOTweenPath and passes path waypoints between the three tokens before
    /// restarting that path.
    /// </summary>
    private void metodoNo(tk2dUIItem source)
    {
        int posficha1;
        int myId;
        int ficha1Id;
        int ficha2Id;

        myId = source.GetComponent<Fichasdata>().mypos;
        posficha1 = myId;

        ficha1Id = (myId + 1) % 8;
        ficha2Id = (myId + 2) % 8;
        ficha1 = GameObject.Find("ficha" + ficha1Id);
        ficha2 = GameObject.Find("ficha" + ficha2Id);
        int auxDesplazamiento1;
        int auxDesplazamiento2;
        auxDesplazamiento1 = ficha1.GetComponent<Fichasdata>().mypos;
        auxDesplazamiento2 = ficha2.GetComponent<Fichasdata>().mypos;

        DOTweenPath auxDesplazo1 = ficha1.GetComponent<DOTweenPath>();
        DOTweenPath auxDesplazo2 = ficha2.GetComponent<DOTweenPath>();
        DOTweenPath movimiento = source.GetComponent<DOTweenPath>();

        source.GetComponent<Fichasdata>().mypos = auxDesplazamiento2;
        ficha1.GetComponent<Fichasdata>().mypos = myId;
        ficha2.GetComponent<Fichasdata>().mypos = auxDesplazamiento1;

        ficha1.transform.SetParent(rotator);
        ficha2.transform.SetParent(rotator);
        float a = rotator.transform.rotation.eulerAngles.z + 40;
        rotator.transform.DORotate(new Vector3(0, 0, a), 0.5f).SetEase(Ease.Linear).OnComplete(Reset);

        movimiento.DOPlay();

        source.GetComponent<DOTweenPath>().fullWps = auxDesplazo2.fullWps;
        source.GetComponent<DOTweenPath>().wps = auxDesplazo2.wps;
        source.GetComponent<DOTweenPath>().wpsDropdown = auxDesplazo2.wpsDropdown;

        ficha1.GetComponent<DOTweenPath>().fullWps = movimiento.fullWps;
        ficha1.GetComponent<DOTweenPath>().wps = movimiento.wps;
        ficha1.GetComponent<DOTweenPath>().wpsDropdown = movimiento.wpsDropdown;

        ficha2.GetComponent<DOTweenPath>().fullWps = auxDesplazo1.fullWps;
        ficha2.GetComponent<DOTweenPath>().wps = auxDesplazo1.wps;
        ficha2.GetComponent<DOTweenPath>().wpsDropdown = auxDesplazo1.wpsDropdown;

        movimiento.DORestart(false);

        Debug.Log("Quiero mover la ficha: " + posficha1 + " Desplazo la ficha: " + ficha1.name + " y la ficha: " + ficha2.name);
    }
}
