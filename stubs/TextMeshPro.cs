// Stand-in for TextMesh Pro: a text component and its font asset, with the members the game's
// scripts use. Not TextMesh Pro's code; nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TMP_FontAsset : Object { }

    public class TextMeshPro : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.white;
        public float fontSize = 36f;
        public TMP_FontAsset font;
        public float lineSpacing;
    }
}
