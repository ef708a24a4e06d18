/*
 * Drives a drawer interaction. Using the crank item from the inventory reveals the drawer, and a
 * later use hands out the kitchen key. Progress lives in GameController flags, which are saved
 * after each change and read by Alphas to show or hide the drawer and key sprites.
 */
using UnityEngine;

public class ControlCajon : MonoBehaviour
{
	private Transition tr;
	private GameController gc;
	public tk2dSprite llave;
	public tk2dSprite cajon;
	InventoryController iv;
	private TextController hintcontroller;

	/// <summary>
	/// References are looked up by name or tag, so the scene must hold a GameController, a
	/// Fader-tagged Transition and a Pergamino-tagged TextController.
	/// </summary>
	void Start ()
	{

		if (gc == null) {
			gc = GameObject.Find ("GameController").GetComponent<GameController> ();
		}
		iv = InventoryController._instance;
		if (tr == null) {
			tr = GameObject.FindGameObjectWithTag ("Fader").GetComponent<Transition> ();
		}
		if (hintcontroller == null) {
			hintcontroller = GameObject.FindGameObjectWithTag ("Pergamino").GetComponent<TextController> ();
		}
		Alphas ();
	}

	void CogerLlaveAseo ()
	{

		if (iv.items [iv.CurrentSelected].name == "manivela_aseo_esclavos_inventario" && iv.activateHighLight && !gc.manivelausada) {
			// The count is decremented before the removal, so after RemoveAt the selection index
			// points at the new last item, since index 0 is the empty entry.
			iv.itemsEncontrados--;
			iv.items.RemoveAt (iv.CurrentSelected);
			iv.CurrentSelected = iv.itemsEncontrados;
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
			gc.manivelausada = true;
			cajon.GetComponent<AudioSource> ().Play ();
			gc.SaveGameStatus ();
			iv.SaveInventory ();
			Alphas ();

		} else if (iv.items [iv.CurrentSelected].name != "manivela_aseo_esclavos_inventario" && iv.activateHighLight && !gc.manivelausada) {
			GuiaController.ShowRamonHint ();
		} else if (gc.manivelausada) {
			if (!gc.llaveCocina) {
				iv.AddItems (llave.gameObject);
				llave.GetComponent<AudioSource> ().Play ();
				gc.llaveCocina = true;
				gc.SaveGameStatus ();
				Alphas ();
			}
		} else {
			hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("faltamanivela"));
		}
	}

	void Alphas ()
	{
		if (gc.manivelausada) {
			cajon.color = Color.white;
			if (gc.llaveCocina) {
				llave.color = Color.clear;
			} else {
				llave.color = Color.white;
			}

		} else {
			cajon.color = Color.clear;
			llave.color = Color.clear;
		}
	}
}
