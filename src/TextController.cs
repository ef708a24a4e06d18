/*
 * Shows hint text on a scroll for TimeToClose seconds, then hides the scroll background and clears
 * the text.
 */
using System.Collections;
using UnityEngine;
using TMPro;

public class TextController : MonoBehaviour {
    
    public TextMeshPro hints;
    
    private SpriteRenderer backgroundHint;

    public float TimeToClose;
    
    public bool inUse;
  

	// Use this for initialization
	void Start () {
        
	    backgroundHint = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<SpriteRenderer>();
	}
	
	
	public void ShowHints(string pista)
    {
        hints.text = pista;

        // While inUse is true, a new hint only replaces the text. The timer started by the first
        // call keeps running, so the scroll closes TimeToClose seconds after that first call.
        if (!inUse)
        {
            backgroundHint.enabled = true;
            StopCoroutine(Close());
            StartCoroutine(Close());
        }

        inUse = true;
    }

    IEnumerator Close()
    {
       yield return new WaitForSeconds(TimeToClose);
       backgroundHint.enabled = false;      
       hints.text = string.Empty;

       inUse = false;
   }
}
