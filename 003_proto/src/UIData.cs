/*
 * Holds one page's state, shared between UIMgr and UIBase. The constructor fixes the name,
 * container and layer and clears the flags. UIBase.Init later sets UIGo and IsInit, AfterFill sets
 * BeReady, and IsMax compares pages by ID.
 */
using UnityEngine;

public class UIData
{
    public UIData(string name, bool isFull, EUIContainer container = EUIContainer.UI_Root,
        EUILayer layer = EUILayer.UI_Bottom)
    {
        UIGo = null;
        IsFull = isFull;
        UIName = name;
        Container = container;
        Layer = layer;
        IsInit = false;
        IsClose = false;
        IsDelayClose = false;
    }

    public EUIPage PageID { get; set; }

    public UIBase UI { get; set; }

    public int ID { get; set; }
    public bool IsInit { get; set; }
    public bool IsDelayClose { get; set; }
    public bool IsClose { get; set; }
    public GameObject UIGo { get; set; }
    public bool BeReady { get; set; }
    public string UIName { get; private set; }
    public EUILayer Layer { get; private set; }
    public EUIContainer Container { get; private set; }
    public bool IsFull { get; private set; }
}
