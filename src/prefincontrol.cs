using I2.Loc;
using UnityEngine;

/// <summary>
/// Scene component with an empty Start.
/// </summary>
public class prefincontrol : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }
}
