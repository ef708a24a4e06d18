/*
 * Runs a rotating tile puzzle whose slots are numbered 0 to 15. Each piece is tagged pieces and
 * carries a DragonPiezas component, which sets mypos from the slot trigger it overlaps. Tapping a
 * piece toggles it between its start and final position for its current slot. The left and right
 * controls parent every placed piece to the rotator, turn it 45 degrees, and Reset unparents the
 * pieces when the tween ends. canMove locks input while a tween runs. CheckSolution runs after
 * each tap and rotation; once every piece is placed in the slot required by its name, Change sets
 * and saves puertaDespacho and returns to the library.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class ControlDragon : MonoBehaviour {

    private Transition tr;
    private GameController gc;

    private InventoryController iv;

    private TextController hintcontroller;

    /// <summary>
    /// Set to true when a DOTween move or rotation starts, and back to false in its completion
    /// callback.
    /// </summary>
    public bool canMove;
    public Transform rotator;
    /// <summary>
    /// Both arrays are indexed by a piece's mypos, so each needs an entry for every slot number a
    /// piece can report.
    /// </summary>
    public Vector3[] startPos;
    public Vector3[] finalPos;

    public GameObject[] piezas;

    /// <summary>
    /// Counts 45-degree steps modulo 8: left adds one and right subtracts one, wrapping at the
    /// ends. CheckSolution does not use it.
    /// </summary>
    public int rotatorPos;
	// Use this for initialization
	void Start () {
        if (gc == null)
        {
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }

        iv = InventoryController._instance;


        if (tr == null)
        {
            tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
        }

        // The piece list is fixed at Start, and every loop below walks only these objects.
        piezas = GameObject.FindGameObjectsWithTag("pieces");

        if (hintcontroller == null)
        {
            hintcontroller = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        }

    }


    /// <summary>
    /// Ignored once puertaDespacho is set, and while a tween holds canMove.
    /// </summary>
    void ControlRotator(tk2dUIItem source){
        if(!gc.puertaDespacho){
            if (!canMove)
            {
                DragonPiezas d = source.GetComponent<DragonPiezas>();
                // The tap is refused if another piece shares this slot number but is in the
                // opposite placed state. Comparing the piece with itself never triggers a return,
                // because its colocada always equals its own.
                foreach (GameObject a in piezas)
                {
                    if (d.colocada && d.mypos == a.GetComponent<DragonPiezas>().mypos && !a.GetComponent<DragonPiezas>().colocada)
                        return;
                    else if(!d.colocada && d.mypos == a.GetComponent<DragonPiezas>().mypos && a.GetComponent<DragonPiezas>().colocada)
                        return;
                }

                // GetComponentInParent checks the object itself first, so this reads the same
                // component as the branches below.
                if (!source.GetComponentInParent<DragonPiezas>().colocada)
                {
                    canMove = true;
                    source.GetComponent<DragonPiezas>().colocada = true;
                    // colocada flips at once, before the tween ends, so the CheckSolution call
                    // just below already sees the new state.
                    source.transform.DOMove(finalPos[source.GetComponent<DragonPiezas>().mypos], 0.3f).OnComplete(() => canMove = false);
                }
                else
                {
                    canMove = true;
                    source.GetComponent<DragonPiezas>().colocada = false;
                    source.transform.DOMove(startPos[source.GetComponent<DragonPiezas>().mypos], 0.3f).OnComplete(() => canMove = false);
                }
                CheckSolution();


            }
            Debug.Log("He tocado: " + source.name);
            }
    }

    void ControlLeft(){
        if(!gc.puertaDespacho){
            if (!canMove)
            {
                // Only placed pieces ride along with the rotator; unplaced pieces stay where they
                // are while it turns.
                foreach(GameObject a in piezas){
                    if (a.GetComponent<DragonPiezas>().colocada)
                    {
                        a.transform.SetParent(rotator);
                    }
                }
                canMove = true;
                // The target is relative to the current angle, and eulerAngles.z reads from 0 to
                // 360. At 0 the target is -45, the same orientation as 315.
                float rang = rotator.transform.rotation.eulerAngles.z - 45;
                rotator.transform.DORotate(new Vector3(0.0f, 0.0f, rang), 0.5f).SetEase(Ease.Linear).OnComplete(Reset);
                // This gives a range of 0 to 7: from 7, one more left step gives 8, which resets
                // to 0.
                rotatorPos = rotatorPos + 1;
                if (rotatorPos == 8)
                    rotatorPos = 0;
            }
        }
    }

    void ControlRight()
    {
        if (!gc.puertaDespacho)
        {
            if (!canMove)
            {
                foreach (GameObject a in piezas)
                {
                    if (a.GetComponent<DragonPiezas>().colocada)
                    {
                        a.transform.SetParent(rotator);
                    }
                }
                canMove = true;
                float rang = rotator.transform.rotation.eulerAngles.z + 45;
                rotator.transform.DORotate(new Vector3(0.0f, 0.0f, rang), 0.5f).SetEase(Ease.Linear).OnComplete(Reset);
                // From 0, a right step gives -1, which wraps to 7.
                rotatorPos -- ;
                if (rotatorPos < 0)
                    rotatorPos = 7;
            }
        }
    }

    /// <summary>
    /// Completion callback for both rotations. It checks the solution while the placed pieces are
    /// still children of the rotator, releases the lock, and then detaches every piece, placed or
    /// not, to the scene root.
    /// </summary>
    void Reset(){
        CheckSolution();
        canMove = false;
        foreach (GameObject a in piezas)
        {
            a.transform.SetParent(null);
        }
    }

    /// <summary>
    /// Checks in two passes. The first returns unless every piece is placed. The second returns on
    /// the first piece whose name maps to a different slot: piece 0 in slot 10 and piece 1 in slot
    /// 7 pass, but piece 1 in slot 3 ends the check. A piece named outside 0 to 15 never fails the
    /// second pass.
    /// </summary>
    void CheckSolution(){
        foreach (GameObject a in piezas)
        {
            if (!a.GetComponent<DragonPiezas>().colocada)
            {
                return;
            }
        }

        foreach (GameObject a in piezas)
        {
            if (a.name == "0" && a.GetComponent<DragonPiezas>().mypos != 10)
                return;
            else if (a.name == "1" && a.GetComponent<DragonPiezas>().mypos != 7)
                return;
            else if (a.name == "2" && a.GetComponent<DragonPiezas>().mypos != 12)
                return;
            else if (a.name == "3" && a.GetComponent<DragonPiezas>().mypos != 3)
                return;
            else if (a.name == "4" && a.GetComponent<DragonPiezas>().mypos != 14)
                return;
            else if (a.name == "5" && a.GetComponent<DragonPiezas>().mypos != 11)
                return;
            else if (a.name == "6" && a.GetComponent<DragonPiezas>().mypos != 6)
                return;
            else if (a.name == "7" && a.GetComponent<DragonPiezas>().mypos != 1)
                return;
            else if (a.name == "8" && a.GetComponent<DragonPiezas>().mypos != 8)
                return;
            else if (a.name == "9" && a.GetComponent<DragonPiezas>().mypos != 13)
                return;
            else if (a.name == "10" && a.GetComponent<DragonPiezas>().mypos != 0)
                return;
            else if (a.name == "11" && a.GetComponent<DragonPiezas>().mypos != 5)
                return;
            else if (a.name == "12" && a.GetComponent<DragonPiezas>().mypos != 2)
                return;
            else if (a.name == "13" && a.GetComponent<DragonPiezas>().mypos != 9)
                return;
            else if (a.name == "14" && a.GetComponent<DragonPiezas>().mypos != 4)
                return;
            else if (a.name == "15" && a.GetComponent<DragonPiezas>().mypos != 15)
                return;
        }
        StartCoroutine(Change());
    }

    /// <summary>
    /// The flag is set and saved before the one-second wait, so the input methods already refuse
    /// taps while the sound plays. The scene then fades back to Biblioteca.
    /// </summary>
    IEnumerator Change(){
        gc.puertaDespacho = true;
        GetComponent<AudioSource>().Play();
        gc.SaveGameStatus();
        yield return new WaitForSeconds(1f);
        tr.sceneToChange = "Biblioteca";
        tr.fadedNow = true;
    }

}
