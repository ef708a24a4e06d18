/*
 * Shows a book of hint sprites one page at a time, with pages loaded by name from the hint list
 * held by the GameController. Enabling the object loads the pages, then restores the open page
 * from PlayerPrefs or jumps to the newest hint when one was just found. SelectObject and
 * atrasPista move between page 1 and gc.pistasEncontradas, saving the page each time, while
 * AlphaButtons dims whichever arrow sits at an end.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System.Collections.Generic;

public class ManagerHints : MonoBehaviour {

    public List<Sprite> hintSprite = new List<Sprite>();
    public int pistasEncontradas;
    public int CurrentSelected = 0;
    static ManagerHints bookController;
    public SpriteRenderer CurrentItem;
    public tk2dSprite botonDerecha, botoizquierda;
    private GameController gc;

    private void OnEnable()
    {
        if (gc == null)
        {

            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }

        pistasEncontradas = gc.nombrePistas.Count;
        // With fewer than two hints, both arrows start at half alpha.
        if (pistasEncontradas == 1|| pistasEncontradas==0)
        {
            botonDerecha.color = new Color(1F, 1F, 1F, 0.5F);
            botoizquierda.color = new Color(1F, 1F, 1F, 0.5F);
        }
            LoadBook();

        if (PlayerPrefs.HasKey("current"))
        {
            CurrentSelected = PlayerPrefs.GetInt("current");
        }
        // A freshly found hint overrides the saved page and becomes the stored page.
        if (gc.PistaReciente == true)
        {
            CurrentSelected = gc.pistasEncontradas;
            PlayerPrefs.SetInt("current", CurrentSelected);

        }
        AlphaButtons();

    }


    private void Update()
    {
        CurrentItem.sprite = hintSprite[CurrentSelected];
    }
    public void SelectObject()
    {
        // The upper bound is gc.pistasEncontradas, not the local count from nombrePistas.
        if (CurrentSelected != gc.pistasEncontradas)
        {
            CurrentSelected++;
            PlayerPrefs.SetInt("current", CurrentSelected);
            AlphaButtons();
        }
    }

    public void atrasPista()
    {


        if (CurrentSelected != 1 && gc.pistasEncontradas != 0)
        {
            CurrentSelected--;
            PlayerPrefs.SetInt("current", CurrentSelected);
            AlphaButtons();
            
        }
        
    }

    void AlphaButtons()
    {
        if (gc.pistasEncontradas != 0)
        {
            if (CurrentSelected == 1)
            {
                botoizquierda.color = new Color(1F, 1F, 1F, 0.5F);
            }
            else
            {
                botoizquierda.color = Color.white;
            }
            if (CurrentSelected == gc.pistasEncontradas)
            {
                botonDerecha.color = new Color(1F, 1F, 1F, 0.5F);
            }
            else
            {
                botonDerecha.color = Color.white;
            }

        }
        else
        {
            botoizquierda.color = new Color(1F, 1F, 1F, 0.5F);
            botonDerecha.color = new Color(1F, 1F, 1F, 0.5F);

        }
    }
    public void LoadBook()
    {

        foreach (string str in gc.nombrePistas)
        {

            hintSprite.Add(Resources.Load<Sprite>(str));
        }
        pistasEncontradas = gc.nombrePistas.Count;

    }

}
