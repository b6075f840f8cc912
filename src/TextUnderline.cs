using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the settings for an underline. The defaults are a height of 2 and a white color.
/// </summary>
public class TextUnderline : MonoBehaviour
{
    public GameObject textGo;
    public float height = 2;
    public float yDeviation;
    public Color color = Color.white;
}
