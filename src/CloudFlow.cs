using UnityEngine;

public class CloudFlow : MonoBehaviour
{
    public float m_SpeedU = 0.1f; // Texture scroll speed.

    void Update()
    {
        // Scroll main texture based on time
        float offsetU = Time.time * m_SpeedU;
        if (renderer)
        {
            renderer.material.mainTextureOffset = new Vector2(offsetU, 0);

        }
    }
}
