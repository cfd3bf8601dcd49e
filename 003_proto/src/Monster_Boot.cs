/*
 * On Awake, registers itself as the singleton and indexes each direct child GameObject by name, so
 * other code can look up monster objects through Instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class Monster_Boot : MonoBehaviour
{
    /// <summary>
    /// 单实例
    /// </summary>
    private static Monster_Boot m_Instance;
    public Dictionary<string, GameObject> Monsteralatls = new Dictionary<string, GameObject>();

    public static Monster_Boot Instance
    {
        get
        {
            return m_Instance;
        }
    }

    void Awake()
    {
        m_Instance = this;
        Init();
    }
    private void Init()
    {
        // Child names must be unique, because Dictionary.Add throws on a repeated key.
        for (int i = 0; i < this.transform.childCount; i++)
        {
            GameObject _go = this.transform.GetChild(i).gameObject;
            if (_go != null)
            {
                Monsteralatls.Add(_go.name, _go);
            }
        }

    }
}
