/*
 * Stores a puzzle token's current slot, which PonerPiezaPuzle keeps between 0 and 7.
 */
using UnityEngine;

public class Fichasdata : MonoBehaviour {

    public int mypos;
}
