/*
 * Runs the wardrobe's four-light colour lock and the items behind it. Each button named b1 to b4
 * advances its counter (s1 to s4) through 0 to 3 and sets the matching light sprite. After each
 * press, CheckSolution tests for green, red, yellow and blue in order, and also requires
 * gc.pista7. A correct set saves gc.puzleArmario. After half a second, Alphas shows puerta, papel
 * and llave, which CogerPapel and CogerLlave each hand out once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControlPuzleArmario : MonoBehaviour
{
    public tk2dSprite puerta;
    public tk2dSprite papel;
    public tk2dSprite llave;

    private GameController gc;
    private InventoryController iv;
    private TextController hintcontroller;

    public tk2dSprite l1, l2, l3, l4;




    // Use this for initialization
    void Start()
    {
        if (gc == null)
        {
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }

        iv = InventoryController._instance;
        if (gc == null)
        {
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }

        if (hintcontroller == null) hintcontroller = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();

        Alphas();
    }

    /* 
    
verde = 0;
rojo = 1;
amarillo = 2;
azul = 3;
     */

     private void ControlPuzle(tk2dUIItem source){

         // Once the wardrobe is solved the buttons are ignored, so the lights stay in the solved
         // colours.
         if(gc.puzleArmario == false){

             if(source.name == "b1"){
                // Counters wrap with % 4. For example, s1 at 3 becomes (3+1)%4 = 0, which is
                // green, so four presses bring a light back to the same colour.
                s1 = (s1+1)%4;
                if(s1 == 0){
                    l1.SetSprite("Luces verdes");
                }else if (s1 == 1){
                    l1.SetSprite("Luces rojas");
                }else if (s1 == 2){
                    l1.SetSprite("Luces amarillas");
                }else if (s1 == 3){
                    l1.SetSprite("Luces azules");
                }
            }
            else if(source.name == "b2"){
            s2 = (s2+1)%4;
                if(s2 == 0){
                    l2.SetSprite("Luces verdes");
                }else if (s2 == 1){
                    l2.SetSprite("Luces rojas");
                }else if (s2 == 2){
                    l2.SetSprite("Luces amarillas");
                }else if (s2 == 3){
                    l2.SetSprite("Luces azules");
                }
             }
            else if(source.name == "b3"){
            s3 = (s3+1)%4;
                if(s3 == 0){
                    l3.SetSprite("Luces verdes");
                }else if (s3 == 1){
                    l3.SetSprite("Luces rojas");
                }else if (s3 == 2){
                    l3.SetSprite("Luces amarillas");
                }else if (s3 == 3){
                    l3.SetSprite("Luces azules");
                }
             }
            else if(source.name == "b4"){
            s4 = (s4+1)%4;
                if(s4 == 0){
                    l4.SetSprite("Luces verdes");
                }else if (s4 == 1){
                    l4.SetSprite("Luces rojas");
                }else if (s4 == 2){
                    l4.SetSprite("Luces amarillas");
                }else if (s4 == 3){
                    l4.SetSprite("Luces azules");
                }
             
            }           
            
            

            StartCoroutine(CheckSolution());
         }          
     }

      IEnumerator CheckSolution(){
        // gc.pista7 is required as well, so the right colours do nothing until it is set. After it
        // is set, another press is needed to run the check again.
        if((s1 == 0) && (s2 == 1) && (s3 == 2) && (s4 == 3) && gc.pista7){
            gc.puzleArmario = true;
            GetComponent<AudioSource>().Play();
            gc.SaveGameStatus();
            yield return new WaitForSeconds(0.5f);
            Alphas();
        }
     }

    /// <summary>
    /// These counters are public fields, so their starting values come from the serialized
    /// component. The light sprites change only on a press, or when Alphas runs on a solved
    /// wardrobe.
    /// </summary>
    public int s1,s2,s3,s4;

    private void CogerPapel()
    {
        if (gc.puzleArmario == true && gc.papel1 == false)
        {
            iv.AddItems(papel.gameObject);
            papel.GetComponent<AudioSource>().Play();
            gc.papel1 = true;
            gc.SaveGameStatus();
            Alphas();
        }
    }

    private void CogerLlave()
    {
        // Guarded by gc.llaveHerramientas, the flag that records this key was taken.
        if (gc.puzleArmario == true && gc.llaveHerramientas == false)
        {
            iv.AddItems(llave.gameObject);
            llave.GetComponent<AudioSource>().Play();
            gc.llaveHerramientas = true;
            gc.SaveGameStatus();
            Alphas();
        }
    }
    private void Alphas()
    {
        if (gc.puzleArmario == true)
        {
            puerta.color = Color.white;
            if(gc.papel1 == true){
                papel.color = Color.clear;
            }
            else{
            papel.color = Color.white;
            }

            if(gc.llaveHerramientas == true)
            {
                llave.color = Color.clear;
            }
            else{
                llave.color = Color.white;
            }
        }
        else
        {
            puerta.color = Color.clear;
            papel.color = Color.clear;
            llave.color = Color.clear;
        }

            // Sets the lights to the solved colours whenever the wardrobe is solved, including
            // when Start runs on a later visit.
            if(gc.puzleArmario == true)
            {
                l1.SetSprite("Luces verdes");
                l2.SetSprite("Luces rojas");
                l3.SetSprite("Luces amarillas");
                l4.SetSprite("Luces azules");
            }
    }
}
