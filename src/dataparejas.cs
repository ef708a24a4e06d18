/*
 * A component carrying two public integers, mypos and myrot, and no behaviour.
 */
using UnityEngine;

public class dataparejas : MonoBehaviour
{
    public int mypos;
    public int myrot;
}
