/*
 * Shows a drawer and a key once puzlepiano is set, and lets the player take the key once.
 * Cogerllave adds the key to the inventory, sets and saves llavepiano, and then calls Alphas.
 * Alphas derives both sprites' visibility from those two flags, at Start and after the pickup.
 */
using UnityEngine;


    public class ControlPiano : MonoBehaviour {


        private GameController gc;
        private InventoryController iv;
        private TextController hintcontroller;
        private Transition tr;
        
        public tk2dSprite cajon;
        public tk2dSprite llave;
        // Use this for initialization
        void Start () {
            iv = InventoryController._instance;
            if (gc == null)
            {
                gc = GameObject.Find("GameController").GetComponent<GameController>();
            }
            
            if (hintcontroller == null)
            {
                hintcontroller = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
            }
            if (tr == null)
            {
                tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
            }
            
            Alphas();
        }

        void Cogerllave(){
            // Requires the solved piano puzzle, and llavepiano blocks a second pickup.
            if(gc.puzlepiano && !gc.llavepiano){
                iv.AddItems(llave.gameObject);
                llave.GetComponent<AudioSource>().Play();
                gc.llavepiano = true;
                gc.SaveGameStatus();
                Alphas();
            }
        }

        /// <summary>
        /// The key sprite is hidden before the puzzle is solved and again after it is taken.
        /// </summary>
        void Alphas(){
            if (gc.puzlepiano){
                cajon.color = Color.white;
                if (gc.llavepiano){
                    llave.color = Color.clear;
                }else{
                    llave.color = Color.white;
                }
            }else{
                llave.color = Color.clear;
                cajon.color = Color.clear;
            }
        }
}
