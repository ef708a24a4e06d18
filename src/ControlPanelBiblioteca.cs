/*
 * Implements a four-button code lock for the library door. Each press while input is allowed
 * stores the number in the pressed button's name into the next of b1 to b4, advances needBox and
 * starts CheckSolution, which does nothing until four digits are in. The right code with gc.pista3
 * set opens the door, saves and fades to Recibidor. Any other result lights the red lamp for one
 * second and resets the count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using I2.Loc;
using System;

public class ControlPanelBiblioteca : MonoBehaviour
{
    GameController gc;
    InventoryController iv;
    TextController hintcontroller;
    public tk2dSprite luzverde;
    public tk2dSprite luzroja;
    /// <summary>
    /// needBox counts the digits entered so far, from 0 to 4, and picks which of b1 to b4 the next
    /// press fills.
    /// </summary>
    public int needBox, b1, b2, b3, b4;
    /// <summary>
    /// True while the red lamp is showing, blocking presses until the reset.
    /// </summary>
    public bool puedo;
    Transition tr;
    // Use this for initialization
    void Start()
    {
        iv = InventoryController._instance;
        if (gc == null)
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        if (hintcontroller == null)
            hintcontroller = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        if (tr == null)
            tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();

        Alphas();
    }

    private void ControlPanel(tk2dUIItem source)
    {
        if (!puedo && !gc.puertaBiblioteca)
        {
            if (needBox == 0)
            {
                // Int32.Parse requires every button's GameObject name to be a plain integer, or it
                // throws FormatException.
                b1 = Int32.Parse(source.name);
            } else if (needBox == 1)
            {
                b2 = Int32.Parse(source.name);
            } else if (needBox == 2)
            {
                b3 = Int32.Parse(source.name);
            } else if (needBox == 3)
            {
                b4 = Int32.Parse(source.name);
            }
            needBox++;         
            // StartCoroutine runs the body up to its first yield immediately, so on the fourth
            // press puedo or puertaBiblioteca is set before another press can be handled.
            StartCoroutine(CheckSolution());

        }
    }
    IEnumerator CheckSolution()
    {
        if (needBox >= 4)
        {
            // The code is 7, 0, 5, 4 in press order. A right code without gc.pista3 falls to the
            // same red-lamp reset as a wrong one.
            if (b1 == 7 && b2 == 0 && b3 == 5 && b4 == 4)
            {
                if (gc.pista3)
                {
                    // The flag is set and saved before the one-second wait, which also stops
                    // ControlPanel from accepting presses during it.
                    gc.puertaBiblioteca = true;
                    gc.SaveGameStatus();
                    luzverde.color = Color.white;
                    yield return new WaitForSeconds(1f);
                    
                    GetComponent<AudioSource>().Play();
                    tr.sceneToChange = "Recibidor";
                    tr.fadedNow = true;
                }
                else
                {
                    puedo = true;
                    luzroja.color = Color.white;
                    yield return new WaitForSeconds(1f);
                    // b1 to b4 keep their old values, and the next four presses overwrite them.
                    needBox = 0;
                    puedo = false;
                    luzroja.color = Color.clear;
                }
            }
            else
            {
                puedo = true;
                luzroja.color = Color.white;
                yield return new WaitForSeconds(1f);
                needBox = 0;
                puedo = false;
                luzroja.color = Color.clear;
            }
        }
    }

    private void Alphas()
    {
        if (gc.puertaBiblioteca)
        {
            luzverde.color = Color.white;
        }
        else
        {
            luzverde.color = Color.clear;
        }
    }
}
