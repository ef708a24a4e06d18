/*
 * Controls a hall with three doors. The aseo opens on a first click, the left bedroom needs the
 * Llave_habitacion_exclavos_inventario item, and the right bedroom needs the Ganzua_inventario
 * item. Once a door's GameController flag is set, clicking it fades to that room's scene. Start
 * also shows the Guide2 guide while gc.Guide2 is false, then calls Alphas, which shows each door
 * sprite whose flag is set.
 */
using UnityEngine;

public class ControlRecibidorExclavos : MonoBehaviour {

    public tk2dSprite puertaAseo;
    public tk2dSprite puertaDormitorio1;
    public tk2dSprite puertaDormitorio2;
    private GameController gc;
    private InventoryController iv;
    private TextController hintcontroller;
    private Transition tr;
    /// <summary>
    /// Index 0 is the opening sound and index 1 the locked sound, so at least two clips must be
    /// assigned.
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

        // This scene never sets gc.Guide2, so the guide appears on every start while the flag
        // stays false.
        if(gc.Guide2 == false){
            GuiaController.ShowGuide (I2.Loc.LocalizationManager.GetTermTranslation ("Guide2"));
        }
        

        Alphas();
	}
	
    void AbrirAseoExclavos(){
        // No item is needed: the first click only opens the door and saves, and the next click
        // enters.
        if (!gc.puertaAseoExclavos) {
            gc.puertaAseoExclavos = true;
            GetComponent<AudioSource>().clip = audios[0];
            GetComponent<AudioSource>().Play();
            Alphas();
            gc.SaveGameStatus();
        } else {
            tr.sceneToChange = "AseoExclavos";
	        tr.fadedNow = true;
        }
    }
    public void AbrirDormitorioIzq(){
        //coger la llava de los exclavos
        if(iv.items[iv.CurrentSelected].name  == "Llave_habitacion_exclavos_inventario" && iv.activateHighLight == true && gc.puertaDormIzqExclavos == false){
            // A matching key is used up. The count drops, the item is removed, the selection moves
            // to the new count, and the highlight and glow are cleared before the flag is saved.
            iv.itemsEncontrados = iv.itemsEncontrados - 1;
                iv.items.RemoveAt(iv.CurrentSelected);
                iv.CurrentSelected = iv.itemsEncontrados;
                iv.activateHighLight = false;
                iv.Resplandor.enabled = false;
                gc.puertaDormIzqExclavos = true;
                gc.SaveGameStatus();
                GetComponent<AudioSource>().clip = audios[0];
			    GetComponent<AudioSource>().Play();
			    iv.SaveInventory();
                Alphas();

        } else if(iv.items[iv.CurrentSelected].name  != "Llave_habitacion_exclavos_inventario" && iv.activateHighLight == true && gc.puertaDormIzqExclavos == false){
            // Reached when a different item is highlighted on the locked door. An open door
            // instead loads DormIzqExclavos, and a locked door with nothing highlighted plays the
            // second clip and the cerradaconllave hint.
            GuiaController.ShowRamonHint();
        } else if(gc.puertaDormIzqExclavos == true){
            tr.sceneToChange = "DormIzqExclavos";
	        tr.fadedNow = true;

        } else {
            GetComponent<AudioSource>().clip = audios[1];
			GetComponent<AudioSource>().Play();
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation ("cerradaconllave"));
        }
      
    
    }
    public void AbrirDormitorioDcha(){
        // Same checks in the same order as the left door, with the Ganzua item, the
        // DormDchaExclavos scene and the puertaganzua hint.
        if(iv.items[iv.CurrentSelected].name  == "Ganzua_inventario" && iv.activateHighLight == true && gc.puertaDormDchaExclavos == false){
            iv.itemsEncontrados = iv.itemsEncontrados - 1;
                iv.items.RemoveAt(iv.CurrentSelected);
                iv.CurrentSelected = iv.itemsEncontrados;
                iv.activateHighLight = false;
                iv.Resplandor.enabled = false;
                gc.puertaDormDchaExclavos = true;
                gc.SaveGameStatus();
                GetComponent<AudioSource>().clip = audios[0];
			    GetComponent<AudioSource>().Play();
			    iv.SaveInventory();
                Alphas();

        } else if(iv.items[iv.CurrentSelected].name  != "Ganzua_inventario" && iv.activateHighLight == true && gc.puertaDormDchaExclavos == false){
            GuiaController.ShowRamonHint();
        } else if(gc.puertaDormDchaExclavos == true){
            tr.sceneToChange = "DormDchaExclavos";
	        tr.fadedNow = true;

        } else {
            GetComponent<AudioSource>().clip = audios[1];
			GetComponent<AudioSource>().Play();
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation ("puertaganzua"));
        }

    }

    void Alphas(){
        if (gc.puertaAseoExclavos)
        {
            puertaAseo.color = Color.white;
        }
        else
        {
            puertaAseo.color = Color.clear;

        }

    

        // puertaDormitorio2 follows the right-hand door flag and puertaDormitorio1 the left-hand
        // one.
        if (gc.puertaDormDchaExclavos)
        {
            puertaDormitorio2.color = Color.white;
        } else {
            puertaDormitorio2.color = Color.clear;
        }

        if (gc.puertaDormIzqExclavos)
        {
            puertaDormitorio1.color = Color.white;
        } else
        {
            puertaDormitorio1.color = Color.clear;
        }

    }
}
