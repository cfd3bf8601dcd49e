/*
 * Base class for clickable scene objects. The constructor reuses or adds a SceneObjClickable on
 * the transform, links it back to this object, hooks its LateUpdate to OnLateUpdate and subscribes
 * to the scene-object click event. Every SceneObj receives every click event and reacts only when
 * the event carries its own Id, so ids must be unique; SceneObjManager.AddObj enforces this.
 * Dispose removes the subscription, so overrides must call the base method.
 */
using System;
using UnityEngine;

public abstract class SceneObj : IDisposable
{
    protected SceneObj(Transform trans, int id)
    {
        if (trans == null)
        {
            Log.ETag("scene", "the obj is null");
            // With a null transform nothing is set up: Id stays 0, no listener is added, and Show
            // and Hide return false.
            return;
        }
        this.Trans = trans;
        Clickable = trans.GetComponent<SceneObjClickable>();
        if (Clickable == null)
            Clickable = trans.gameObject.AddComponent<SceneObjClickable>();
        if (Clickable)
        {
            Clickable.Obj = this;
            Clickable.OnLateUpdate = OnLateUpdate;
        }
        else
            Log.ETag("scene", "add SceneObjClickable to obj fail");
        Id = id;
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_OnSceneObjClicked, SceneObjClicked);
    }

    public int Id { get; private set; }

    protected Transform Trans { get; set; }

    protected SceneObjClickable Clickable { get; private set; }

    #region Method  

    protected virtual void OnLateUpdate()
    {
    }

    /// <summary>
    /// Removes the collider and the click component so the object can no longer be clicked. The
    /// event subscription stays until Dispose.
    /// </summary>
    public void DestroyClickable()
    {
        if (Clickable != null)
        {
            var bCollider = Clickable.GetComponent<BoxCollider>();
            if (bCollider)
                bCollider.DestroyComponent();

            Clickable.DestroyComponent();
            Clickable = null;
        }
    }

    #endregion

    #region IDisposable

    public virtual void Dispose()
    {
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_OnSceneObjClicked, SceneObjClicked);
    }

    #endregion

     

    #region Private method

    private void SceneObjClicked(CoreEvent<int> arg)
    {
        if (arg.Data == Id)
        {
            ObjClicked();
        }
    }

     

    #endregion

    #region Interface

    protected abstract bool ObjClicked();

    /// <summary>
    /// Show and Hide toggle the transform's active state and return true, or return false when
    /// there is no transform.
    /// </summary>
    public bool Show()
    {
        if (Trans == null)
        {
            Log.ETag("scene", "the scene obj is null");
            return false;
        }
        Trans.SetActive(true);
        return true;
    }

    public bool Hide()
    {
        if (Trans == null)
        {
            Log.ETag("scene", "the scene obj is null");
            return false;
        }
        Trans.SetActive(false);
        return true;
    }

    #endregion
}
