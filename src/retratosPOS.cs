/*
 * Holds a portrait's current slot, which PuzleCronologico swaps and checks.
 */
using UnityEngine;

public class retratosPOS : MonoBehaviour
{
    public int mypos;
}
