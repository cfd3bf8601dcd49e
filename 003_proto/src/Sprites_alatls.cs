/*
 * Singleton that indexes each direct child GameObject by name; Instance stays null until Init is
 * called.
 */
using System.Collections.Generic;
using UnityEngine;

public class Sprites_alatls : MonoBehaviour
{
    /// <summary>
    /// 单实例
    /// </summary>
    private static Sprites_alatls m_Instance;
    public Dictionary<string,GameObject> Spritealatls=new Dictionary<string, GameObject>();

    public static Sprites_alatls Instance
    {
        get
        {
            return m_Instance;
        }
    }

    public void Init()
    {
        m_Instance = this;
        
        Inits();

    }
    void Inits()
    {
        // Calling Init a second time re-adds the same names, and Dictionary.Add throws on a
        // repeated key.
        foreach (Transform item in this.transform)
        {
            GameObject _go = item.gameObject;
            if (_go != null)
            {
                Spritealatls.Add(_go.name, _go);
            }
        }

    }
}
