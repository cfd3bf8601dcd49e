/*
 * Full-screen image effect that blits each rendered frame through a shader, passing it a focal
 * distance and an offset taken from the public fields.
 */
using UnityEngine;

public class DepthOfField : MonoBehaviour {

    public Shader shader = null;

    private Material m_Material = null;
	public float Distanse = 0.01f;
	public float Offset = 0.003f;

	void OnEnable()
	{
		// Asks the camera to render a depth texture, which the shader reads.
		GetComponent<Camera> ().depthTextureMode |= DepthTextureMode.Depth;
	}

	protected virtual void Start()
	{
		if (!SystemInfo.supportsImageEffects)
		{
			enabled = false;
			return;
		}

		// A missing or unsupported shader turns the component off, so OnRenderImage never runs
		// with it.
		if (!shader || !shader.isSupported)
			enabled = false;

	}

    protected Material material
    {
        get 
        {   
            if (m_Material == null)
            {
                m_Material = new Material(shader);
                m_Material.hideFlags = HideFlags.DontSave;
            }
            return m_Material;
        }
    }

	protected virtual void OnDisable() {
		if( m_Material ) {
			// After Destroy, Unity's null check treats m_Material as null, so the material getter
			// builds a new one on the next render.
			Destroy( m_Material );
		}
		
	}
		
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
		material.SetFloat ("focalDistance01", Distanse);
		material.SetFloat ("_OffsetDistance", Offset);
      Graphics.Blit(source, destination, material);
	}
}
