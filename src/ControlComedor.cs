/*
 * Drives a dining room with a locked kitchen door and a drawer opened with the gramophone needle,
 * which holds the lupa. The door and needle actions follow the same pattern: a matching
 * highlighted item is used up, a GameController flag is set and saved along with the inventory,
 * and Alphas redraws the room. The lupa can be picked up only after the needle flag is set.
 */
using UnityEngine;

public class ControlComedor : MonoBehaviour {
	
	public tk2dSprite puertaCocina;
	public tk2dSprite lupa;
	public tk2dSprite aguja;
	public tk2dSprite cajon;

	private GameController gc;
	private InventoryController iv;
	private TextController hintcontroller;
	private Transition tr;
	/// <summary>
	/// AbrirCocina plays index 0 when unlocking and index 1 when the locked door is clicked, so at
	/// least two clips must be assigned.
	/// </summary>
	public AudioClip[] audios = new AudioClip[0];
	
	// Use this for initialization
	void Start () {
	
		if(gc == null){
                gc = GameObject.Find("GameController").GetComponent<GameController>();
        }
		iv = InventoryController._instance;
        if(gc == null){
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }
        if(hintcontroller == null){
			hintcontroller = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
		}
		if(tr == null){
			tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
		}
	
		Alphas();
	}
	
	

	void AbrirCocina(){
        if(iv.items[iv.CurrentSelected].name  == "Llave_cocina_inventario" && iv.activateHighLight == true && gc.puertaCocina == false){
            iv.itemsEncontrados = iv.itemsEncontrados - 1;
                iv.items.RemoveAt(iv.CurrentSelected);
                iv.CurrentSelected = iv.itemsEncontrados;
                iv.activateHighLight = false;
                iv.Resplandor.enabled = false;
				gc.puertaCocina = true;
                gc.SaveGameStatus();
                GetComponent<AudioSource>().clip = audios[0];
			    GetComponent<AudioSource>().Play();
			    iv.SaveInventory();
                Alphas();

				
        } else if(iv.items[iv.CurrentSelected].name  != "Llave_cocina_inventario" && iv.activateHighLight == true && gc.puertaCocina == false){
            GuiaController.ShowRamonHint();
        } else if(gc.puertaCocina ==true){
			// Once unlocked, clicks fade to the Cocina scene whatever is selected. The last branch
			// runs only while the door is locked and nothing is highlighted; it plays the second
			// clip and the accesococina hint.
			tr.sceneToChange = "Cocina";
	        tr.fadedNow = true;
            
        } else {
            GetComponent<AudioSource>().clip = audios[1];
			GetComponent<AudioSource>().Play();
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation ("accesococina"));
        }
		
	
	}

	void UsarAguja(){
		if(iv.items[iv.CurrentSelected].name  == "Aguja_gramofono" && iv.activateHighLight == true && gc.agujagramofonousada == false){
			iv.itemsEncontrados = iv.itemsEncontrados - 1;
			iv.items.RemoveAt(iv.CurrentSelected);
			iv.CurrentSelected = iv.itemsEncontrados;
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
			gc.agujagramofonousada = true;
			gc.SaveGameStatus();
			// The drawer's own AudioSource is played here, not this object's.
			cajon.GetComponent<AudioSource>().Play();
			iv.SaveInventory();
			Alphas();
		} else if(iv.items[iv.CurrentSelected].name  != "Aguja_gramofono" && iv.activateHighLight == true && gc.agujagramofonousada == false){
			GuiaController.ShowRamonHint();
		} else if(gc.agujagramofonousada==false){
			hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation ("aguja"));
		}
	}

	void CogerLupa(){
		if(gc.lupa == false && gc.agujagramofonousada == true)
		{
			iv.AddItems(lupa.gameObject);
			lupa.GetComponent<AudioSource>().Play();
			gc.lupa = true;
			gc.SaveGameStatus();
			Alphas();
		}
	}

	void Alphas(){
		if(gc.puertaCocina){
			puertaCocina.color = Color.white;
		} else {
			puertaCocina.color = Color.clear;
		}

		if(gc.agujagramofonousada){
			aguja.color = Color.white;
			cajon.color = Color.white;
			// After the needle is used, its collider turns off and the lupa's turns on, so the
			// magnifier can be clicked only from then on. CogerLupa's flag check prevents a second
			// pickup.
			aguja.GetComponent<BoxCollider2D>().enabled = false;
			lupa.GetComponent<BoxCollider2D>().enabled = true;
			if(gc.lupa){
				lupa.color = Color.clear;
			} else {
				lupa.color = Color.white;
			}
		} else {
			aguja.color = Color.clear;
			cajon.color = Color.clear;
			aguja.GetComponent<BoxCollider2D>().enabled = true;
			lupa.GetComponent<BoxCollider2D>().enabled = false;
			lupa.color = Color.clear;
		}
	}
}
