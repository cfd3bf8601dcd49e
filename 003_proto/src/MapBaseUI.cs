/*
 * Serves as the base for map labels. The constructor finds the named template under the scene-tag
 * page and calls the subclass Init. SetInfo then locates the KindomMapLabel root and passes data
 * to DoSetInfo only when that root exists, and Dispose destroys the instance held in Go.
 */
using System;
using UnityEngine;

public abstract class MapBaseUI<T> : IDisposable where T : MapDataBase
{
    protected Transform KindomMapLabelRoot;
    public Transform Go;
    protected Transform Prefab;

    protected MapBaseUI(string name)
    {
        Prefab = UIMgr.Instance.GetPage(EUIPage.UI_SceneTag).UIGo.transform.FindChild(name);
        DoInit();
    }

    void DoInit()
    {
        Init();
    }

    protected abstract void Init();

    public void SetInfo(T uicast)
    {
        if (KindomMapLabelRoot == null)
        {
            // The root is looked up lazily and cached; a failed lookup is retried on the next
            // call.
            KindomMapLabelRoot = UIMgr.Instance.SceneTagRoot.Find("KindomMapLabel");
        }

        if (KindomMapLabelRoot != null)
        {
            DoSetInfo(uicast);
        }
        else
        {
            Log.ETag("assets", "SetInfo 找不到KindomMapLabel");
        }
    }

    protected abstract void DoSetInfo(T uicast);

    public virtual void Dispose()
    {
        // This uses Unity's object test, so a destroyed Go also counts as absent.
        if (Go)
        {
            UnityEngineExtends.DestroyObj(Go);
            Go = null;
        }
    }
}
