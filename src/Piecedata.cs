/*
 * A component that carries one public integer, mypos, and no behaviour.
 */
using UnityEngine;

public class Piecedata : MonoBehaviour
{
    public int mypos;
}
