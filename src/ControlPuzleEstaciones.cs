/*
 * Runs a four-dial puzzle in which each field p1 to p4 cycles through 0 to 3, and each value picks
 * a season sprite for its box. P1Controller to P4Controller each take the clicked tk2dUIItem. They
 * step their dial up if it is named S1 to S4 and down otherwise, wrap the value, start CheckPuzle
 * and redraw their box. CheckPuzle marks puzleEstacionesResuelto on the shared GameController when
 * the combination is 3, 2, 0, 1 and gc.pista1 is set, then saves. Alphas reveals cajon, bola and
 * aguja once the puzzle is solved, and CogerAguja lets the needle be taken a single time.
 */
using UnityEngine;
using System.Collections;

public class ControlPuzleEstaciones : MonoBehaviour
{
    public tk2dSprite box1, box2, box3, box4;
    /// <summary>
    /// Each dial value stays in 0 to 3 through the wraps in the controller methods. Start does not
    /// call the ControlSprites methods, so the box sprites before the first click come from the
    /// scene.
    /// </summary>
    public int p1, p2, p3, p4;
    public tk2dSprite bola, cajon, aguja;

    private InventoryController iv;
    private Transition tr;
    private GameController gc;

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
        iv = InventoryController._instance;
        Alphas();
    }

    /// <summary>
    /// Wrap example: with p1 = 3, S1 gives 4, which becomes 0; any other button with p1 = 0 gives
    /// -1, which becomes 3. Once the puzzle is solved, clicks are ignored.
    /// </summary>
    private void P1Controller(tk2dUIItem source)
    {
        if (!gc.puzleEstacionesResuelto)
        {
            if (source.name == "S1")
            {
                p1++;
                if (p1 == 4)
                {
                    p1 = 0;
                }
            }
            else
            {
                p1--;
                if (p1 == -1)
                {
                    p1 = 3;
                }
            }
            // A coroutine runs up to its first yield inside StartCoroutine, so the combination
            // test sees the value that was just changed.
            StartCoroutine(CheckPuzle());
            ControlSprites1();
        }
    }

    /// <summary>
    /// Same as P1Controller, for the second dial and button S2.
    /// </summary>
    void P2Controller(tk2dUIItem source)
    {
        if (!gc.puzleEstacionesResuelto)
        {
            if (source.name == "S2")
            {
                p2++;
                if (p2 == 4)
                {
                    p2 = 0;
                }
            }
            else
            {
                p2--;
                if (p2 == -1)
                {
                    p2 = 3;
                }
            }
            StartCoroutine(CheckPuzle());
            ControlSprites2();
        }
    }
    /// <summary>
    /// Same as P1Controller, for the third dial and button S3.
    /// </summary>
    void P3Controller(tk2dUIItem source)
    {
        if (!gc.puzleEstacionesResuelto)
        {
            if (source.name == "S3")
            {
                p3++;
                if (p3 == 4)
                {
                    p3 = 0;
                }
            }
            else
            {
                p3--;
                if (p3 == -1)
                {
                    p3 = 3;
                }
            }
            StartCoroutine(CheckPuzle());
            ControlSprites3();
        }
    }
    /// <summary>
    /// Same as P1Controller, for the fourth dial and button S4.
    /// </summary>
    void P4Controller(tk2dUIItem source)
    {
        if (!gc.puzleEstacionesResuelto)
        {
            if (source.name == "S4")
            {
                p4++;
                if (p4 == 4)
                {
                    p4 = 0;
                }
            }
            else
            {
                p4--;
                if (p4 == -1)
                {
                    p4 = 3;
                }
            }
            StartCoroutine(CheckPuzle());
            ControlSprites4();
        }
    }

    /// <summary>
    /// Mapping: 0 is primavera, 1 is otoño, 2 is verano and 3 is invierno. Any other value leaves
    /// the sprite unchanged.
    /// </summary>
    private void ControlSprites1()
    {
        if (p1 == 0)
        {
            box1.SetSprite("primavera");
        }
        else if (p1 == 1)
        {
            box1.SetSprite("otoño");
        }
        else if (p1 == 2)
        {
            box1.SetSprite("verano");
        }
        else if (p1 == 3)
        {
            box1.SetSprite("invierno");
        }
    }

    private void ControlSprites2()
    {
        if (p2 == 0)
        {
            box2.SetSprite("primavera");
        }
        else if (p2 == 1)
        {
            box2.SetSprite("otoño");
        }
        else if (p2 == 2)
        {
            box2.SetSprite("verano");
        }
        else if (p2 == 3)
        {
            box2.SetSprite("invierno");
        }
    }

    private void ControlSprites3()
    {
        if (p3 == 0)
        {
            box3.SetSprite("primavera");
        }
        else if (p3 == 1)
        {
            box3.SetSprite("otoño");
        }
        else if (p3 == 2)
        {
            box3.SetSprite("verano");
        }
        else if (p3 == 3)
        {
            box3.SetSprite("invierno");
        }
    }

    private void ControlSprites4()
    {
        if (p4 == 0)
        {
            box4.SetSprite("primavera");
        }
        else if (p4 == 1)
        {
            box4.SetSprite("otoño");
        }
        else if (p4 == 2)
        {
            box4.SetSprite("verano");
        }
        else if (p4 == 3)
        {
            box4.SetSprite("invierno");
        }
    }

    /// <summary>
    /// The target 3, 2, 0, 1 shows invierno, verano, primavera, otoño, the same faces that Alphas
    /// sets when the puzzle is solved. If pista1 is false the matching combination does not solve
    /// the puzzle, and a later click checks again.
    /// </summary>
    IEnumerator CheckPuzle()
    {
        if (p1 == 3 && p2 == 2 && p3 == 0 && p4 == 1)
        {
            yield return new WaitForSeconds(.1f);
            if (gc.pista1)
            {
                gc.puzleEstacionesResuelto = true;
                GetComponent<AudioSource>().Play();
                gc.SaveGameStatus();
                Alphas();
            }
        }
    }
    /// <summary>
    /// The needle can be taken only once, and only after the puzzle is solved. The flag is saved
    /// before Alphas hides the sprite.
    /// </summary>
    void CogerAguja() {
        if (gc.puzleEstacionesResuelto && !gc.agujagramofono) {
            iv.AddItems(aguja.gameObject);
            aguja.GetComponent<AudioSource>().Play();
            gc.agujagramofono = true;
            gc.SaveGameStatus();
            Alphas();
        }
    }

    /// <summary>
    /// When the puzzle is solved, the boxes are forced to the winning faces whatever p1 to p4 hold,
    /// so a loaded solved game shows the right faces.
    /// </summary>
    private void Alphas() {
        if (!gc.puzleEstacionesResuelto) {
            cajon.color = Color.clear;
            bola.color = Color.clear;
            aguja.color = Color.clear;
        } else {
            box1.SetSprite("invierno");
            box2.SetSprite("verano");
            box3.SetSprite("primavera");
            box4.SetSprite("otoño");
            cajon.color = Color.white;
            bola.color = Color.white;
            if (gc.agujagramofono) {
                aguja.color = Color.clear;
            } else {
                aguja.color = Color.white;
            }
        }
    }
}
