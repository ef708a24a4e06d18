/*
 * Spawns a copy of the assigned libro prefab at the world origin, with no rotation, when VerPistas
 * is invoked.
 */
using UnityEngine;

public class BotonLibro : MonoBehaviour {

    public GameObject libro;
    
    void VerPistas()
    {

        GameController gc = GameObject.Find("GameController").GetComponent<GameController>();
        Instantiate(libro, Vector3.zero, Quaternion.identity);
    }
}
