using UnityEngine;

/// <summary>
/// Fits a UI particle effect to where it is shown: Init scales the effect by the given factor and
/// puts its renderers in the given render queue, so it draws in order with the panel it sits on.
/// </summary>
public class ParticleScaler : MonoBehaviour
{
    public void Init(float scale, int renderQueue)
    {
        transform.localScale = transform.localScale * scale;
        transform.SetMaterialRenderQueue(renderQueue);
    }
}
