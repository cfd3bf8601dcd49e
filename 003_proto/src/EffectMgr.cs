/*
 * Publishes the component as a static Instance on Awake and clears it in OnDestroy.
 */
using UnityEngine;


public class EffectMgr : MonoBehaviour
{

    private static EffectMgr m_Instance = null;

    public static EffectMgr Instance { get { return m_Instance; } }

    void Awake()
    {
        m_Instance = this;
    }

    public void OnDestroy()
    {
        m_Instance = null;
    }
}
