/*
 * Runs the eight-piece sliding puzzle. ControlPieza moves a clicked piece into the empty slot held
 * by space if the piece lies within 320 units, and moves space to the piece's old position at
 * once. The canMove flag blocks new moves until the 0.3 second tween finishes and CheckandReset
 * clears it. CheckSolution compares each piece's world position with its target. When all eight
 * match, it sets gc.puzleExclavos, saves and fades to "DormDchaExclavos", and from then on
 * ControlPieza ignores clicks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ControlPuzle : MonoBehaviour
{
    private Transition tr;
    private GameController gc;
    private InventoryController iv;
    private TextController hintcontroller;

    public GameObject space;
    /// <summary>
    /// True while a piece tween is running. ControlPieza sets it, and only the tween's OnComplete
    /// callback clears it.
    /// </summary>
    bool canMove;
    /// <summary>
    /// Per-piece results from the last CheckSolution; the puzzle counts as solved only when all
    /// eight are true.
    /// </summary>
    public bool p1,p2,p3,p4,p5,p6,p7,p8;
    public GameObject gp1,gp2,gp3,gp4,gp5,gp6,gp7,gp8;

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

    }

    public void ControlPieza(tk2dUIItem source)
    {
        float distance = Vector3.Distance(space.transform.position, source.transform.position);
        // The distance acts as the adjacency rule: a piece 320 units or more from the gap does not
        // move and only logs.
        if (distance < 320)
        {
            if (canMove == false && gc.puzleExclavos == false)
            {
                canMove = true;
                // The start position is copied before the tween starts, because the gap has to
                // jump there while the piece is still travelling.
                Vector3 playerPos = source.transform.position;
                source.transform.DOMove(space.transform.position, 0.3f).OnComplete(CheckandReset);


                space.transform.position = playerPos;






                // This check runs before the tween has moved the piece, so it sees the old layout.
                // The later call from CheckandReset sees the final layout.
                StartCoroutine(CheckSolution());

            }
            Debug.Log(source.name + "distance from space: " + distance);
        }
        else
        {
            Debug.Log(source.name + "No se puede mover, la distancia es " + distance);
        }
    }

    private void CheckandReset()
    {

        canMove = false;
        StartCoroutine(CheckSolution());
    }

    IEnumerator CheckSolution()
    {
        // Positions are compared with ==, so each piece must land exactly on its target, for
        // example gp1 at x 309 and y 49. Only gp3 and gp7 accept a range: any y from -263 to -262.
        if (gp1.transform.position.x == 309)
        {
            if (gp1.transform.position.y == 49)
            {
                p1 = true;
            }
            else
            {
                p1 = false;
            }

        }
        else
        {
            p1 = false;
        }

        if (gp2.transform.position.x == 3)
        {
            if (gp2.transform.position.y == 355)
            {
                p2 = true;
            }
            else
            {
                p2 = false;
            }

        }
        else
        {
            p2 = false;
        }

        if (gp3.transform.position.x == 3)
        {
            if (gp3.transform.position.y <= -262)
            {
                if (gp3.transform.position.y >= -263)
                {
                    p3 = true;
                }
                else
                {
                    p3 = false;
                }
            }
            else
            {
                p3 = false;
            }

        }
        else
        {
            p3 = false;
        }

        if (gp4.transform.position.x == -304)
        {
            if (gp4.transform.position.y == 49)
            {
                p4 = true;
            }
            else
            {
                p4 = false;
            }

        }
        else
        {
            p4 = false;
        }

        if (gp5.transform.position.x == 309)
        {
            if (gp5.transform.position.y == 355)
            {
                p5 = true;
            }
            else
            {
                p5 = false;
            }

        }
        else
        {
            p5 = false;
        }

        if (gp6.transform.position.x == -304)
        {
            if (gp6.transform.position.y == 355)
            {
                p6 = true;
            }
            else
            {
                p6 = false;
            }

        }
        else
        {
            p6 = false;
        }

        if (gp7.transform.position.x == -304)
        {
            if (gp7.transform.position.y <= -262)
            {
                if (gp7.transform.position.y >= -263)
                {
                    p7 = true;
                }
                else
                {
                    p7 = false;
                }
            }
            else
            {
                p7 = false;
            }

        }
        else
        {
            p7 = false;
        }

        if (gp8.transform.position.x == 3)
        {
            if (gp8.transform.position.y == 49)
            {
                p8 = true;
            }
            else
            {
                p8 = false;
            }

        }
        else
        {
            p8 = false;
        }

        if (p1 == true && p2 == true && p3 == true && p4 == true && p5 == true && p6 == true && p7 == true && p8 == true)
        {
            gc.puzleExclavos = true;
            gc.SaveGameStatus();
            // The flag is saved before the one-second wait, so leaving during the wait still keeps
            // the puzzle solved.
            yield return new WaitForSeconds(1);
            tr.sceneToChange = "DormDchaExclavos";
            tr.fadedNow = true;
        }

    }
}
