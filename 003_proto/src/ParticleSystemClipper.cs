/*
 * Clips child particle systems to the soft-clip area of the UIPanel on the same object. Start
 * fetches the panel, the clip shader and the parent UIRoot. While the component is enabled,
 * ParticlesClip runs every half second: it recomputes the clip bounds relative to the UIRoot
 * through ClipRectScrollView and writes them as _MinX, _MaxX, _MinY and _MaxY to each child
 * particle material.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(UIPanel))]
public class ParticleSystemClipper : MonoBehaviour
{
    const string ShaderName = "Bleach/Particles Additive Area Clip";

    /// <summary>
    ///  UIPanel 将裁剪uiroot下方UIPanel
    /// 只能裁剪uiroot 下方的ui 如果不是则需要加入相应设置
    /// 粒子系统 UI  size 必须与裁剪UI size 相同
    /// 裁剪UIpanel 要求clipping 类型为softclip
    /// 用于优化滑动效果
    /// </summary>
    UIPanel m_targetPanel;

    /// <summary>
    /// 粒子Shader
    /// </summary>
    Shader m_shader;

    UIRoot uiRoot;

    /// <summary>
    /// These bounds are shared: ClipRectScrollView writes them and ParticlesClip copies them to the
    /// materials.
    /// </summary>
    float _MinX;

    float _MaxX;

    float _MinY;

    float _MaxY;


    private void OnEnable()
    {
        InvokeRepeating("ParticlesClip",0.01f,0.5f);
    }

    private void OnDisable()
    {
        CancelInvoke("ParticlesClip");
    }

    void Start()
    {
        m_targetPanel = GetComponent<UIPanel>();

        if (m_targetPanel == null)
        {
            throw new ArgumentNullException("Cann't find the right UIPanel");
        }

        if (m_targetPanel.clipping != UIDrawCall.Clipping.SoftClip)
        {
            // Panels with any other clipping mode stop here with an exception, which leaves
            // m_shader and uiRoot unset.
            throw new InvalidOperationException("Don't need to clip");
        }

        m_shader = Shader.Find(ShaderName);

        uiRoot = this.GetComponentInParent<UIRoot>();
    }

    /// <summary>
    /// 把裁剪区域最大最小传入粒子shader
    /// </summary>
    void ClipRectScrollView()
    {

        Vector4 clip = m_targetPanel.drawCallClipRange;

        // clip.x and clip.y are the centre and clip.z and clip.w the half size in panel space. For
        // example, clip (10, 0, 100, 50) gives x from -90 to 110, which is then moved to world
        // space and measured from the UIRoot.
        Vector3 minX = transform.TransformPoint(new Vector3(-clip.z + clip.x, 0f)) - uiRoot.transform.position;

        Vector3 maxX = transform.TransformPoint(new Vector3(clip.z + clip.x, 0f)) - uiRoot.transform.position;

        Vector3 minY = transform.TransformPoint(new Vector3(0f, -clip.w + clip.y)) - uiRoot.transform.position;

        Vector3 maxY = transform.TransformPoint(new Vector3(0f, clip.w + clip.y)) - uiRoot.transform.position;

        _MinX = minX.x;

        _MaxX = maxX.x;

        _MinY = minY.y;

        _MaxY = maxY.y;
    }

    void ParticlesClip(){
        ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>();

        ClipRectScrollView();

        for (int i = 0; i < particles.Length; i++)
        {
            ParticleSystem particle = particles[i];
            // Reading renderer.material gives each renderer its own material instance, so the
            // values are set separately for each particle system.
            var mat = particle.renderer.material;

            // The shader is switched to the clip shader once; the bounds are written on every
            // pass, so they follow the panel when it scrolls or moves.
            if (mat.shader.name != ShaderName)
            {
                mat.shader = m_shader;
            }
            mat.SetFloat("_MinX", _MinX);
            mat.SetFloat("_MaxX", _MaxX);
            mat.SetFloat("_MinY", _MinY);
            mat.SetFloat("_MaxY", _MaxY);
        }
    }
}
