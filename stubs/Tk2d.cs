// Stand-in for 2D Toolkit (tk2d): sprites, the UI item that a touch clicks, the camera anchor and
// the text mesh, with the members the game's scripts use. Not tk2d's code; nothing is drawn.
using UnityEngine;

public class tk2dSpriteDefinition
{
    public string name;
}

public class tk2dSprite : MonoBehaviour
{
    public Color color = Color.white;
    public bool FlipY;
    public tk2dSpriteDefinition CurrentSprite = new tk2dSpriteDefinition();

    /// <summary>Shows the definition of that name from the sprite's collection.</summary>
    public void SetSprite(string name)
    {
        CurrentSprite = new tk2dSpriteDefinition { name = name };
    }
}

public class tk2dUIItem : MonoBehaviour
{
    public GameObject sendMessageTarget;
    public string SendMessageOnClickMethodName = "";

    /// <summary>
    /// The stand-in for a touch: sends the click message to the target with this item as its
    /// argument, only while the item is enabled, its object active and its collider, if any, on.
    /// </summary>
    public void SimulateClick()
    {
        var collider = GetComponent<Collider2D>();
        if (!enabled || !gameObject.activeInHierarchy || (collider != null && !collider.enabled)) return;
        if (sendMessageTarget != null && SendMessageOnClickMethodName != "")
            sendMessageTarget.SendMessage(SendMessageOnClickMethodName, this);
    }
}

public class tk2dCameraAnchor : MonoBehaviour
{
    public Camera AnchorCamera;
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
}
