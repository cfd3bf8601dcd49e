/*
 * Base for plain C# UI pieces that wrap an existing Transform. It finds children and their
 * components by path, binds button clicks through one shared GameObjectEvent, and toggles
 * visibility with OnShow and OnHide hooks. It is not a MonoBehaviour, so its owner must call
 * Update each frame. Update passes DoUpdate the milliseconds elapsed since the previous active
 * update.
 */
using System;
using UnityEngine;

public abstract class UiComponent : IDisposable
{
    protected Transform Trans;
    /// <summary>
    /// Timestamp of the last active Update; it starts at construction time, so the first DoUpdate
    /// delta is measured from construction.
    /// </summary>
    private DateTime _starTime;
    private readonly GameObjectEvent _event = new GameObjectEvent();

    protected UiComponent(Transform trans)
    {
        Trans = trans;
        _starTime = DateTime.Now;
    }

    public virtual void Dispose()
    {
    }

    public Transform transform
    {
        get { return Trans; }
    }

    protected Transform GetChild(string path)
    {
        if (Trans)
        {
            return Trans.FindChild(path);
        }
        return null;
    }

    /// <summary>
    /// A missing child logs its path and the owner's name; a child that exists but lacks T returns
    /// null without a log.
    /// </summary>
    protected T GetElement<T>(string path) where T : Component
    {
        Transform child = GetChild(path);

        if (child == null)
        {
            Log.ETag("uiComponent", "child is null:{0}:{1}", path, Trans ? Trans.name : string.Empty);
            return null;
        }

        return child.GetComponent<T>();
    }

    /// <summary>
    /// Unlike the single-argument overload, this does not null-check parent.
    /// </summary>
    protected Transform GetChild(Transform parent, string path)
    {
        return parent.FindChild(path);
    }

    protected T GetElement<T>(Transform parent, string path) where T : Component
    {
        Transform child = GetChild(parent, path);
        if (child == null)
        {
            return null;
        }
        return child.GetComponent<T>();
    }
    /// <summary>
    /// Disables the button script and sets its default color to black; the Label child's text is
    /// replaced only when btnText is given.
    /// </summary>
    protected void SetButtonDisable(UIButton btn,string btnText=null)
    {
        btn.enabled = false;
        btn.defaultColor = Color.black;
        var label = btn.transform.FindChild("Label");
        if (label != null && btnText != null)
        {
            label.GetComponent<UILabel>().text = btnText;
        }
    }

    protected virtual void OnShow()
    {
    }

    protected virtual void OnHide()
    {
    }

    public void Show()
    {
        // Needs a live Trans, whereas Hide tolerates a missing one.
        Trans.gameObject.SetActive(true);
        OnShow();
    }

    public void Hide()
    {
        if (Trans)
        {
            Trans.gameObject.SetActive(false);
        }
        OnHide();
    }

    protected void SetButtonClickEvent(UIButton go,
        EventDelegate.Callback method)
    {
        _event.SetButtonClickEvent(go, method);
    }

    protected void SetButtonClickEvent<TU>(UIButton go,
        Action<TU> action, TU args)
    {
        _event.SetButtonClickEvent(go, action, args);
    }

    protected void SetButtonClickEvent<TU, TV>(UIButton go,
       Action<TU, TV> action, TU arg1, TV arg2)
    {
        _event.SetButtonClickEvent(go, action, arg1, arg2);
    }
    protected void SetButtonClickEvent<TU, TV, TW>(UIButton go,
       Action<TU, TV, TW> action, TU arg1, TV arg2, TW arg3)
    {
        _event.SetButtonClickEvent(go, action, arg1, arg2, arg3);
    }

    protected void SetButtonClickEvent<TU, TV, TW, TX>(UIButton go,
        Action<TU, TV, TW, TX> action, TU arg1, TV arg2, TW arg3, TX arg4)
    {
        _event.SetButtonClickEvent(go, action, arg1, arg2, arg3, arg4);
    }




    /// <summary>
    /// While inactive the timestamp is not advanced. The first update after reactivation therefore
    /// gets the whole hidden interval, e.g. about 5000 ms after five seconds hidden.
    /// </summary>
    public void Update()
    {
        if (Trans.gameObject.activeSelf)
        {
            DoUpdate(DateTime.Now.Subtract(_starTime).TotalMilliseconds);
            _starTime = DateTime.Now;
        }
    }

    protected virtual void DoUpdate(double deltaTime)
    {
    }
}
