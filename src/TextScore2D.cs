using UnityEngine;

public class TextScore2D : MonoBehaviour
{
    /// <summary>
    /// Written on the prefab ("+100", "+50") before it is instantiated, so each copy shows it.
    /// </summary>
    public TextMesh txt;
}
