using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 系统类型
/// </summary>
public class UIEmail_System : Email_Base
{
    private readonly string UIAssetName = "Email_SystemUI";

    private UIButton m_Btn_Back;
    private UIButton m_Btn_Linkaddress;
    private UIButton m_Btn_Collect;

    private UILabel m_lbl_title;
    private UILabel m_lbl_time;
    private UILabel m_Npc_Name;

    private UILabel m_lbl_content;

    private UIButton _btnRecv;

    private UIWidget m_Wid_Res;
    private Transform m_Grid_Res;
    private Transform m_item_Res;

    private GameObject attriItem;
    private UIGrid m_relic_Grid;

    private Email_System_LNotify_info m_cur_email_info;
    private UIGrid _btnGrid;

    public UIEmail_System()
    {
    }

    /// <summary>
    /// Assets load asynchronously; the page content is built from onLoadRes once "Email_SystemUI"
    /// is ready.
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void addEventListener()
    {
        base.addEventListener();
        EventMgr.Instance.AddEventListener<List<string>>(EGameEvent.EGET_MAIL_GET_REWARD_SUCCESS,
            Get_Reward_Success);
    }

    protected override void fillContent()
    {
        base.fillContent();
        // The mail must be read before InitFields, because InitFields ends in Init, which
        // dereferences m_cur_email_info.
        m_cur_email_info = GetArgData<Email_System_LNotify_info>();
        InitFields();
    }

    protected override void removeEventListener()
    {
        base.removeEventListener();
        EventMgr.Instance.RemoveEventListener<List<string>>(EGameEvent.EGET_MAIL_GET_REWARD_SUCCESS,
            Get_Reward_Success);
    }

    protected override void afterFillContent()
    {
        // The mail list page is hidden while a mail is open, and Dispose shows it again.
        UIMgr.Instance.Hide(EUIPage.UI_Email_ReadEnter);
    }

    public override void Dispose()
    {
        m_cur_email_info = null;
        UIMgr.Instance.Show(EUIPage.UI_Email_ReadEnter);
        base.Dispose();
    }

    #region Panel init

    private void InitFields()
    {
        m_Npc_Name = getElement<UILabel>("type_private/lbl_name");
        m_Btn_Back = getChild("Top_title/Btn_Back").GetComponent<UIButton>();
        _btnGrid = getElement<UIGrid>("Bottom_bg/Grid");
        BtnDel = getChild("Bottom_bg/Grid/Btn_delete").GetComponent<UIButton>();
        // Delete and receive are forced visible on every open, since the relic, ranking and reward
        // branches hide them for some mails.
        BtnDel.gameObject.SetActive(true);
        getElement<UILabel>(BtnDel.transform, "lal_bg").text = I18N.T("ui_report_13");
        m_Btn_Collect = getChild("top_bg/Btn_collect").GetComponent<UIButton>();
        m_spr_Collect = m_Btn_Collect.transform.FindChild("spr_bg").GetComponent<UISprite>();
        m_lbl_title = getChild("top_bg/lbl_title").GetComponent<UILabel>();
        m_lbl_time = getChild("top_bg/lbl_time").GetComponent<UILabel>();

        Transform tfGrid = getChild("DragPanel/Panel/Grid");
        m_lbl_content = getElement<UILabel>(tfGrid, "lbl_link");

        _btnRecv = getElement<UIButton>("Bottom_bg/Grid/Btn_Receive");
        _btnRecv.gameObject.SetActive(true);
        getElement<UILabel>(_btnRecv.transform, "lbl_name").text = I18N.T("tile_info_6");
        m_Wid_Res = getElement<UIWidget>(tfGrid, "Res");
        m_Grid_Res = tfGrid.FindChild("Res/Grid");
        m_item_Res = getChild("item");


        SetButtonClickEvent(m_Btn_Back, OnClosePanel);
        SetButtonClickEvent(m_Btn_Collect, Collect_email_Btn);
        SetButtonClickEvent(BtnDel, Delete_email);
        SetButtonClickEvent(_btnRecv, Get_Gift);

        // The grid is laid out here and again by each branch that hides a button, so the remaining
        // buttons close the gap.
        _btnGrid.Reposition();

        Init();

        // Paging arrows are hidden at either end of the mail list.
        BtnLeft.gameObject.SetActive(!UIEmail_ReadEnter.IsFirstMail);
        BtnRight.gameObject.SetActive(!UIEmail_ReadEnter.IsLastMail);
    }

    protected override void UpdateMail(EmailDetailInfo info)
    {
        // Paging only accepts system mails; any other type is logged and the previous mail stays
        // on screen.
        if (info is Email_System_LNotify_info)
        {
            m_cur_email_info = info as Email_System_LNotify_info;
            Init();
            // Scrolls the new mail's content back to the top.
            getElement<UIScrollView>("DragPanel/Panel").ResetPosition();
        }
        else
        {
            Log.ETag("mail", "错误的类型:{0}", info.GetType().Name);
        }
    }

    private void Init()
    {
        // A favourited mail cannot be deleted until it is unfavourited.
        BtnDel.isEnabled = !m_cur_email_info.isCollceted;
        UpdatePage();
        string title = m_cur_email_info.email_title;
        int type = (int) m_cur_email_info.m_type;
        int subType = m_cur_email_info.Email_Sub_Type;
        LogUtil.Debug("title {0} type {1} subType {2}", title, type, subType);
        Init_Title_From(m_lbl_title, title, m_Npc_Name, string.Empty, type, subType);
        // This runs after Init_Title_From, so for campaign mails of sub-type 6 the content
        // overrides the title set there.
        if (m_cur_email_info.m_type == EmailType.campaign_email && m_cur_email_info.Email_Sub_Type == 6)
        {
            m_lbl_title.text = m_cur_email_info.email_content;
        }
    }

    private void UpdatePage()
    {
        if (m_cur_email_info != null)
        {
            // The timestamp is read as server time and shown in the device's local zone.
            m_lbl_time.text =
                DateTimeUtil.GetServerTime(m_cur_email_info.time_stamp.ToString())
                    .ToLocalTime()
                    .ToString("MM/dd/yyyy HH:mm:ss");
            if (m_cur_email_info.isCollceted)
            {
                m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing02";
            }
            else
            {
                m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing01";
            }
            // The relic panel shows only for a relic mail, which Init_Relic shows again.
            getChild("DragPanel/Panel/Grid/Holy_intelligence").gameObject.SetActive(false);
            // Only system mails branch on sub-type. A sub-type not listed below fills no content
            // or attachments.
            if (m_cur_email_info.m_type == EmailType.system_email)
            {
                getChild("Top_title/lbl_title").GetComponent<UILabel>().text = I18N.T("mail_1");

                switch ((SystemMailNoticeType)m_cur_email_info.Email_Sub_Type)
                {
                    case SystemMailNoticeType.SystemNotice:
                    case SystemMailNoticeType.PrivateNotice:
                    case SystemMailNoticeType.RefusedByAlliance:
                    case SystemMailNoticeType.FirstTip:
                    case SystemMailNoticeType.order_reward:
                    case SystemMailNoticeType.Tarot_Reward:
                    case SystemMailNoticeType.Get_Relic_Notify:
                    case SystemMailNoticeType.Get_Release_Hero_Notify:
                    case SystemMailNoticeType.Hero_Be_Rescued_Notify:
                    case SystemMailNoticeType.MagicHYJLEffectNtf:
                    case SystemMailNoticeType.MagicBSJLEffectNtf:
                        Init_type_1();
                        InitResour();
                        break;
                    case SystemMailNoticeType.Relic_Email:
                        Init_Relic();
                        break;
                    case SystemMailNoticeType.Donate_Rank_Notify:
                        Init_type_3();
                        break;
                }
            }
            else if (m_cur_email_info.m_type == EmailType.league_notice)
            {
                getChild("Top_title/lbl_title").GetComponent<UILabel>().text = I18N.T("mail_type_5");
                Init_type_1();
                InitResour();
            }
            else if (m_cur_email_info.m_type == EmailType.campaign_email)
            {
                getChild("Top_title/lbl_title").GetComponent<UILabel>().text = I18N.T("mail_type_8");
                Init_type_1();
                InitResour();
            }
        }
    }

    private void Init_type_1()
    {
        // NGUI colour markup: [RRGGBB] starts the colour and [-] ends it.
        m_lbl_content.text = string.Format("[{0}]{1}[-]", "381600", m_cur_email_info._dis_content);
        m_lbl_content.gameObject.SetActive(true);
    }

    /// <summary>
    /// Donation ranking: one line per entry, with keys counting up from "mail_75". For example, the
    /// third entry uses "mail_77" with {0} as the count and {1} as the name.
    /// </summary>
    private void Init_type_3()
    {
        string bottom_str = I18N.T("mail_74") + "\r\n";
        for (int i = 0; i < m_cur_email_info.Donate_Rank_info.Count; i++)
        {
            // The header already ends in a line break and each line adds another, so a blank line
            // separates the header from the first entry.
            bottom_str = string.Format("{0}\r\n{1}", bottom_str,
                string.Format(I18N.T("mail_" + (75 + i)), m_cur_email_info.Donate_Rank_info[i]._Count,
                    m_cur_email_info.Donate_Rank_info[i]._Name));
        }
        m_lbl_content.text = string.Format("[{0}]{1}[-]", "381600", bottom_str);
        m_lbl_content.gameObject.SetActive(true);

        _btnRecv.gameObject.SetActive(false);
        m_Wid_Res.gameObject.SetActive(false);
        _btnGrid.Reposition();
    }

    /// <summary>
    /// A relic mail shows only the relic panel, with no text, no attachments and no receive button.
    /// </summary>
    private void Init_Relic()
    {
        _btnRecv.gameObject.SetActive(false);
        _btnGrid.Reposition();
        m_lbl_content.gameObject.SetActive(false);
        m_Wid_Res.gameObject.SetActive(false);
        Transform res = getChild("DragPanel/Panel/Grid/Holy_intelligence");
        getElement<UILabel>(res, "Mid_info/Lbl_successful1").text = I18N.T("relic_11");
        UILabel valueLb = getElement<UILabel>(res, "Mid_info/Lbl_successful");
        string relicName = string.Format("【{0}】",
            I18N.T(ConfigMgr.Instance.getValue(m_cur_email_info.relic_itemId, "name", "relic_attribute")));
        relicName = string.Format(I18N.T("relic_12"), relicName);
        valueLb.text = string.Format("[381600]{0}[-]", relicName);
        getElement<UILabel>(res, "Mid_info/Lbl_coordinates").text = I18N.T("move_3");
        //时间
        string relicDeadline = string.Empty;
        // A deadline of "0" shows the text from "relic_7" instead of a date.
        if (m_cur_email_info.relic_deadline == "0")
        {
            relicDeadline = I18N.T("relic_7");
        }
        else
        {
            relicDeadline =
                DateTimeUtil.GetServerTime(m_cur_email_info.relic_deadline)
                    .ToString("MM-dd-yyyy HH:mm:ss");
        }
        // Child lookup matches the name exactly, including the trailing space in "Lbl_Decay ".
        getElement<UILabel>(res, "Mid_info/Lbl_Decay ").text = string.Format("{0}:{1}", I18N.T("relic_4"), relicDeadline);
        getElement<UILabel>(res, "Mid_info/Lbl_Attribute").text = I18N.T("mail_70");
        //坐标
        string coordinate = string.Format("[0A28B6]K:{0} X:{1} Y:{2}[-]", m_cur_email_info.target_kindid,
            m_cur_email_info.target_pox_x, m_cur_email_info.target_pox_y);
        Transform coordinatesObj = res.FindChild("Mid_info/coordinates_XYK");
        coordinatesObj.GetComponent<UILabel>().text = string.Format("[u]{0}[/u]", coordinate);
        // Tapping the underlined coordinates jumps to that kingdom and position on the map.
        UIEventListener.Get(coordinatesObj).onClick = Goto_Linkaddress;

        attriItem = getChild("Lbl_item").gameObject;
        m_relic_Grid = getElement<UIGrid>(res, "Mid_info/grid");
        res.gameObject.SetActive(true);
        CreateAttri(m_cur_email_info.relic_itemId);
    }

    private void CreateAttri(int relicId)
    {
        List<KeyValuePair<string, float>> attris = new List<KeyValuePair<string, float>>();
        attris.AddRange(UserRelicPosInfo.GetGoldPopuAttribute(relicId, 1f, 1f));
        attris.AddRange(UserRelicPosInfo.GetCommonAttribute(relicId, 1f));

        // Old rows are removed first, so paging between relic mails does not stack attributes.
        m_relic_Grid.transform.RemoveAllChildImmediate();

        for (int i = 0, count = attris.Count; i < count; i++)
        {
            Transform itemTran = attriItem.transform.InstantiateObj();
            itemTran.SetParent(m_relic_Grid.transform, false);
            itemTran.GetComponent<UILabel>().text = string.Format(I18N.T(attris[i].Key), attris[i].Value);
        }

        // The background fits four rows, and each extra row adds 27. For example, 6 attributes
        // give 353 + 27 × 2 = 407.
        if (attris.Count > 4)
        {
            getChild("DragPanel/Panel/Grid/Holy_intelligence/Mid_info/bg").GetComponent<UISprite>().height = 353 +
                                                                                                             27*
                                                                                                             (attris.Count -
                                                                                                              4);
        }

        m_relic_Grid.Reposition();
    }

    private void InitResour()
    {
        int _count = m_cur_email_info.MailReses.Count;
        // Rows from the previous mail are cleared, and the bottom anchor is detached before
        // rebuilding.
        m_Grid_Res.transform.RemoveAllChildImmediate();
        m_Wid_Res.bottomAnchor.Set(null, 0, -4);
        if (_count > 0)
        {
            // Attachments exist, so only here does the reward widget take a fixed top offset.
            m_Wid_Res.topAnchor.absolute = -8;

            string color_title = "381600";
            string color_num = "003d11";
            m_Wid_Res.gameObject.SetActive(true);
            if (m_cur_email_info.m_type == EmailType.system_email || m_cur_email_info.m_type == EmailType.campaign_email)
            {
                // get_reward 1 means already claimed: the button is disabled and the text greyed.
                // 2 hides the button, and any other value enables it.
                if (m_cur_email_info.get_reward == 1)
                {
                    _btnRecv.isEnabled = false;
                    color_title = "C1C1C1";
                    color_num = "C1C1C1";
                }
                else if (m_cur_email_info.get_reward == 2) // 邮件附件可以获得但是拿不到了
                {
                    _btnRecv.gameObject.SetActive(false);
                    _btnGrid.Reposition();
                }
                else
                {
                    _btnRecv.gameObject.SetActive(true);
                    _btnRecv.isEnabled = true;
                    _btnGrid.Reposition();
                }
            }
            else
            {
                _btnRecv.gameObject.SetActive(false);
                _btnGrid.Reposition();
            }
            Transform tempTrans = null;
            for (int i = 0; i < _count; i++)
            {
                tempTrans = m_item_Res.InstantiateObj();
                if (tempTrans == null)
                {
                    Log.ETag("item", "m_item_Res ins fail");
                    continue;
                }
                else
                {
                    Init_Material_Item(tempTrans, m_cur_email_info.MailReses[i],
                        color_title, color_num);
                }
                tempTrans.SetGridChild(m_Grid_Res, true);

                // The last row hides its divider line.
                if (i + 1 >= _count)
                {
                    tempTrans.FindChild("line").SetActive(false);
                }
            }
            m_Grid_Res.GetComponent<UIGrid>().Reposition();
            // Anchoring the bottom to the last row makes the reward widget grow with the number of
            // attachments.
            m_Wid_Res.bottomAnchor.Set(tempTrans, 0, -4);
            m_Wid_Res.ResetAndUpdateAnchors();
        }
        else
        {
            m_Wid_Res.gameObject.SetActive(false);
            _btnRecv.gameObject.SetActive(false);
            _btnGrid.Reposition();
        }
    }

    #endregion

    #region btn click

    private void Collect_email_Btn()
    {
        Collect_email_Base(m_cur_email_info.email_id, m_cur_email_info.isCollceted);
    }

    private void Delete_email()
    {
        // While get_reward is 0 the mail cannot be deleted, and a notice is shown instead.
        if (m_cur_email_info.get_reward == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("mail_26"), false);
        }
        else
        {
            Delete_email_Base();
        }
    }

    private void Goto_Linkaddress()
    {
        Goto_Linkaddress_Base(m_cur_email_info.target_kindid,
            new Vctor2(m_cur_email_info.target_pox_x, m_cur_email_info.target_pox_y));
    }

    private void Change_Langue(GameObject go)
    {
        Change_Langue_Base();
    }

    private void Get_Gift()
    {
        // Only sends the request. The state changes when the success event arrives.
        NetMgr.Instance.UINetEmailMsgNew.Get_Mail_Reward_Request(m_cur_email_info.email_id);
    }

    #endregion

    #region Email_NetMsg

    /// <summary>
    /// Marks the open mail as claimed and re-broadcasts the id list so list screens update their
    /// attachment state.
    /// </summary>
    private void Get_Reward_Success(CoreEvent<List<string>> e)
    {
        Log.I("mail", "通知二级界面改变邮件附件的状态,邮件idList:{0}", string.Join(",", e.Data.ToArray()));
        m_cur_email_info.get_reward = 1;
        EventMgr.Instance.DispatchEvent(new CoreEvent<List<string>>(EGameEvent.EGET_MAIL_UPDATE_GET_REWARD_STATE, e.Data));
        _btnRecv.isEnabled = false;
    }

    #endregion

    private void OnClosePanel()
    {
        // The remembered key is cleared before closing, so the list page does not carry it over.
        UIEmail_ReadEnter.curKey = string.Empty;
        Close();
    }
}
