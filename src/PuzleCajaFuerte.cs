/*
 * Runs a sliding-piece safe puzzle on three rings. Clicking a ring (tag "circulos") turns it 45
 * degrees over 0.5 s. Clicking a piece (tag "pieces") swaps it with the empty space when they are
 * close enough. Piecedata.mypos records which ring each piece sits on (0 blue, 1 purple, 2 green,
 * 3 none), and each swapped object is reparented to that ring so later turns carry it along.
 * canMove blocks input while a tween runs. Once every piece sits on its colour's ring, it sets
 * gc.cajafuerte, saves, and fades to "Dormitorio1" after a second.
 */
using DG.Tweening;
using UnityEngine;

public class PuzleCajaFuerte : MonoBehaviour
{
    private GameController gc;
    private InventoryController iv;
    private TextController hintcontroller;
    private Transition tr;

    public Transform space;
    public GameObject greencircle, purplecircle, bluecircle;
    public Piecedata[] lilas, verdes, azules;
    /// <summary>
    /// True while a rotation or move tween runs. Each tween's completion handler clears it, so
    /// clicks in between are ignored.
    /// </summary>
    private bool canMove;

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
    }

    void ControlPuzle(tk2dUIItem source)
    {
        if (source.tag == "circulos" && !canMove)
        {
            canMove = true;
            float valorz;
            // The target is the current Euler z minus 45. For example, z 90 gives 45 and z 0 gives
            // -45, and DORotate then turns to that absolute angle.
            valorz = source.transform.rotation.eulerAngles.z - 45;
            source.transform.DORotate(new Vector3(0, 0, valorz), 0.5f).SetEase(Ease.Linear).OnComplete(() =>
            {
                canMove = false;
            });
        }
        else if (source.tag == "pieces" && !canMove)
        {
            float dist = Vector3.Distance(space.transform.position, source.transform.position);
            Debug.Log("Distancia: " + dist +" "+ source.name);

            // Only distances of 120 to 150 or 200 to 230 world units count as next to the space.
            // For example, 135 swaps and 175 doesn't.
            if ((dist > 120 && dist < 150) || ( dist > 200 && dist < 230))
            {
                // mypos values are swapped on the Piecedata components, so CheckSolution reads
                // ring membership rather than screen positions.
                int auxiliar = source.GetComponent<Piecedata>().mypos;
                source.GetComponent<Piecedata>().mypos = space.GetComponent<Piecedata>().mypos;
                space.GetComponent<Piecedata>().mypos = auxiliar;
                canMove = true;
                Vector3 auxpos = source.transform.position;
                // The piece tweens over 0.3 s while the space jumps to the piece's old position at
                // once. ComprobarSolucion runs when the tween ends, clearing canMove.
                source.transform.DOMove(space.transform.position, 0.3f, false).OnComplete(ComprobarSolucion);
                space.transform.position = auxpos;

                // mypos 3 detaches the object from every ring, so ring turns no longer move it.
                // Values outside 0 to 3 leave the parent unchanged.
                switch (space.GetComponent<Piecedata>().mypos)
                {
                    case 0:
                        space.transform.SetParent(bluecircle.transform);
                        break;
                    case 1:
                        space.transform.SetParent(purplecircle.transform);
                        break;
                    case 2:
                        space.transform.SetParent(greencircle.transform);
                        break;
                    case 3:
                        space.transform.SetParent(null);
                        break;
                }
                switch (source.GetComponent<Piecedata>().mypos)
                {
                    case 0:
                        source.transform.SetParent(bluecircle.transform);
                        break;
                    case 1:
                        source.transform.SetParent(purplecircle.transform);
                        break;
                    case 2:
                        source.transform.SetParent(greencircle.transform);
                        break;
                    case 3:
                        source.transform.SetParent(null);
                        break;
                }
            }
        }
    }

    private void ComprobarSolucion()
    {
        canMove = false;
        CheckSolution();
    }
    private void CheckSolution()
    {
        // Returns at the first piece on the wrong ring and changes nothing. Every blue piece must
        // be at 0, every lilac at 1, every green at 2, and the space at 3.
        foreach (Piecedata p in azules)
        {
            if (p.mypos != 0)
                return;
        }

        foreach (Piecedata p in lilas)
        {
            if (p.mypos != 1)
                return;
        }

        foreach (Piecedata p in verdes)
        {
            if (p.mypos != 2)
                return;
        }

        if (space.GetComponent<Piecedata>().mypos != 3)
            return;

        StartCoroutine(dispatchAudio());
        gc.cajafuerte = true;
        GetComponent<AudioSource>().Play();
        gc.SaveGameStatus();
        Debug.Log("Puzle Resuelto");
    }

    /// <summary>
    /// Waits one second after the solve sound starts, then fades to "Dormitorio1", where
    /// ControlDorm1 draws the safe open.
    /// </summary>
    private System.Collections.IEnumerator dispatchAudio()
    {
        yield return new WaitForSeconds(1);
        tr.sceneToChange = "Dormitorio1";
        tr.fadedNow = true;
    }
}
