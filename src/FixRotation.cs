using UnityEngine;

/// <summary>
/// Holds a token upright while its parent turns.
/// </summary>
public class FixRotation : MonoBehaviour
{
    public bool rotate;

    // Update is called once per frame
    void Update()
    {
        // Resets world rotation every frame, so a parent's rotation never tilts the sprite.
        if (rotate)
            gameObject.transform.rotation = Quaternion.identity;
    }
}
