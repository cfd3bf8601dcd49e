/*
 * Shows short notices in Top, Middle and Bottom slots built from the Tips_CaseDiagramEx asset.
 * Notices come from the page argument when HasArg is true, or from UINotify events, and wait in
 * per-slot queues. A coroutine per slot waits for InitFields, clones the slot template for each
 * notice 0.25 seconds apart, and re-schedules Close_UI 1.5 seconds after the latest one. Unlike
 * UINotify, it does no camera handling and leaves each item's tween unchanged.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class UINotifyEx : UIBase
{
    private const float notifyViewTime = 1.5f;

    /// <summary>
    /// Asset name loaded in Open from ui.ab.
    /// </summary>
    private readonly string UIAssetName;

    private Dictionary<NotifyPos, Queue<NotifyInfo>> NotifyList;

    /// <summary>
    /// True until InitFields hides the templates; coroutines started earlier, such as for the
    /// argument notice, yield until then.
    /// </summary>
    private bool isdealy;
    private Transform m_ShowPanel;
    private Transform m_item;
    private UILabel NItemContent;
    /// <summary>
    /// Gap between two notices in the same slot, 0.25 seconds.
    /// </summary>
    private float dealytime;

    public UINotifyEx()
    {
        UIAssetName = "Tips_CaseDiagramEx";
        var notifyList = new Dictionary<NotifyPos, Queue<NotifyInfo>>();
        notifyList.Add(NotifyPos.Top, new Queue<NotifyInfo>());
        notifyList.Add(NotifyPos.Middle, new Queue<NotifyInfo>());
        notifyList.Add(NotifyPos.Bottom, new Queue<NotifyInfo>());
        NotifyList = notifyList;
        isdealy = true;
        dealytime = 0.25f;
    }

    public override void ClickReturnBack()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName });
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<NotifyInfo>(EventId.UINotify, OnAddNotify);
    }

    protected override void fillContent()
    {
        // The argument notice is queued before InitFields, and the delay flag holds its display
        // back until the templates are ready.
        if (HasArg())
        {
            AddNotify(this.GetArgData<NotifyInfo>());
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
        isdealy = false;
    }

    private void OnAddNotify(CoreEvent<NotifyInfo> e)
    {
        AddNotify(e.Data);
    }

    private void AddNotify(NotifyInfo nInfo)
    {
        NotifyPos type = nInfo.Pos;
        if (NotifyList.ContainsKey(type))
        {
            Queue<NotifyInfo> nqueue = NotifyList[type];
            nqueue.Enqueue(nInfo);
            // A coroutine starts only when the queue was empty. The shown notice stays queued
            // through its gap, which keeps later notices from starting a second coroutine.
            if (nqueue.Count == 1)
            {
                StartCoroutine(ShowInfo(type));
            }
        }
    }

    private IEnumerator ShowInfo(NotifyPos type)
    {
        while (isdealy)
        {
            yield return null;
        }
        Queue<NotifyInfo> queue = NotifyList[type];

        NotifyInfo notice = queue.Peek();

        // Cancels the scheduled close so the page stays open for this notice.
        CancelInvoke("Close_UI");
        SetNotify(notice);
        yield return new WaitForSeconds(dealytime);
        // Dequeued only after the gap, so the next notice in this slot follows 0.25 seconds later.
        queue.Dequeue();
        if (queue.Count > 0)
        {
            StartCoroutine(ShowInfo(type));
        }
    }

    private void SetNotify(NotifyInfo info)
    {
        // With no loaded page the notice is skipped but still dequeued.
        if (m_PageUI == null)
        {
            return;
        }

        if (info.Pos == NotifyPos.Top)
        {
            m_item = getChild("upper_Bg");
        }
        else if (info.Pos == NotifyPos.Middle)
        {
            m_item = getChild("item_Notify");
        }
        else
        {
            m_item = getChild("item");
        }
        // The clone is placed under the template's parent at the template's local position.
        Transform item = UnityEngineExtends.InstantiateObj(m_item);
        if (!item) return;
        InitItem(item, info);
        UIUsefulTool.SetGridChild(item, m_item.transform.parent);
        item.transform.localPosition = m_item.transform.localPosition;
        item.gameObject.AddComponent<Delete_GameObj0>().Init(notifyViewTime);
        // Each new notice pushes the close 1.5 seconds past itself.
        Invoke("Close_UI", notifyViewTime);
    }

    private void InitItem(Transform item, NotifyInfo info)
    {
        UnityEngineExtends.SetActive(item, true);
        UILabel content;
        if (info.Pos == NotifyPos.Top)
        {
            content = item.transform.FindChild("Label").GetComponent<UILabel>();
        }
        else if (info.Pos == NotifyPos.Middle)
        {
            content = item.transform.FindChild("lbl_Content").GetComponent<UILabel>();
            //图标
            UISprite icon = item.transform.FindChild("icon").GetComponent<UISprite>();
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
            content = item.transform.FindChild("Icon_email/Lbl_info").GetComponent<UILabel>();
            UILabel title = item.transform.FindChild("Icon_email/Lbl_title").GetComponent<UILabel>();
            title.text = info.Title;
            //图标
            UISprite icon = item.transform.FindChild("Icon_email").GetComponent<UISprite>();
            // Sets the render queue of the FX_disappear child to 4500.
            item.transform.FindChild("Icon_email/FX_disappear").SetMaterialRenderQueue(4500);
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

        content.text = info.Content;

    }


    private void Close_UI()
    {
        // Reached only after 1.5 seconds with no new notice shown; remaining coroutines are
        // stopped before closing.
        StopAllCoroutines();
        Close();
    }
}
