// Stand-in for the BSAndC camera effect (brightness, saturation and contrast), not the plug-in: it
// keeps the three values; nothing is rendered.
using UnityEngine;

public class BSAndC : MonoBehaviour
{
    public float m_Brightness = 1f;
    public float m_Saturation = 1f;
    public float m_Contrast = 1f;
}
