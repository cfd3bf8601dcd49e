/*
 * Lists one type of mail, page by page, and lets the player read, mark as read, delete, collect
 * and claim attachments. fillContent asks for titles from offset 0, OnServerResp appends each page
 * to the static MEnterEmailList, and Init clones one row per new title into the static MEmailShow,
 * using init_email_num to skip rows already built. Op_mail_EX_request and Get_mail_Data_Ex_request
 * are static so detail pages can call them. Op replies come back through
 * UIMsgEmailNew.op_emial_by_state into OpMailByStateCallback, and the bulk claim reply comes
 * through NetMsgHandler.OnRecvMsg. The list, the dictionary, curKey and the counters are static,
 * so they outlive a page instance and are cleared in Dispose and OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;
using ProtoBuf;

public class UIEmail_ReadEnter : UIBase
{
    public UIEmail_ReadEnter() { }

    private readonly string UIAssetName = "Email_ReadEnterUI";
    /// <summary>
    /// Every title received so far for the open type, in arrival order. Entries are removed when a
    /// delete reply names them, and get_reward is set to 1 when a bulk claim reply names them.
    /// </summary>
    public static List<Email_Title_Info> MEnterEmailList = new List<Email_Title_Info>();//邮件标题信息
    /// <summary>
    /// Maps each mail id to its list row. Keys is used as a List&lt;string&gt;, and positions in it
    /// drive previous and next navigation and the paging offset.
    /// </summary>
    private static readonly DicMailReadEnter MEmailShow = new DicMailReadEnter();//邮件的显示

    private UIButton m_EditorEmail_button;//编辑邮件按钮
    private UIGrid m_GridAll;
    private Transform m_EmailItem;
    private GameObject m_Bottom;
    private GameObject m_Edit_btn;
    private UIButton btn_Delete;//删除邮件按钮
    private UILabel _mLblDelete;//删除邮件按钮
    private UIButton btn_Readed;//设置已读
    private UILabel _mLblReaded;//设置已读
    private UIButton _btnGetMore;
    private UIButton _btnGetAll;
    private UIGrid _btnGrid;
    /// <summary>
    /// Static because the static Get_More_Email pages with it; it is set from the page argument in
    /// fillContent.
    /// </summary>
    private static int _mEmailType;//邮件类型

    private int _totalPage;//当前的邮件总数量
    private bool m_Edited;
    /// <summary>
    /// Number of titles already turned into rows. Init starts cloning at this index, and each
    /// deletion lowers it by one so later pages line up with MEnterEmailList.
    /// </summary>
    private static int init_email_num;
    private int m_cur_Delete;
    private string m_edit_mailid;
    private bool _inited;
    /// <summary>
    /// True while fewer rows have been built than the server total. For example, a total of 25 with
    /// 20 rows built gives true, and the more button is shown.
    /// </summary>
    public static bool HasMore;

    #region 属性
    private List<string> GetMailIds
    {
        get
        {
            // Built fresh on every read: the ids of titles whose get_reward is still 0, which is
            // exactly the set a claim-all request sends.
            List<string> mailList = new List<string>();
            for (int i = 0, len = MEnterEmailList.Count; i < len; i++)
            {
                if (MEnterEmailList[i].get_reward == 0)
                {
                    mailList.Add(MEnterEmailList[i].email_id);
                }
            }
            return mailList;
        }
    }
   
    #endregion

    #region UIBase接口
    //打开UI
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName });//加载资源
    }
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<List<string>>(ECoreEventType.EID_Delete_email_byid, Delete_email_byid);//删除邮件
        EventMgr.Instance.AddEventListener<List<string>>(ECoreEventType.EID_Collect_email_byid, Collect_email_byid);//收藏邮件
        EventMgr.Instance.AddEventListener<List<string>>(ECoreEventType.EID_DeCollect_email_byid, DeCollect_email_byid);//取消收藏邮件
        EventMgr.Instance.AddEventListener<List<string>>(ECoreEventType.EID_Get_email_Gift_byid, Get_email_Gift_byid);//领取附件
        // Each subscription here has a matching removal in removeEventListener; without it a
        // closed page would keep reacting to mail events.
        EventSysteam.OnMailPropertyChanged += OnMailPropertyChanged;
        UIMsgEmailNew.op_emial_by_state += OpMailByStateCallback;
        NetMsgHandler.OnRecvMsg += OnRecvMsg;
    }

    private void OnMailPropertyChanged()
    {
        // Counts only checked rows. Unread ones feed the mark-as-read button count and read ones
        // feed the delete button count. For example, 3 checked rows with 1 read show 2 and 1, and
        // a count of zero hides its label.
        int _readNum = 0;
        int _haveReadNum = 0;
        var enu = MEmailShow.Keys.GetEnumerator();
        while (enu.MoveNext())
        {
            string item = enu.Current;
           var value = MEmailShow[item];
            if (!value.Checked)
                continue;
            if (value.Info.isReaded)
            {
                _haveReadNum++;
            }
            else
            {
                _readNum++;
            }
        }
        _mLblReaded.gameObject.SetActive(_readNum > 0);
        _mLblDelete.gameObject.SetActive(_haveReadNum > 0);
        
        if (_readNum>0)
        {
            _mLblReaded.text = _readNum.ToString();
        }
        if (_haveReadNum > 0)
        {
            _mLblDelete.text = _haveReadNum.ToString();
        }
        // Claim-all is enabled only outside edit mode while some title still has get_reward 0.
        // ShowBtnGetAll also applies the level rule.
        _btnGetAll.isEnabled = GetMailIds.Count > 0 && !m_Edited;
        ShowBtnGetAll(GetMailIds.Count > 0 && !m_Edited);
        _btnGrid.Reposition();
    }

    //填充数据
    protected override void fillContent()
    {
        _mEmailType = GetArgData<int>();
        // The static counter may still hold a count from an earlier page, so it restarts at 0
        // before the first title request.
        init_email_num = 0;
        // Asks for titles from offset 0; the reply is handled in OnServerResp.
        NetMgr.Instance.UINetEmailMsgNew.Get_mail_Title_requestEx(_mEmailType, 0);
        InitFields();
        // Set after InitFields, so the Init call at the end of InitFields returns at once. Rows
        // are first built when a title page reaches OnServerResp.
        _inited = true;
    }

    protected override void RegisterNetEventListener()
    {
        base.RegisterNetEventListener();
        EventSysteam.OnServerResp += OnServerResp;
    }

    protected override void UnRegisterNetEventListener()
    {
        base.UnRegisterNetEventListener();
        EventSysteam.OnServerResp -= OnServerResp;
    }

    private void OnServerResp(MessagePacket mp)
    {
        // Only packets with protocolID 3104 are handled here; they are decoded as a title page
        // reply.
        if (mp.protocolID == 3104)
        {
            UIMgr.Instance.CloseReqBlock();
            s2c_get_mail_ex_response resp = Serialize.Gamelogic_Deserialize<s2c_get_mail_ex_response>(mp.buffer);
            Log.I("netdebug", "s2c_get_mail_ex_response:{0}", s2c_get_mail_ex_responseExtend.ToJson(resp));
            // The server total is replaced on every page, while the titles are appended to the
            // list.
            DataMgr.Instance.EmailDataMgr.m_Enter_total_email = resp.total;
            for (int i = 0; i < resp.mail.Count; i++)
            {
                Email_Title_Info _titleInfo = DataMgr.Instance.EmailDataMgr.Add_Email_Title_Info(resp.mail[i]);
                Log.DTag("mail", "邮件类型:{0},邮件id:{1},收藏状态:{2}", _titleInfo.m_type, _titleInfo.email_id, _titleInfo.isCollceted);
                MEnterEmailList.Add(_titleInfo);
            }
            Init();
            // If a detail page is open, curKey is set, so the reader steps forward once the new
            // page is in. This completes a forward step taken from the last row while more mails
            // remained.
            if (!string.IsNullOrEmpty(curKey))
            {
                Get_mail_Data_Ex_request(null, 1);
            }
        }
    }

    protected override void afterFillContent()
    {
        // Hides the mail total page while this list is open; OnClosePanel shows it again.
        UIMgr.Instance.Hide(EUIPage.UI_Email_Total);
    }

    public override void ClickReturnBack()
    {
        OnClosePanel();
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<List<string>>(ECoreEventType.EID_Delete_email_byid, Delete_email_byid);//删除邮件
        EventMgr.Instance.RemoveEventListener<List<string>>(ECoreEventType.EID_Collect_email_byid, Collect_email_byid);//收藏邮件
        EventMgr.Instance.RemoveEventListener<List<string>>(ECoreEventType.EID_DeCollect_email_byid, DeCollect_email_byid);//取消收藏邮件
        EventMgr.Instance.RemoveEventListener<List<string>>(ECoreEventType.EID_Get_email_Gift_byid, Get_email_Gift_byid);//领取附件
        EventSysteam.OnMailPropertyChanged -= OnMailPropertyChanged;
        UIMsgEmailNew.op_emial_by_state -= OpMailByStateCallback;
        NetMsgHandler.OnRecvMsg -= OnRecvMsg;
    }

    void OnRecvMsg(message_id msgId, IExtensible resp)
    {
        if (msgId == message_id.MSG_ID_get_many_mail_reward_response)
        {
            if (resp is s2c_get_many_mail_reward_response)
            {
                s2c_get_many_mail_reward_response _resp = resp as s2c_get_many_mail_reward_response;
                Log.I("mail", "收取到s2c_get_many_mail_reward_response消息");
                Log.ETag("netdebug", s2c_get_many_mail_reward_responseExtend.ToJson(_resp));
                // Only a reply with error_id 0 marks rows and titles as claimed. The reward popup
                // and the button refresh below run for any reply of this type.
                if (_resp.error_id == 0)
                {
                    // First pass: every row named in the reply is marked as claimed and read, and
                    // any ids that match no row are logged.
                    List<string> keys = MEmailShow.Keys;
                    List<string> _receiveAll = new List<string>(_resp.guid);
                    for (int i = 0, len = keys.Count; i < len; i++)
                    {
                        if (_resp.guid.Contains(MEmailShow[keys[i]].Info.email_id))
                        {
                            MEmailShow[keys[i]].SetHasGetGift();
                            MEmailShow[keys[i]].SetHadRead();
                            _receiveAll.Remove(MEmailShow[keys[i]].Info.email_id);
                        }
                    }
                    if (_receiveAll.Count > 0)
                    {
                        Log.ETag("mail", "未处理的邮件列表1:{0}", string.Join(",", _receiveAll.ToArray()));
                    }
                    _receiveAll.Clear();
                    // Second pass over the title list: named titles get get_reward 1, so
                    // GetMailIds no longer includes them.
                    _receiveAll.AddRange(_resp.guid);
                    for (int i = 0, len = MEnterEmailList.Count; i < len; i++)
                    {
                        if (_resp.guid.Contains(MEnterEmailList[i].email_id))
                        {
                            MEnterEmailList[i].get_reward = 1;
                            _receiveAll.Remove(MEnterEmailList[i].email_id);
                        }
                    }
                    if (_receiveAll.Count > 0)
                    {
                        Log.ETag("mail", "未处理的邮件列表2:{0}", string.Join(",", _receiveAll.ToArray()));
                    }
                }
                var _materialList = _resp.reward.ParseMaterialitemList();
                // The reward popup and the success event are raised only when at least one
                // material was parsed from the reply.
                if (_materialList.Count > 0)
                {
                    UIUsefulTool.Open_Common_ReWard(_materialList);
                    EventMgr.Instance.DispatchEvent(new CoreEvent<List<string>>(ECoreEventType.EID_Email_Get_Reward_Success, _resp.guid));
                }
                else
                {
                    Log.ETag("mail", "没有领取到奖励");
                }
                Log.I("mail", "GetMailIds.Count={0}", GetMailIds.Count);
                // Re-enables claim-all, which ClickGetAll disabled while waiting, unless nothing
                // is left to claim or edit mode is on.
                _btnGetAll.isEnabled = GetMailIds.Count > 0 && !m_Edited;
                ShowBtnGetAll(GetMailIds.Count > 0 && !m_Edited);
                _btnGrid.Reposition();
            }
            else
            {
                Log.ETag("mail", "错误的返回类型");
            }
        }
    }

    void ShowBtnGetAll(bool show)
    {
        //等级不够权限不足,不显示
        if (show && DataMgr.Instance.UserData.Level >= 6)
        {
            _btnGetAll.gameObject.SetActive(true);
        }
        else
        {
            _btnGetAll.gameObject.SetActive(false);
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // A page dropped without Dispose (the game's restart) stops hearing the server and
        // forgets its mails and the open one.
        UnRegisterNetEventListener();
        MEnterEmailList.Clear();
        MEmailShow.Clear();
        curKey = string.Empty;
    }

    public override void Dispose()
    {
        // Besides clearing the shared list and rows, this resets isCollect_Model to 0, which turns
        // off the collect-list behaviour in detail pages and in DeCollect_email_byid.
        MEnterEmailList.Clear();
        MEmailShow.Clear();
        UIMsgEmailNew.isCollect_Model = 0;
        base.Dispose();
    }
    #endregion

    #region 方法
    #region 初始化
    //初始化界面字段
    private void InitFields()
    {
        SetButtonClickEvent(getElement<UIButton>("Title/btn_Back"), OnClosePanel);
        m_EditorEmail_button = getChild("Title/btn_EditorEmail").GetComponent<UIButton>();
        SetButtonClickEvent(m_EditorEmail_button, ChangeEditMode);//可编辑
        // The title key is built from the type; for example, type 10 reads "mail_type_10".
        getChild("Title/lbl_Title").GetComponent<UILabel>().text = I18N.T(string.Format("mail_type_{0}", _mEmailType));


        m_GridAll = getElement<UIGrid>("EmailPanel/Grid_All");
        m_EmailItem = getChild("EmailItem");
        // The row template stays hidden; only its clones are shown.
        m_EmailItem.gameObject.SetActive(false);

        //底部菜单栏
        m_Bottom = getChild("Bottom").gameObject;
        m_Edit_btn = m_Bottom.transform.FindChild("Edit_btn").gameObject;

        btn_Delete = m_Edit_btn.transform.FindChild("btn_Delete").GetComponent<UIButton>();
        _mLblDelete = btn_Delete.transform.FindChild("Lable").GetComponent<UILabel>();
        btn_Readed = m_Edit_btn.transform.FindChild("btn_Readed").GetComponent<UIButton>();
        _mLblReaded = btn_Readed.transform.FindChild("Lable").GetComponent<UILabel>();

        _btnGrid = getElement<UIGrid>(m_Bottom.transform, "Grid");
        _btnGetMore = getElement<UIButton>(_btnGrid.transform, "btn_MoreEmail");
        _btnGetMore.gameObject.SetActive(false);
        _btnGetAll = getElement<UIButton>(_btnGrid.transform, "btn_GetAll");
        ShowBtnGetAll(false);
        getElement<UILabel>(_btnGetMore.transform, "Lable").text = I18N.T("mail_more");
        getElement<UILabel>(_btnGetAll.transform, "Lable").text = I18N.T("mail_yijian");

        m_Edit_btn.SetActive(false);
        UIButton btnA = getElement<UIButton>(m_Edit_btn.transform, "btn_ChoiceAll");
        SetButtonClickEvent(btnA, ToggleAllMailChoice);
        SetButtonClickEvent(btn_Delete, OnDelete_mail);
        SetButtonClickEvent(btn_Readed, Set_mail_Readed);
        SetButtonClickEvent(_btnGetMore, Get_More_Email);
        SetButtonClickEvent(_btnGetAll, ClickGetAll);

        // Type 100 sets collect model 2 and type 10 sets model 1. Any other type leaves the
        // previous value in place.
        if (_mEmailType == 100)
        {
            UIMsgEmailNew.isCollect_Model = 2;
        }
        else if (_mEmailType == 10)
        {
            UIMsgEmailNew.isCollect_Model = 1;
        }
        _btnGrid.Reposition();
        Init();
    }

    private void Init()
    {
        if (!_inited)
        {
            return;
        }
        Log.I("mail", "init,init_email_num:{0},总量为:{1}", init_email_num, MEnterEmailList.Count);
        // The edit button is hidden for type 100 and whenever the list is empty.
        m_EditorEmail_button.gameObject.SetActive(_mEmailType != 100 && MEnterEmailList.Count > 0);

        if (MEnterEmailList.Count == 0)
        {
            // With no titles, the count 0 is passed to whetherOpenSpacePage and no rows are built.
            DataMgr.Instance.whetherOpenSpacePage(MEnterEmailList.Count, "mail_info", true, -95);
            return;
        }
        int _initCount = init_email_num;
        Log.DTag("mail", "邮件的总数量为{0},当前显示到了第{1}封邮件", DataMgr.Instance.EmailDataMgr.m_Enter_total_email, _initCount);

        // Closes the empty page once at least one title exists.
        UIMgr.Instance.Close(EUIPage.UI_Empty);

        Log.DTag("mail", "继续添加克隆邮件,从[{0},{1})封", _initCount, MEnterEmailList.Count);
        // Only titles not yet shown are cloned. For example, with init_email_num 20 and 30 titles,
        // rows 20 to 29 are built and the counter ends at 30.
        for (int i = _initCount; i < MEnterEmailList.Count; i++)
        {
            InitEmailItem(MEnterEmailList[i]);
            init_email_num++;
        }
        HasMore = init_email_num < DataMgr.Instance.EmailDataMgr.m_Enter_total_email;
        Log.DTag("mail", "判断是否显示更多按钮,当前初始化数量:{0},总数量:{1}", init_email_num, DataMgr.Instance.EmailDataMgr.m_Enter_total_email);
        // The more button is hidden when nothing remains or the server total is 0.
        if (!HasMore || DataMgr.Instance.EmailDataMgr.m_Enter_total_email == 0)
        {
            _btnGetMore.gameObject.SetActive(false);
        }
        else
        {
            _btnGetMore.gameObject.SetActive(true);
        }
        int _num = GetMailIds.Count;
        Log.DTag("mail", "判断是否显示一键领取按钮,带有未领取邮件的数量为:{0},编辑状态:{1}", _num, m_Edited);
        ShowBtnGetAll(_num > 0 && !m_Edited);
        _btnGrid.Reposition();
        if (m_GridAll)
        {
            m_GridAll.Reposition();
        }
    }

    private void InitEmailItem(Email_Title_Info emailinfoList)
    {
        Transform item = m_EmailItem.InstantiateObj();
        // If cloning fails, no row is built and the id is not added to MEmailShow, but the caller
        // still counts the title in init_email_num.
        if (item == null)
        {
            Log.ETag("assets", "邮件项克隆失败");
            return;
        }
        item.SetGridChild(m_GridAll.transform, true);
        UiEmailReadReterItem emailitem = new UiEmailReadReterItem(item, emailinfoList);
        emailitem.SetInfo();
        MEmailShow.Add(emailinfoList.email_id, emailitem);
    }
    #endregion

    #region 按钮事件
    //切换可编辑模式
    private void ChangeEditMode()
    {
        Log.I("mail", "切换邮件的可编辑模式");
        // Leaving edit mode restores the more button only if HasMore is true, and each row is
        // toggled back and set out of edit. Entering edit mode hides the more button, and each row
        // is toggled and unchecked so editing starts with nothing selected.
        if (m_Edited == true)
        {
            m_EditorEmail_button.normalSprite = "Spr_YouJian_BianJi";//编辑
            if (HasMore)
            {
                _btnGetMore.gameObject.SetActive(true);
                _btnGrid.Reposition();
            }
            var enu = MEmailShow.Keys.GetEnumerator();
            while (enu.MoveNext())
            {
                string item = enu.Current;
                MEmailShow[item].ToggleEdit();
                MEmailShow[item].SetUnEdit();
            }
        }
        else
        {
            m_EditorEmail_button.normalSprite = "Spr_YouJian_Bianjiwancheng";//编辑完成
            _btnGetMore.gameObject.SetActive(false);
            _btnGrid.Reposition();
            var enu = MEmailShow.Keys.GetEnumerator();
            while (enu.MoveNext())
            {
                string item = enu.Current;
                MEmailShow[item].ToggleEdit();
                MEmailShow[item].SetEditUnCheck();
            }
        }
        // The flag flips only after the rows are updated. The bottom edit bar follows it, and the
        // counts are refreshed through RaiseMailPropertyChanged.
        m_Edited = !m_Edited;
        m_Edit_btn.SetActive(m_Edited);
        Log.I("mail", "邮件的编辑模式更改,当前的模式为:{0}", !m_Edited ? "只读模式" : "可编辑");
        EventSysteam.RaiseMailPropertyChanged();
    }

    //删除选中的邮件
    private void OnDelete_mail()
    {
        Log.I("mail", "发送删除选中的邮件请求");
        List<string> _id = new List<string>();
        var _isAll = true;
        var _keys = MEmailShow.Keys;
        // Only checked rows with a nonzero get_reward are sent. If none qualify, including when
        // nothing is checked, _isAll stays true and notice mail_26 is shown instead of a request.
        for (int i = 0, len = _keys.Count; i < len; i++)
        {
            var _item = MEmailShow[_keys[i]];
            if (!_item.Checked)
                continue;
            if (_item.Info.get_reward != 0)
            {
                _isAll = false;
                _id.Add(_item.Info.email_id);
            }
        }

        if (_isAll)
        {
            Log.I("mail", "选中的邮件中全部包含附件，不能够删除");
            UIMgr.Instance.AddMainUINotify(I18N.T("mail_26"), false);
        }
        else
        {
            if (_id.Count > 0)
            {
                Log.I("mail", "请求删除邮件,邮件列表:{0}", string.Join(",", _id.ToArray()));
                // Rows are removed only when the reply reaches OpDelMail.
                Op_mail_EX_request(_id, MailOp.del_mail);
            }
            else
            {
                Log.ETag("mail", "没有满足条件的邮件供删除");
            }
        }
    }

    //将选中的邮件设置为已读
    private void Set_mail_Readed()
    {
        Log.I("mail", "将选中的邮件设置为已读模式");
        List<string> _id = new List<string>();
        var _keys = MEmailShow.Keys;
        for (int i = 0, length = _keys.Count; i < length; i++)
        {
            var _item = MEmailShow[_keys[i]];
            // Only rows that are checked and still unread are sent.
            if (_item.Checked && !_item.Info.isReaded)
            {
                _id.Add(_item.Info.email_id);
            }
        }
        if (_id.Count > 0)
        {
            Op_mail_EX_request(_id, MailOp.read_mail);
        }
        else
        {
            Log.ETag("mail", "没有符合条件的邮件选中");
        }
    }

    //全选
    bool m_Choiced_All = false; //是否选中全部
    private void ToggleAllMailChoice()/*change choice status of all item*/
    {
        Log.I("mail", "切换邮件的选中状态");
        List<string> keys = MEmailShow.Keys;
        // Alternates on each press: the first press checks every row and the next unchecks them
        // all.
        if (m_Choiced_All == true)
        {
            for (int i = 0, len = keys.Count; i < len; i++)
            {
                MEmailShow[keys[i]].SetEditUnCheck();
            }
        }
        else
        {
            for (int i = 0, len = keys.Count; i < len; i++)
            {
                MEmailShow[keys[i]].SetEditCheck();
            }
        }
        m_Choiced_All = !m_Choiced_All;
        EventSysteam.RaiseMailPropertyChanged();
    }
    #endregion

    #region 操作邮件
    private void OpReadMail(List<string> mails)
    {
        if (mails.Count == 0)
        {
            Log.ETag("mail", "阅读成功的邮件列表为空");
            return;
        }
        for (int i = 0, len = mails.Count; i < len; i++)
        {
            var key = mails[i];
            if (MEmailShow.ContainsKey(key))
            {
                UiEmailReadReterItem item = MEmailShow[key];
                // A read reply marks a row as read only if it is still checked and unread; any
                // other state is logged.
                if (item.Checked && !item.Info.isReaded)
                {
                    item.SetHadRead();
                }
                else
                {
                    Log.ETag("mail", "当前邮件状态异常,邮件id:{0},邮件选中:{1},读取状态:{2}", key, item.Checked, item.Info.isReaded);
                }
            }
            else
            {
                Log.ETag("mail", "邮件列表中不存在这封邮件,MailID:{0}", key);
            }
        }
    }

    private void OpDelMail(List<string> mails)
    {
        if (mails.Count == 0)
        {
            Log.ETag("mail", "删除成功的邮件列表为空");
            return;
        }
        bool hasDel = false;
        var _mailList2 = new List<string>();
        for (int i = 0, len = mails.Count; i < len; i++)
        {
            string key = mails[i];
            if (MEmailShow.ContainsKey(key))
            {
                UiEmailReadReterItem item = MEmailShow[key];
                // Deleting an unread mail lowers the global unread count and the count for its
                // type. A save_type mail uses the last slot, Email_Type_Count - 1, and any other
                // type uses m_type - 1; for example, m_type 2 uses slot 1. An index out of range
                // is logged.
                if (!item.Info.isReaded)
                {
                    EmailDataMgr.Unread_Email_num--;
                    int _type = 0;
                    if (item.Info.m_type == EmailType.save_type) _type = EmailDataMgr.Email_Type_Count - 1;
                    else _type = (int)item.Info.m_type - 1;
                    if (_type >= 0 && DataMgr.Instance.EmailDataMgr.email_unread_num_list.Count > _type)
                    {
                        DataMgr.Instance.EmailDataMgr.email_unread_num_list[_type]--;
                    }
                    else
                    {
                        Log.ETag("mail", "不包含这种类型的邮件,类型:{0}", (MailType)(_type + 1));
                    }
                }
                // Rows are disposed here, but removed from MEmailShow in a second loop after this
                // one.
                item.Dispose();
                _mailList2.Add(key);
                hasDel = true;
            }
            else
            {
                Log.ETag("mail", "邮件列表中不存在这封邮件,MailID:{0}", key);
            }
        }
        if (_mailList2.Count > 0)
        {
            foreach (var id in _mailList2)
            {
                MEmailShow.Remove(id);
                // The title, the server total and init_email_num drop together, so HasMore and the
                // next paging offset stay consistent. For example, total 25 with 20 built becomes
                // 23 and 18 after deleting two.
                var index = MEnterEmailList.FindIndex((item) => item.email_id == id);
                if (index > -1)
                {
                    MEnterEmailList.RemoveAt(index);
                    DataMgr.Instance.EmailDataMgr.m_Enter_total_email--;
                    init_email_num--;
                }
                else
                {
                    Log.ETag("mail", "没有这封邮件,邮件id:{0}", id);
                }
            }
            if (m_GridAll)
                m_GridAll.Reposition();
            // A successful delete leaves edit mode.
            if (m_Edited)
                ChangeEditMode();
            //少于10封自动获取剩下的邮件
            if (MEmailShow.Count < 10)
            {
                Get_More_Email();
            }
            else
            {
                Log.I("mail", "剩下的邮件数目不少于10，不请求更多");
            }
        }
        else
        {
            Log.ETag("mail", "没有符合条件的要删除的邮件");
        }
        if (hasDel)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("mail_del_tips"), false);
        }
    }

    private void OpMailByStateCallback(MailOp op, List<string> mails)
    {
        if (op == MailOp.read_mail)
        {
            Log.I("mail", "接收到阅读邮件的事件推送");
            OpReadMail(mails);
        }
        else if (op == MailOp.del_mail)
        {
            Log.I("mail", "接收到删除邮件的事件推送");
            OpDelMail(mails);
        }
        else if (op == MailOp.del_save)
        {
            Log.I("mail", "接收到删除收藏邮件的事件推送");
        }
        else if (op == MailOp.save_mail)
        {
            Log.I("mail", "接收到收藏邮件的事件推送");
        }
        else if (op == MailOp.unsave_mail)
        {
            Log.I("mail", "接收到取消收藏邮件的事件推送");
        }
        else
        {
            Log.ETag("mail", "未知的邮件操作类型,列表:{0}", string.Join(",", mails.ToArray()));
        }
        // Every op reply refreshes the main mail button count and the bottom bar counts.
        EventMgr.Instance.DispatchEvent(new CoreEvent<EButton>(ECoreEventType.EID_Set_Main_Btn_Num_State, EButton.BtnMail));
        EventSysteam.RaiseMailPropertyChanged();
    }
    #endregion

    #region 获取更多邮件
    private static void Get_More_Email()
    {
        Log.I("mail", "请求更多邮件,当前初始化数量:{0},邮件总数量:{1},剩下数量:{2}",
            init_email_num, DataMgr.Instance.EmailDataMgr.m_Enter_total_email, MEmailShow.Keys.Count);
        var keys = MEmailShow.Keys;
        for (int i = 0, len = keys.Count; i < len; i++)
        {
            Log.I("mail", "index:{0},id:{1}", i, MEmailShow[keys[i]].Info.email_id);
        }
        if (HasMore)
        {
            // The offset is the number of rows shown; for example, with 18 rows the next page
            // starts at 18.
            NetMgr.Instance.UINetEmailMsgNew.Get_mail_Title_requestEx(_mEmailType, MEmailShow.Count);
        }
        else if (MEnterEmailList.Count == 0)
        {
            // With nothing more on the server and no titles, the empty state is shown.
            DataMgr.Instance.whetherOpenSpacePage(MEnterEmailList.Count, "mail_info", true, -95);
            return;
        }
    }
    #endregion

    #region 一键领取
    private void ClickGetAll()
    {
        // Stays disabled until the claim reply in OnRecvMsg re-evaluates it. The request lists
        // every title whose get_reward is still 0.
        _btnGetAll.isEnabled = false;

        c2s_get_many_mail_reward_request _req = new c2s_get_many_mail_reward_request();
        _req.guid.AddRange(GetMailIds);
        var msg = Serialize.GetProtocolBuffer(_req);
        Log.I("mail", "一键领取附件,IdList:{0}", string.Join(",", _req.guid.ToArray()));
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_many_mail_reward_request, msg, null);
    }
    #endregion

    #region 发送指定id宇的请求
    private void Delete_email_byid(CoreEvent<List<string>> go)
    {
        Log.I("mail", "请求删除邮件,IdList:{0}", string.Join(",", go.Data.ToArray()));
        // Ids from the event are sent to the server as a delete; rows change when the reply
        // arrives.
        Op_mail_EX_request(go.Data, MailOp.del_mail);
    }

    //设置领取附件
    private void Get_email_Gift_byid(CoreEvent<List<string>> go)
    {
        Log.I("mail", "获取邮件的附件,IdList:{0}", string.Join(",", go.Data.ToArray()));
        for (int i = 0, len = go.Data.Count; i < len; i++)
        {
            if (MEmailShow.ContainsKey(go.Data[i]))
            {
                // Marks the named rows as claimed locally; no request is sent.
                MEmailShow[go.Data[i]].SetHasGetGift();
            }
            else
            {
                Log.ETag("mail", "MEmailShow中找不到相应的邮件,邮件id:{0}", go.Data[i]);
            }
        }
    }

    //收藏邮件
    private void Collect_email_byid(CoreEvent<List<string>> go)
    {
        Log.I("mail", "收藏邮件列表,IdList:{0}", string.Join(",", go.Data.ToArray()));
        for (int i = 0, len = go.Data.Count; i < len; i++)
        {
            if (MEmailShow.ContainsKey(go.Data[i]))
            {
                // Only the title's flag changes; the row stays in the list.
                MEmailShow[go.Data[i]].Info.isCollceted = true;
            }
            else
            {
                Log.ETag("mail", "MEmailShow中找不到相应的邮件,邮件id:{0}", go.Data[i]);
            }
        }
    }

    //取消收藏邮件
    private void DeCollect_email_byid(CoreEvent<List<string>> go)
    {
        Log.I("mail", "取消收藏邮件列表,IdList:{0}", string.Join(",", go.Data.ToArray()));
        var _hasChange = false;
        for (int i = 0; i < go.Data.Count; i++)
        {
            var _key = go.Data[i];
            if (!MEmailShow.ContainsKey(_key))
            {
                Log.ETag("mail", "MEmailShow不包含这封邮件,邮件id:{0}", _key);
                // A single id that is not on the page ends the handler at once, so later ids, the
                // repositioning and the refill are all skipped.
                return;
            }
            // Rows are removed only in collect model 2, the collection list; in other lists an
            // uncollected mail keeps its row.
            if (UIMsgEmailNew.isCollect_Model == 2)
            {
                Log.I("mail", "当前为收藏模式");
                _hasChange = true;
                MEmailShow[_key].Dispose();
                MEmailShow.Remove(_key);
            }
            else
            {
                Log.I("mail", "当前的收藏模式为:{0}", UIMsgEmailNew.isCollect_Model);
            }
        }
        if (_hasChange)
        {
            if (m_GridAll)
                m_GridAll.Reposition();
            if (MEmailShow.Count < 10)
            {
                Get_More_Email();
            }
            else
            {
                Log.DTag("mail", "当前数量不少于10个不获取更多");
            }
        }
        else
        {
            Log.ETag("mail", "DeCollect_email_byid没有任何操作");
        }
    }
    #endregion

    //关闭当前ui 重新调回之前 UI
    private void OnClosePanel()
    {
        Log.DTag("mail", "OnClosePanel");
        // Shows the total page again and sends EID_UpdateEmailItem with this type before closing
        // this page and the space page.
        UIMgr.Instance.Show(EUIPage.UI_Email_Total, null);
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_UpdateEmailItem, _mEmailType));
        Close();
        DataMgr.Instance.CloseSpacePage();
    }
    #endregion

    #region 数据交互
    /// <summary>
    /// Id of the mail whose detail reply was last accepted; it is empty when no detail is open. The
    /// arrows and the paging step in OnServerResp read it.
    /// </summary>
    public static string curKey = string.Empty;//用来获取邮件详情接口

    public static bool IsLastMail
    {
        get
        {
            // Never counts as last while the server has more, so the forward arrow stays available
            // and can trigger paging.
            if (HasMore) return false;
            var index = MEmailShow.Keys.IndexOf(curKey);
            return index != -1 && index == MEmailShow.Count - 1;
        }
    }
    public static bool IsFirstMail
    {
        get
        {
            // If curKey is not among the rows, IndexOf returns -1, so this is false.
            var index = MEmailShow.Keys.IndexOf(curKey);
            return index == 0;
        }
    }

    //返回上一封或者下一封邮件
    public static void Get_mail_Data_Ex_request(string id, int order = 0) //获取邮件详情
    {
        // With order 0 the given id is requested as it is. With a nonzero order and a current
        // mail, the neighbour of curKey is requested instead.
        if (order != 0 && !string.IsNullOrEmpty(curKey))
        {
            Log.I("mail", "获取下一封邮件,curKey:{0},Count:{1}", curKey, MEmailShow.Count);
            id = curKey;
            var index = MEmailShow.Keys.IndexOf(id);
            if (order == 1)
            {
                if (index == MEmailShow.Count - 1)
                {
                    Log.DTag("mail", "当前已经是最后一封邮件了");
                    // At the last row with more on the server, the next page is requested and the
                    // current id is sent again. OnServerResp then calls this method again with
                    // order 1 to step forward.
                    if (HasMore)
                    {
                        Get_More_Email();
                    }
                    else
                    {
                        Log.ETag("mail", "没有更多邮件了");
                        return;
                    }
                }
                else
                {
                    id = MEmailShow.Keys[index + 1];
                }
            }
            else
            {
                // Stepping back from the first row, or from an id not in the list, sends nothing.
                if (index <= 0)
                {
                    Log.DTag("mail", "当前已经是第一封邮件");
                    return;
                }
                else
                {
                    id = MEmailShow.Keys[index - 1];
                }
            }
        }
        Log.I("mail", "请求邮件的详细信息,邮件id:{0}", id);
        // The request block opened here is closed in Get_mail_Data_Ex_Response.
        UIMgr.Instance.OpenReqBlock();

        var _req = new c2s_get_mail_data_ex_request() { guid = id };
        var msg = Serialize.GetProtocolBuffer(_req);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_mail_data_ex_request, msg,
                Get_mail_Data_Ex_Response);
    }

    //获取邮件详情回调
    private static void Get_mail_Data_Ex_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        var resp = Serialize.Gamelogic_Deserialize<s2c_get_mail_data_ex_response>(msg);
        if (resp.error_id == 0)
        {
            Log.I("mail", "收到邮件详细信息的回调，邮件id:{0}", resp.guid);
            // A reply for a mail that is not on the page clears curKey and builds nothing.
            if (!MEmailShow.ContainsKey(resp.guid))
            {
                curKey = string.Empty;
                Log.ETag("netdebug", "s2c_get_mail_data_ex_response:{0}", s2c_get_mail_data_ex_responseExtend.ToJson(resp));
                Log.ETag(typeof(UIEmail_ReadEnter).Name, "不包含该邮件,邮件id:{0}", resp.guid);
                return;
            }
            curKey = resp.guid;
            var emailTitle = MEmailShow[resp.guid].Info;
            // Opening a detail marks the row as read locally, without a separate read request.
            if (!emailTitle.isReaded)
            {
                MEmailShow[resp.guid].SetHadRead();
            }
            else
            {
                Log.I("mail", "邮件已经是阅读状态，邮件id:{0}", resp.guid);
            }
            Log.I("mail", "当前的邮件类型:{0}", emailTitle.m_type);
            // The mail type picks which builder on the title receives the content; a type not
            // listed here builds nothing.
            switch (emailTitle.m_type)
            {
                case EmailType.system_email:
                    emailTitle.InitSystemMail(resp.content, resp.reward);
                    break;
                case EmailType.private_email:
                case EmailType.league_email:
                case EmailType.self_Send_Email:
                    emailTitle.InitPrivateMail(resp.content);
                    break;
                case EmailType.battle_email:
                    emailTitle.InitBattleMail(resp.content);
                    break;
                case EmailType.league_notice:
                    emailTitle.InitLeagueNotify(resp.content);
                    break;
                case EmailType.monster_report:
                    emailTitle.InitMonsterMail(resp.content);
                    break;
                case EmailType.gather_email:
                    emailTitle.InitGatherMmail(resp.content);
                    break;
                case EmailType.campaign_email:
                    emailTitle.InitCampaignMail(resp.content, resp.reward);
                    break;
                case EmailType.trans_notify:
                    emailTitle.InitTransNotify(resp.content);
                    break;
            }
        }
        else
        {
            Log.ETag("netdebug", "错误码:{1},收到邮件详细信息返回:{0}", s2c_get_mail_data_ex_responseExtend.ToJson(resp), resp.error_id);
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_id);
        }
    }

    //发送操作邮件请求
    public static void Op_mail_EX_request(List<string> id, MailOp op)
    {
        UIMgr.Instance.OpenReqBlock();
        var _req = new c2s_op_mail_request();
        _req.mail.AddRange(id);
        // The op enum is sent as a uint.
        _req.op = (uint)op;
        var msg = Serialize.GetProtocolBuffer(_req);
        Log.I("mail", "请求将邮件标记为已读,邮件idList:{0}", string.Join(",", id.ToArray()));
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_op_mail_request, msg, Op_mail_Ex_Response);
    }

    //操作邮件缓存
    private static void Op_mail_Ex_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        var rm = Serialize.Gamelogic_Deserialize<s2c_op_mail_response>(msg);
        if (rm.error_id == 0)
        {
            Log.I("mail", "s2c_op_mail_response:{0}", s2c_op_mail_responseExtend.ToJson(rm));
            // On success, the op and ids returned by the server are forwarded; an error is only
            // logged, and no row changes.
            UIMsgEmailNew.Op_email_event((MailOp)rm.op, rm.mail);
        }
        else
        {
            Log.ETag("mail", "错误码:{0}", rm.error_id);
            Log.ETag("mail", "s2c_op_mail_response:{0}", s2c_op_mail_responseExtend.ToJson(rm));
        }
    }
    #endregion
}
