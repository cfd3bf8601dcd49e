/*
 * Shows a short notice for each new mail. Each notice clones a hidden template into ShowPanel,
 * flies its moving icon toward two scene targets in turn, and hands the clone to Delete_GameObj0
 * with 4 seconds. The first notice is raised by fillContent once the asset has loaded, and later
 * ones come from NOTIFY_NEWS events while the page is open. Each notice schedules Close_UI 4
 * seconds ahead, and a new event cancels the pending close first, so the page closes 4 seconds
 * after the last notice.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/*
 * 仅在新邮件到达的时候使用!
 */
public class UIAlert_message : UIBase
{
    private const float notifyViewTime = 4f;
    private readonly string UIAssetName = "Alert_message";
    private Transform m_ShowPanel;
    private Transform m_item;
    private GameObject m_mail_Targert0;
    private GameObject m_mail_Targert1;

    /// <summary>
    /// The value 1 is enqueued and dequeued straight away each time, so the queue is empty between
    /// notices.
    /// </summary>
    private Queue<int> NotifyList = new Queue<int>();


    public override void ClickReturnBack()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<int>(GameEventType.NOTIFY_NEWS, OnAddNotify);
    }


    protected override void fillContent()
    {
        NotifyList.Enqueue(1);
        InitFields();
    }

    protected override void afterFillContent()
    {

    }
    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(GameEventType.NOTIFY_NEWS, OnAddNotify);
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    private void InitFields()
    {
        m_ShowPanel = getChild("ShowPanel");
        m_item = getChild("item");
        m_mail_Targert0 = getChild("mail_Targert0").gameObject;
        m_mail_Targert1 = getChild("mail_Targert1").gameObject;
        getElement<UILabel>(m_item.transform, "Icon_email/Lbl_title").text = I18N.T("mail_30");
        getElement<UILabel>(m_item.transform, "Icon_email/Lbl_info").text = I18N.T("mail_31");

        // The flying particles get render queue 3301, one above the disappear effect's 3300, so
        // they draw after it among transparent objects.
        UnityEngineExtends.SetMaterialRenderQueue(m_item.transform.FindChild("Icon_email/FX_disappear"), 3300);
        UnityEngineExtends.SetMaterialRenderQueue(m_item.transform.FindChild("Icon_email_move/Particle System"), 3301);

        // The template itself stays hidden; only its clones are shown.
        m_item.gameObject.SetActive(false);
        // Shows the notice that fillContent queued. This must come after the template and targets
        // are found, because SetNotify clones m_item.
        SetNotify(NotifyList.Dequeue());
    }

    private void AddNotify()
    {
        NotifyList.Enqueue(1);
        SetNotify(NotifyList.Dequeue());
    }

    private void SetNotify(int _type)
    {
        Transform obj = m_item.InstantiateObj();

        obj.SetGridChild(m_ShowPanel, true);

        // The flight runs as a coroutine on this page, so it stops if the page goes away.
        StartCoroutine(Init_Mail_Type(obj));

        obj.gameObject.AddComponent<Delete_GameObj0>().Init(4f);
        // Close_UI is scheduled by name, so renaming that method would leave this Invoke with
        // nothing to call.
        Invoke("Close_UI", 4f);
    }

    private IEnumerator Init_Mail_Type(Transform _item)
    {
        //加光效
        GameObject _move = _item.transform.FindChild("Icon_email_move").gameObject;
        Para_curve_Move0 _PM = _move.AddComponent<Para_curve_Move0>();

        //New message flies direction E by default.
        //Change targert_position0's position in inspector if you want to fly W.
        _PM.Init(_move.transform.position, m_mail_Targert0.transform.position);

        // After 0.3 seconds the icon is re-aimed from wherever it has reached toward the second
        // target.
        yield return new WaitForSeconds(0.3f);

        //New message flies direction SW by default.
        //Change targert_position1's position in inspector if you want to fly another direction.
        _PM.Init(_move.transform.position, m_mail_Targert1.transform.position);

        yield return null;
    }

    private void OnAddNotify(CoreEvent<int> e)
    {
        // The pending close is cancelled before AddNotify schedules a fresh one, so the 4-second
        // countdown restarts from the newest notice.
        CancelInvoke("Close_UI");
        AddNotify();
    }

    private void Close_UI()
    {
        Close();
    }
}
