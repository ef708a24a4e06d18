/*
 * Runs a six-switch puzzle. Each press of b1 to b6 flips its bool, sets its light to "verde" or
 * "roja", flips its switch sprite and snaps it to Y 211 (on) or 146 (off). After each press a
 * sound plays and CheckSolution starts as a coroutine. The solution is b3, b5 and b6 on with the
 * rest off, and gc.pista5 must also be true. Solving saves puzleDormitorio2, lights the indicators
 * and returns to "Dormitorio2".
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class ControlPuzleDor2 : MonoBehaviour {
    /// <summary>
    /// Public, so their starting values come from the inspector. Only these bools, not the sprites,
    /// are read by CheckSolution.
    /// </summary>
    public bool b1, b2, b3, b4, b5, b6;
    private Transition tr;
    private GameController gc;
    public tk2dSprite on, luzdeco1, luzdeco2, l1, l2, l3, l4, l5, l6, s1, s2, s3, s4, s5, s6;

    // Use this for initialization
    void Start()
    {
        if (gc == null)
        {
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }
        if (tr == null)
        {

            tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
        }
        Alphas();
    }

    void ControlPuzle(tk2dUIItem source)
    {
        // Once the puzzle is solved, every press is ignored.
        if (!gc.puzleDormitorio2)
        {
            if (source.name == "b1")
            {
                b1 = !b1;
                if (b1)
                {
                    l1.SetSprite("verde");
                    s1.FlipY = false;
                    // A duration of 0 makes DOMoveY move the sprite to Y 211 at once instead of
                    // animating.
                    s1.transform.DOMoveY(211, 0, false);
                }
                else
                {
                    l1.SetSprite("roja");
                    s1.FlipY = true;
                    s1.transform.DOMoveY(146, 0, false);
                }

            }
            else if (source.name == "b2")
            {
                b2 = !b2;
                if (b2)
                {
                    l2.SetSprite("verde");
                    s2.FlipY = false;
                    s2.transform.DOMoveY(211, 0, false);
                }
                else
                {
                    l2.SetSprite("roja");
                    s2.FlipY = true;
                    s2.transform.DOMoveY(146, 0, false);
                }
            }
            else if (source.name == "b3")
            {
                b3 = !b3;
                if (b3)
                {
                    l3.SetSprite("verde");
                    s3.FlipY = false;
                    s3.transform.DOMoveY(211, 0, false);
                }
                else
                {
                    l3.SetSprite("roja");
                    s3.FlipY = true;
                    s3.transform.DOMoveY(146, 0, false);
                }
            }
            else if (source.name == "b4")
            {
                b4 = !b4;
                if (b4)
                {
                    l4.SetSprite("verde");
                    s4.FlipY = false;
                    s4.transform.DOMoveY(211, 0, false);
                }
                else
                {
                    l4.SetSprite("roja");
                    s4.FlipY = true;
                    s4.transform.DOMoveY(146, 0, false);
                }
            }
            else if (source.name == "b5")
            {
                b5 = !b5;
                if (b5)
                {
                    l5.SetSprite("verde");
                    s5.FlipY = false;
                    s5.transform.DOMoveY(211, 0, false);
                }
                else
                {
                    l5.SetSprite("roja");
                    s5.FlipY = true;
                    s5.transform.DOMoveY(146, 0, false);
                }
            }
            else if (source.name == "b6")
            {
                b6 = !b6;
                if (b6)
                {
                    l6.SetSprite("verde");
                    s6.FlipY = false;
                    s6.transform.DOMoveY(211, 0, false);
                }
                else
                {
                    l6.SetSprite("roja");
                    s6.FlipY = true;
                    s6.transform.DOMoveY(146, 0, false);
                }
            }
            GetComponent<AudioSource>().Play();
            StartCoroutine(CheckSolution());
        }

    }

    IEnumerator CheckSolution()
    {
        // For example, with all switches off, pressing b3, b5 and b6 gives this pattern. It still
        // fails while gc.pista5 is false, so the pattern alone is not enough.
        if (!b1 && !b2 && b3 && !b4 && b5 && b6 && gc.pista5)
        {
            // The flag is set before the 0.5 second wait, so presses made during the delay are
            // already ignored by ControlPuzle.
            gc.puzleDormitorio2 = true;
            gc.SaveGameStatus();
            l1.GetComponent<AudioSource>().Play();
            Alphas();
            yield return new WaitForSeconds(0.5f);
            tr.sceneToChange = "Dormitorio2";
            tr.fadedNow = true;
        }
    }

    /// <summary>
    /// Only the indicator lights follow the solved flag; the switch sprites keep whatever state the
    /// presses gave them.
    /// </summary>
    void Alphas()
    {
        if (gc.puzleDormitorio2)
        {
            on.color = Color.white;
            luzdeco1.color = Color.white;
            luzdeco2.color = Color.white;
        }
        else
        {
            on.color = Color.clear;
            luzdeco1.color = Color.clear;
            luzdeco2.color = Color.clear;
        }
    }
}
