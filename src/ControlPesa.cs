/*
 * Places the weight on a scale. UsarPesa uses up the highlighted Pesa_inventario item, sets
 * gc.pesausada and starts two DOTween animations: one drops the balanza and one turns its aguja.
 * When the needle tween completes, HeTerminado passes control to pista.CogerPista8. Alphas
 * restores the finished pose on Start without replaying the tweens or the clue call.
 */
using UnityEngine;
using DG.Tweening;

public class ControlPesa : MonoBehaviour {
    private TextController hintController;
    private GameController gc;
    private InventoryController iv;
    public tk2dSprite pesa;
    public tk2dSprite balanza;
    public tk2dSprite aguja;
    public PistaEncontrada pista;
    // Use this for initialization
    void Start () {
        iv = InventoryController._instance;
        if(gc == null){
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }
        if(hintController == null){
            hintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        }
        Alphas();
    }

    void UsarPesa(){
        if(iv.items[iv.CurrentSelected].name  == "Pesa_inventario" && iv.activateHighLight == true && gc.pesausada == false){
            iv.itemsEncontrados = iv.itemsEncontrados - 1;
                iv.items.RemoveAt(iv.CurrentSelected);
                iv.CurrentSelected = iv.itemsEncontrados;
                iv.activateHighLight = false;
                iv.Resplandor.enabled = false;
                gc.pesausada = true;
                // The animation starts before the save, and the clue is triggered only from the
                // tween's completion callback two seconds later.
                StartBalanza();
                gc.SaveGameStatus();
                GetComponent<AudioSource>().Play();
			    iv.SaveInventory();
                pesa.color= Color.white;
        }else if(iv.items[iv.CurrentSelected].name  != "Pesa_inventario" && iv.activateHighLight == true && gc.pesausada == false){
            GuiaController.ShowRamonHint();
        } else if(gc.pesausada==false){
            hintController.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation ("necesitapesa"));
        }
       

    }
    /// <summary>
    /// ContextMenu adds a Start entry to the component's inspector menu, which runs the animation
    /// without using the item.
    /// </summary>
    [ContextMenu("Start")]
    public void StartBalanza(){
        balanza.transform.DOMoveY(302,2).SetEase(Ease.OutBounce);
        aguja.transform.DOLocalRotate(new Vector3(0,0,106), 2).SetEase(Ease.InBounce).OnComplete(HeTerminado);
    }

    void HeTerminado(){
        pista.CogerPista8();
    }

    void Alphas(){
        if(gc.pesausada){
            // On reload the tweens' end pose is set directly.
            aguja.transform.localEulerAngles = new Vector3(0,0,106);
            // This sets the whole world position, so X and Z become 0, whereas the tween changes
            // only Y.
            balanza.transform.position = new Vector3(0,302,0);
            pesa.color = Color.white;
        } else {
             pesa.color = Color.clear;
        }

    }
}
