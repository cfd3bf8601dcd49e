/*
 * Shows short notices in three slots, Top, Middle and Bottom, built from the Tips_CaseDiagram
 * asset. Notices come from the page argument in fillContent or from UINotify events, and each goes
 * into its slot's queue. Adding to an empty queue starts a ShowInfo coroutine. That coroutine
 * waits until InitFields clears the delay flag, then clones the slot's hidden template, waits the
 * gap time, dequeues and restarts itself while notices remain. Each shown notice re-schedules
 * Close_UI for 1.5 seconds later. A notice with UseCamera turns an extra UI camera on in
 * fillContent and off in Dispose.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class UINotify : UIBase
{
    /// <summary>
    /// Used both as the Delete_GameObj0 time on each clone and as the delay before Close_UI.
    /// </summary>
    private const float NotifyViewTime = 1.5f;

    /// <summary>
    /// One queue per position. A notice whose position has no queue is dropped silently.
    /// </summary>
    private readonly Dictionary<NotifyPos, Queue<NotifyInfo>> _notifyList;

    /// <summary>
    /// True until InitFields runs. fillContent adds the argument notice before InitFields, so that
    /// coroutine yields here until the templates are hidden.
    /// </summary>
    private bool _isdealy;
    private Transform _mItem;
    /// <summary>
    /// Gap between two notices in the same slot.
    /// </summary>
    private float _dealytime;

    public UINotify()
    {
        var notifyList = new Dictionary<NotifyPos, Queue<NotifyInfo>>();
        notifyList.Add(NotifyPos.Top, new Queue<NotifyInfo>());
        notifyList.Add(NotifyPos.Middle, new Queue<NotifyInfo>());
        notifyList.Add(NotifyPos.Bottom, new Queue<NotifyInfo>());
        _notifyList = notifyList;
        _isdealy = true;
        _dealytime = 0.25f;
    }

    public override void ClickReturnBack()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "Tips_CaseDiagram" });
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<NotifyInfo>(EventId.UINotify, OnAddNotify);
    }

    public override void Dispose()
    {
        base.Dispose();
        var tmpInfo = this.GetArgData<NotifyInfo>();
        // The camera is switched off only when the opening argument asked for it.
        if (tmpInfo != null && tmpInfo.UseCamera)
        {
            Director.Instance.SetCameraOn(CameraType.ExtendUiCamera2, false);
        }
    }

    protected override void fillContent()
    {
        var tmpInfo = this.GetArgData<NotifyInfo>();
        if (tmpInfo != null)
        {
            if (tmpInfo.UseCamera)
            {
                Director.Instance.SetCameraOn(CameraType.ExtendUiCamera2, true, true);
            }
            AddNotify(tmpInfo);
        }
        InitFields();
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<NotifyInfo>(EventId.UINotify, OnAddNotify);
    }

    private void InitFields()
    {
        getChild("upper_Bg").gameObject.SetActive(false);
        getChild("item_Notify").gameObject.SetActive(false);
        getChild("item").gameObject.SetActive(false);
        _isdealy = false;
    }

    private void OnAddNotify(CoreEvent<NotifyInfo> e)
    {
        AddNotify(e.Data);
    }

    private void AddNotify(NotifyInfo nInfo)
    {
        NotifyPos type = nInfo.Pos;
        if (_notifyList.ContainsKey(type))
        {
            Queue<NotifyInfo> nqueue = _notifyList[type];
            nqueue.Enqueue(nInfo);
            // Only a notice entering an empty queue starts a coroutine; later ones are picked up
            // when the running coroutine dequeues and restarts. The shown notice stays queued
            // during its gap, so Count stays at 1 or more until then.
            if (nqueue.Count == 1)
            {
                StartCoroutine(ShowInfo(type));
            }
        }
    }

    private IEnumerator ShowInfo(NotifyPos type)
    {
        while (_isdealy)
        {
            yield return null;
        }
        Queue<NotifyInfo> queue = _notifyList[type];

        NotifyInfo notice = queue.Peek();

        // Cancels the pending close, so the page stays open for the new notice.
        CancelInvoke("Close_UI");
        SetNotify(notice);
       
        yield return new WaitForSeconds(_dealytime);
        queue.Dequeue();
        if (queue.Count > 0)
        {
            StartCoroutine(ShowInfo(type));
        }
    }

    private void SetNotify(NotifyInfo info)
    {
        // Without a loaded page nothing is shown, yet the notice is still dequeued after the gap.
        if (m_PageUI == null)
        {
            return;
        }
        if (info.Pos == NotifyPos.Top)
        {
            _mItem = getChild("upper_Bg");
        }
        else if (info.Pos == NotifyPos.Middle)
        {
            _mItem = getChild("item_Notify");
        }
        else
        {
            _mItem = getChild("item");
        }
        // Clones the slot template and places the copy under the template's parent at the
        // template's position.
        Transform item = UnityEngineExtends.InstantiateObj(_mItem);
        if (!item) return;
        InitItem(item, info);
        UIUsefulTool.SetGridChild(item, _mItem.parent);
        item.localPosition = _mItem.localPosition;
        item.gameObject.AddComponent<Delete_GameObj0>().Init(NotifyViewTime);
        Invoke("Close_UI", NotifyViewTime);
    }

    private void InitItem(Transform item, NotifyInfo info)
    {
        UnityEngineExtends.SetActive(item, true);
        TweenPosition tween = item.GetComponent<TweenPosition>();
        // Without UseCamera and with a zero TpVec, the tween runs from y 320 to 400.
        if (!info.UseCamera && tween)
        {
            if (info.TpVec.x == 0 && info.TpVec.y == 0)
            {
                tween.from = new Vector3(0, 320, 0);
                tween.to = new Vector3(0, 400, 0);
            }
        }

        // A non-zero TpVec overrides the tween: x is the start y and y is the end y. For example,
        // (100, 200) tweens from (0,100) to (0,200).
        if (info.TpVec.x != 0 || info.TpVec.y != 0)
        {
            if (tween)
            {
                tween.from = new Vector3(0, info.TpVec.x);
                tween.to = new Vector3(0, info.TpVec.y);
            }
        }

        UILabel content;
        if (info.Pos == NotifyPos.Top)
        {
            content = item.FindChild("Label").GetComponent<UILabel>();
        }
        else if (info.Pos == NotifyPos.Middle)
        {
            content = item.FindChild("lbl_Content").GetComponent<UILabel>();
            //图标
            UISprite icon = item.FindChild("icon").GetComponent<UISprite>();
            if (string.IsNullOrEmpty(info.PicPath))
            {
                icon.gameObject.SetActive(false);
            }
            else
            {
                icon.gameObject.SetActive(true);
                icon.spriteName = info.PicPath;
            }
        }
        else
        {
            content = item.FindChild("Icon_email/Lbl_info").GetComponent<UILabel>();
            UILabel title = item.FindChild("Icon_email/Lbl_title").GetComponent<UILabel>();
            title.text = info.Title;
            //图标
            UISprite icon = item.FindChild("Icon_email").GetComponent<UISprite>();
            // Sets the render queue of the FX_disappear child to 4500.
            item.FindChild("Icon_email/FX_disappear").SetMaterialRenderQueue(4500);
            if (string.IsNullOrEmpty(info.PicPath))
            {
                icon.gameObject.SetActive(false);
            }
            else
            {
                icon.gameObject.SetActive(true);
                icon.spriteName = info.PicPath;
            }
        }

        // Every branch assigns content, so the text is set for all three positions.
        content.text = info.Content;
    }

    private void Close_UI()
    {
        // Runs only after 1.5 seconds without a new notice in any slot; any coroutine still
        // running is stopped before closing.
        StopAllCoroutines();
        Close();
    }
}
