/*
 * Wires NGUI input to callbacks and switches buttons between an enabled white look and a disabled
 * black look. The GameObject and Transform overloads make sure a UIEventListener and a collider
 * exist before assigning onClick or onPress, so a plain widget becomes clickable. Each assignment
 * replaces any earlier handler of that kind. The UIButton and UIToggle overloads instead clear the
 * control's delegate list and add one new EventDelegate. Their argument-taking variants capture
 * the arguments in a closure when the handler is wired.
 */
using System;
using UnityEngine;

public class GameObjectEvent
{
    public GameObjectEvent() { }

    /// <summary>
    /// The label text changes only when both the child at path and btnText exist, so a null btnText
    /// keeps the current caption.
    /// </summary>
    public void SetButtonEnable(UIButton btn, string btnText, string path = "Label")
    {
        if (btn == null)
        {
            Log.ETag("ui", "btn is null SetButtonEnable fail");
            return;
        }
        btn.enabled = true;
        btn.defaultColor = Color.white;
        var btnLbl = btn.transform.FindChild(path);
        if (btnLbl != null && btnText != null)
        {
            btnLbl.GetComponent<UILabel>().text = btnText;
        }
    }

    public void SetButtonDisable(UIButton btn, string btnText = null)
    {
        btn.enabled = false;
        btn.defaultColor = Color.black;
        // The label is always looked up under the fixed child name Label here, while
        // SetButtonEnable takes a path.
        var btnLbl = btn.transform.FindChild("Label");
        if (btnLbl != null && btnText != null)
        {
            btnLbl.GetComponent<UILabel>().text = btnText;
        }
    }

    public void SetButtonPressEvent(Transform go, UIEventListener.BoolDelegate onClickFunction)
    {
        if (go == null) return;

        if (go.GetComponent<UIEventListener>() == null)
        {//这两步是给物体添加上事件
            go.gameObject.AddComponent<UIEventListener>();
        }

        // Without a collider the object receives no touch or mouse hits, so the listener would
        // never fire.
        if (go.GetComponent<BoxCollider>() == null)
        {//这两步是给物体添加上碰撞体积
            NGUITools.AddWidgetCollider(go.gameObject);
        }

        //添加上事件
        UIEventListener.Get(go).onPress = onClickFunction;
    }

    /// <summary>
    /// Forwards to the GameObject overload, so it gets the same listener and collider setup.
    /// </summary>
    public void SetButtonClickEvent(Component tr, UIEventListener.VoidDelegate onClickFunction)
    {
        SetButtonClickEvent(tr.gameObject, onClickFunction);
    }


    public void SetButtonClickEvent(GameObject go, UIEventListener.VoidDelegate onClickFunction)
    {
        if (go == null)
        {
            Log.ETag("ui", "SetButtonClickEvent go is null");
            return;
        }
        if (go.GetComponent<UIEventListener>() == null)
        {//这两步是给物体添加上事件
            go.AddComponent<UIEventListener>();
        }

        if (go.GetComponent<BoxCollider>() == null)
        {//这两步是给物体添加上碰撞体积
            NGUITools.AddWidgetCollider(go);
        }

        //添加上事件
        UIEventListener.Get(go.transform).onClick = onClickFunction;
    }

    /// <summary>
    /// Assigning onPress replaces any earlier press handler; the delegate receives true on press
    /// and false on release.
    /// </summary>
    public void SetButtonPressEvent(GameObject go, UIEventListener.BoolDelegate onClickFunction)
    {
        if (go.GetComponent<UIEventListener>() == null)
        {//这两步是给物体添加上事件
            go.AddComponent<UIEventListener>();
        }

        if (go.GetComponent<BoxCollider>() == null)
        {//这两步是给物体添加上碰撞体积
            NGUITools.AddWidgetCollider(go);
        }

        //添加上长按事件
        UIEventListener.Get(go.transform).onPress = onClickFunction;
    }

    /// <summary>
    /// Clearing first makes this the button's only click handler, so calling it again swaps the
    /// callback rather than stacking it.
    /// </summary>
    public void SetButtonClickEvent(UIButton go, EventDelegate.Callback method)
    {
        var del = new EventDelegate(method);
        go.onClick.Clear();
        go.onClick.Add(del);
    }


    public void SetButtonClickEvent<T>(UIButton go, Action<T> callback, T arg)
    {
        if (go == null || callback == null)
        {
            Log.ETag("event", "go or callback is null");
            return;
        }
        go.onClick.Clear();
        // The callback later receives the value passed in now; reassigning the caller's variable
        // afterwards has no effect.
        var del = new EventDelegate(() =>
        {
            callback(arg);
        });

        go.onClick.Add(del);
    }

    public void SetButtonClickEvent<TU, TV>(UIButton go, Action<TU, TV> callback, TU arg1, TV arg2)
    {
        if (go == null || callback == null)
        {
            Log.ETag("event", "go or callback is null");
            return;
        }
        go.onClick.Clear();
        var del = new EventDelegate(() =>
        {
            callback(arg1, arg2);
        });

        go.onClick.Add(del);
    }

    public void SetButtonClickEvent<TU, TV, TW>(UIButton go, Action<TU, TV, TW> callback, TU arg1, TV arg2, TW arg3)
    {
        if (go == null || callback == null)
        {
            Log.ETag("event", "go or callback is null");
            return;
        }
        go.onClick.Clear();
        var del = new EventDelegate(() =>
        {
            callback(arg1, arg2, arg3);
        });

        go.onClick.Add(del);
    }

    public void SetButtonClickEvent<TU, TV, TW, TX>(UIButton go, Action<TU, TV, TW, TX> callback, TU arg1, TV arg2,
        TW arg3, TX arg4)
    {
        if (go == null || callback == null)
        {
            Log.ETag("event", "go or callback is null");
            return;
        }
        go.onClick.Clear();
        var del = new EventDelegate(() =>
        {
            callback(arg1, arg2, arg3, arg4);
        });

        go.onClick.Add(del);
    }

    /// <summary>
    /// The toggle's handlers are cleared before the callback is checked, so a null callback still
    /// removes the old handlers.
    /// </summary>
    public void SetToggleValueChangeEvent<T>(UIToggle tog, Action<T> callback, T arg)
    {
        if (tog == null)
        {
            Log.ETag("ui", "SetToggleValueChangeEvent tog is null");
            return;
        }
        tog.onChange.Clear();

        if (callback == null)
        {
            Log.ETag("ui", "SetToggleValueChangeEvent method is null");
            return;
        }

        var del = new EventDelegate(() =>
        {
            callback(arg);
        });
        tog.onChange.Add(del);
    }

    public void SetToggleValueChangeEvent(UIToggle tog, EventDelegate.Callback method)
    {

        if (tog == null)
        {
            Log.ETag("ui", "SetToggleValueChangeEvent tog is null");
            return;
        }
        tog.onChange.Clear();

        if (method == null)
        {
            Log.ETag("ui", "SetToggleValueChangeEvent method is null");
            return;
        }

        var del = new EventDelegate(method);
        tog.onChange.Add(del);
    }
}
