/*
 * Runs a clock puzzle with hour, minute and second hands, each clicked forward one of twelve
 * steps. After every click, CheckSolution tests the counters against 11, 4 and 8 and also requires
 * gc.pista6. On success it sets gc.PuzleReloj, saves and calls Alphas. Alphas then opens the
 * drawer, locks the hands and makes the manivela available to CogerManivela.
 */
using UnityEngine;

public class ControlReloj : MonoBehaviour {
    private TextController hintController;
    private GameController gc;
    private InventoryController iv;
    public tk2dSprite cajon;
    public tk2dSprite manivela;
    public tk2dSprite minutos;
    public tk2dSprite horas;
    public tk2dSprite segundos;
    public int h;
    public int m;
    public int s;
    public CircleCollider2D h1;
    public CircleCollider2D m1;
    public CircleCollider2D s1;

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

    void ControlPuzle (tk2dUIItem source) {

        if (gc.PuzleReloj == false)
        {
            if (source.name == "Horas"){
                // Each step adds one modulo 12 and turns the hand 30 degrees further, so twelve
                // clicks make a full turn; for example, h at 11 goes to 0.
                h = (h+1)%12;
                horas.transform.localEulerAngles = new Vector3(0,0,horas.transform.localEulerAngles.z-30);

     
            }
            if (source.name == "Minutos"){
                m = (m+1)%12;
                minutos.transform.localEulerAngles = new Vector3(0,0,minutos.transform.localEulerAngles.z-30);
            }
            if (source.name == "Segundos"){
                s = (s+1)%12;  
                segundos.transform.localEulerAngles = new Vector3(0,0,segundos.transform.localEulerAngles.z-30);
            }
            // The check runs only after a click, so hands already at 11, 4 and 8 before gc.pista6
            // is set must be moved round again to solve it.
            CheckSolution();
        }
    }
    
    void CheckSolution() 
    {
        if(h == 11 && m == 4 && s == 8 && gc.pista6)
        {
            gc.PuzleReloj = true;
            GetComponent<AudioSource>().Play();
            gc.SaveGameStatus();
            Alphas();
        
        }
        

    }
    
    
    
    void CogerManivela(){
        if(gc.manivela == false && gc.PuzleReloj == true)
        {
            iv.AddItems(manivela.gameObject);
            manivela.GetComponent<AudioSource>().Play();
            gc.manivela = true;
            gc.SaveGameStatus();
            Alphas();
            
        }
    }
    
    void Alphas(){
       
        if(gc.PuzleReloj)
        {
            // The solved pose uses fixed angles, not h, m and s.
            horas.transform.localEulerAngles = new Vector3(0,0,30);
            minutos.transform.localEulerAngles = new Vector3(0,0,-60);
            segundos.transform.localEulerAngles = new Vector3(0,0,150);
            
            // The hand colliders are switched off so no more clicks reach ControlPuzle.
            h1.enabled =false;
            m1.enabled =false;
            s1.enabled =false;
            
            cajon.color = Color.white;
            
            if(gc.manivela == false)
            {
                // The manivela's collider is on only after the puzzle is solved and while the
                // crank is untaken; once taken, only its color is cleared.
                manivela.GetComponent<BoxCollider2D>().enabled = true;
                manivela.color = Color.white;

            }
            else
            {
                manivela.color = Color.clear;

            }
        }
        else
        {
            manivela.GetComponent<BoxCollider2D>().enabled = false;
            cajon.color = Color.clear;
            manivela.color = Color.clear;
            h1.enabled =true;
            m1.enabled = true;
            s1.enabled = true;

        }


    }
    
    
    
}
