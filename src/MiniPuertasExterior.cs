/*
 * Shows three exterior doors as open or closed by reading GameController flags. Alphas runs from
 * Start, so the sprites reflect the flags as they stood when the object started.
 */
using UnityEngine;
using I2.Loc;

public class MiniPuertasExterior : MonoBehaviour
{
    GameController gc;
    public tk2dSprite puertaMansion;
    public tk2dSprite puertaCobertizo;
    public tk2dSprite puertaExclavos;
    // Use this for initialization
    void Start()
    {
        if (gc == null)
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        Alphas();
    }

    private void Alphas()
    {
        // Each sprite is white while its flag is set and fully transparent otherwise.
        if (gc.puertaEntradaMansion)
        {
            puertaMansion.color = Color.white;
        }
        else
        {
            puertaMansion.color = Color.clear;
        }

        if (gc.puertaCobertizo)
        {
            puertaCobertizo.color = Color.white;
        }
        else
        {
            puertaCobertizo.color = Color.clear;
        }

        if (gc.puertaExclavos)
        {
            puertaExclavos.color = Color.white;
        }
        else
        {
            puertaExclavos.color = Color.clear;
        }
    }
}
