/*
 * Runs a four-marker position puzzle. Each button b1 to b4 advances its counter (s1 to s4) through
 * 0 to 4 and jumps the matching marker to one of five x positions. Each press inside the puzzle
 * starts CheckSolution, which needs gc.pista4 and the counters 1, 3, 0 and 2. On success it saves
 * gc.puzleDorm3, plays the sound and fades to "Dormitorio3", and later presses are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ControlPuzleTV : MonoBehaviour
{



    private Transition tr;
    private GameController gc;

    public Transform p1,p2,p3,p4;
    public int s1,s2,s3,s4;


    // Use this for initialization
    void Start()
    {
        if (gc == null)
        {
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }

        if (tr == null) tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();


    }

void ControlPuzle(tk2dUIItem source){

if(gc.puzleDorm3 == false){

if(source.name == "b1"){
    // Counter values map to x positions: 0 to -136, 1 to -15, 2 to 107, 3 to 230 and 4 to 350. At
    // s1 = 4, a press wraps to 0 and the marker goes back to -136. A duration of 0 makes each
    // DOMoveX an instant jump, and false leaves snapping off.
    s1 = (s1+1)%5;
    if(s1 == 0){
        p1.DOMoveX(-136,0,false);
    }
    else if(s1 == 1){
        p1.DOMoveX(-15,0,false);
    }
    else if(s1 == 2){
        p1.DOMoveX(107,0,false);
    }else if(s1 == 3){
        p1.DOMoveX(230,0,false);
    }else if(s1 == 4){
        p1.DOMoveX(350,0,false);
    }
}else if(source.name == "b2") {
    s2 = (s2+1)%5;
    if(s2 == 0){
        p2.DOMoveX(-136,0,false);
    }
    else if(s2 == 1){
        p2.DOMoveX(-15,0,false);
    }
    else if(s2 == 2){
        p2.DOMoveX(107,0,false);
    }else if(s2 == 3){
        p2.DOMoveX(230,0,false);
    }else if(s2 == 4){
        p2.DOMoveX(350,0,false);
    }


}else if(source.name == "b3") {
    s3 = (s3+1)%5;
    if(s3 == 0){
        p3.DOMoveX(-136,0,false);
    }
    else if(s3 == 1){
        p3.DOMoveX(-15,0,false);
    }
    else if(s3 == 2){
        p3.DOMoveX(107,0,false);
    }else if(s3 == 3){
        p3.DOMoveX(230,0,false);
    }else if(s3 == 4){
        p3.DOMoveX(350,0,false);
    }

}else if(source.name == "b4") {
s4 = (s4+1)%5;
    if(s4 == 0){
        p4.DOMoveX(-136,0,false);
    }
    else if(s4 == 1){
        p4.DOMoveX(-15,0,false);
    }
    else if(s4 == 2){
        p4.DOMoveX(107,0,false);
    }else if(s4 == 3){
        p4.DOMoveX(230,0,false);
    }else if(s4 == 4){
        p4.DOMoveX(350,0,false);
    }
}




StartCoroutine(CheckSolution());
}

}


 IEnumerator CheckSolution(){
        // In positions, the solution is p1 at -15, p2 at 230, p3 at -136 and p4 at 107.
        if(gc.pista4 && s1 == 1 && s2 == 3 && s3 == 0 && s4 == 2){
        gc.puzleDorm3 = true;
        gc.SaveGameStatus();
        GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(.5f); 
         tr.sceneToChange = "Dormitorio3";
         tr.fadedNow = true;
        }

     }

}
