/*
 * Holds a map container transform, its display parent and whether it is in use.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class contMapInfo
{
    public Transform contMap;
    public GameObject m_ShowParent;
    public bool isUsed;
}
