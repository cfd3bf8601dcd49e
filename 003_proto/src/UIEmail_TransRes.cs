/*
 * Shows one resource-transfer mail. Open requests the Email_TransResUI asset, and fillContent
 * takes the Email_Trans_Info argument before InitFields binds the widgets and buttons. Init then
 * draws the title, time and collect star. It picks the failure layout for sub type 3, which hides
 * the resource list and the description, or the success layout, which shows the other party and
 * one row per transferred resource. The read-mail list page stays hidden while this page is open,
 * and Dispose shows it again.
 */
using proto.new_message;
using UnityEngine;

public class UIEmail_TransRes : Email_Base
{
    private readonly string UIAssetName = "Email_TransResUI";
    private UIButton m_Btn_Back;
    private UIButton m_Btn_Linkaddress;
    private UIButton m_Btn_Collect;
    private UILabel m_S_Title;
    private UILabel m_lbl_time;
    private UISprite m_lbl_Rank_icon;
    private UILabel m_lbl_name;
    private UILabel m_lbl_des;


    private Transform m_Resource;
    private Transform m_Resoureitem;
    private Transform m_grid;
    /// <summary>
    /// Mail shown now. It is set from the argument data in fillContent and UpdateMail and cleared
    /// in Dispose.
    /// </summary>
    private Email_Trans_Info m_cur_email_info;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void fillContent()
    {
        base.fillContent();
        m_cur_email_info = GetArgData<Email_Trans_Info>();
        InitFields();
    }

    protected override void afterFillContent()
    {
        // Hides the read-mail list while this page is open; Dispose undoes this with Show.
        UIMgr.Instance.Hide(EUIPage.UI_Email_ReadEnter);
    }

    public override void Dispose()
    {
        UIMgr.Instance.Show(EUIPage.UI_Email_ReadEnter, null);
        m_cur_email_info = null;
        base.Dispose();
    }

    private void InitFields()
    {
        // The header text is set once here; Init later fills only the widgets that depend on the
        // mail.
        getChild("Top/lbl_name").GetComponent<UILabel>().text = I18N.T("mail_11");

        m_Btn_Back = getChild("Top/Btn_Back").GetComponent<UIButton>();
        m_Btn_Collect = getChild("Title/Btn_collect").GetComponent<UIButton>();
        // BtnDel is a base-class field, so the shared delete logic uses the same button; its
        // enabled state is set at the end of Init.
        BtnDel = getChild("Btn_delete").GetComponent<UIButton>();
        getElement<UILabel>(BtnDel.transform, "lal_bg").text = I18N.T("ui_report_13");
        m_Btn_Linkaddress = getChild("type_private/Btn_address").GetComponent<UIButton>();

        // m_spr_Collect is also a base-class field; Init swaps its sprite between the collected
        // and uncollected stars.
        m_spr_Collect = m_Btn_Collect.transform.FindChild("spr_bg").GetComponent<UISprite>();


        m_S_Title = getChild("Title/lbl_title").GetComponent<UILabel>();
        m_lbl_time = getChild("Title/lbl_time").GetComponent<UILabel>();
        m_lbl_Rank_icon = getChild("type_private/spr_Rank_icon").GetComponent<UISprite>();
        m_lbl_name = getChild("type_private/lbl_name").GetComponent<UILabel>();
        m_lbl_des = getChild("type_private/lbl_des").GetComponent<UILabel>();

        m_Resource = getChild("Resoure");
        getElement<UILabel>(m_Resource, "lbl_name").text = I18N.T("mail_5_resources");
        // The item row is a template: it stays hidden, and InitResour clones it into ResGrid once
        // for each resource.
        m_Resoureitem = m_Resource.FindChild("Resoureitem");
        m_Resoureitem.SetActive(false);
        m_grid = m_Resource.FindChild("ResGrid");

        SetButtonClickEvent(m_Btn_Back, () => OnClosePanel());
        SetButtonClickEvent(m_Btn_Collect, () => Collect_email_Btn());
        SetButtonClickEvent(BtnDel, () => Delete_email());
        SetButtonClickEvent(m_Btn_Linkaddress, () => Goto_Linkaddress());

        // Init needs every widget above to be bound, so it runs after the lookups and click
        // handlers.
        Init();

        // The previous and next arrows are hidden at the first and last mail of the list.
        BtnLeft.gameObject.SetActive(!UIEmail_ReadEnter.IsFirstMail);
        BtnRight.gameObject.SetActive(!UIEmail_ReadEnter.IsLastMail);
    }

    protected override void UpdateMail(EmailDetailInfo info)
    {

        // Reads the argument data again rather than the passed info, then redraws every widget
        // through Init.
        m_cur_email_info = GetArgData<Email_Trans_Info>();
        Init();
    }

    private void Init()
    {
        if (m_cur_email_info != null)
        {
            Init_Title_From(m_S_Title, m_cur_email_info.email_title, null, string.Empty, (int)m_cur_email_info.m_type,
                m_cur_email_info.Email_Sub_Type);
            // The stamp goes through DateTimeUtil.GetServerTime, is converted to local time and is
            // shown month first with a 24-hour clock.
            m_lbl_time.text = DateTimeUtil.GetServerTime(m_cur_email_info.time_stamp.ToString()).ToLocalTime().ToString("MM/dd/yyyy HH:mm:ss");



            // The star reflects isCollceted, and the same flag turns off the delete button at the
            // end of Init.
            if (m_cur_email_info.isCollceted)
            {
                m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing02";
            }
            else
            {
                m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing01";
            }

            // Sub type 3 takes the failure layout; every other sub type takes the success layout
            // with the resource list.
            if (m_cur_email_info.Email_Sub_Type == 3)
            {
                Init_Fail();
            }
            else
            {
                Init_Success();
            }

        }
        BtnDel.isEnabled = !m_cur_email_info.isCollceted;
    }

    private void Init_Success()
    {
        if (m_cur_email_info != null)
        {
            m_Resource.gameObject.SetActive(true);
            m_lbl_des.gameObject.SetActive(true);
            string KpoxXY = string.Empty;
            // When the current user is the sender, the panel describes the receiver (name, avatar,
            // rank and position); otherwise it describes the sender. The kingdom id is Sender_K_Id
            // in both cases.
            if (m_cur_email_info.Sender_id == DataMgr.Instance.UserData.UserId)
            {
                m_lbl_des.text = string.Format(I18N.T("mail_11_2"), m_cur_email_info.Receiver_name);
                // The coordinate text is wrapped in an NGUI colour tag; the link label below also
                // gets an underline tag.
                KpoxXY = string.Format("[{0}]{1}[-]", "0A28B6", "K:" + m_cur_email_info.Sender_K_Id + "X:" + m_cur_email_info.Receiver_x + " Y:" + m_cur_email_info.Receiver_y);
                getChild("type_private/spr_icon").GetComponent<UISprite>().spriteName =
                    UnityEngine.FGetTableValue.Get_Player_Avatar_Info(m_cur_email_info.Receiver_head_id, "icon");
                // The rank sprite name is built from the rank number, e.g. rank 3 gives
                // Spr_LianMeng_3.
                m_lbl_Rank_icon.spriteName = string.Format("Spr_LianMeng_{0}", m_cur_email_info.Receiver_Rank);
                m_lbl_name.text = m_cur_email_info.Receiver_name;
            }
            else
            {
                m_lbl_des.text = string.Format(I18N.T("mail_11_1"), m_cur_email_info.Sender_name);
                KpoxXY = string.Format("[{0}]{1}[-]", "0A28B6", "K:" + m_cur_email_info.Sender_K_Id + "X:" + m_cur_email_info.Sender_pox_x + " Y:" + m_cur_email_info.Sender_pox_y);
                getChild("type_private/spr_icon").GetComponent<UISprite>().spriteName =
                    UnityEngine.FGetTableValue.Get_Player_Avatar_Info(m_cur_email_info.Sender_head_id, "icon");
                m_lbl_Rank_icon.spriteName = string.Format("Spr_LianMeng_{0}", m_cur_email_info.email_sender_Rank);
                m_lbl_name.text = m_cur_email_info.Sender_name;
            }
            // The link button carries its own UILabel, and Goto_Linkaddress jumps to the same
            // position that this text shows.
            m_Btn_Linkaddress.transform.GetComponent<UILabel>().text = string.Format("[u]{0}[/u]", KpoxXY);

            InitResour();
        }
    }
    private void Init_Fail()
    {
        // The failure layout only hides objects; the resource grid is rebuilt only on the success
        // path.
        m_Resource.gameObject.SetActive(false);
        m_lbl_des.gameObject.SetActive(false);
    }
    private void InitResour()
    {
        // Rows are rebuilt only when there is at least one resource; with an empty list the grid
        // is not touched.
        int meterial_count = m_cur_email_info.get_resource.Count;
        if (meterial_count > 0)
        {
            // Clearing first keeps rows from an earlier mail, shown by paging, from piling up
            // under the new ones.
            m_grid.RemoveAllChildImmediate();

            for (int i = 0; i < meterial_count; i++)
            {
                // Each row is a clone of the hidden template. Icon and name come from the item_res
                // config keyed by Matial_id, and the name goes through I18N.
                var go = m_Resoureitem.InstantiateObj();
                go.FindChild("spr_icon").GetComponent<UISprite>().spriteName =
                    ConfigMgr.Instance.getValue(m_cur_email_info.get_resource[i].Matial_id, "icon", "item_res");
                go.FindChild("lbl_name").GetComponent<UILabel>().text =
                    I18N.T(ConfigMgr.Instance.getValue(m_cur_email_info.get_resource[i].Matial_id,
                        "key_name", "item_res"));
                // The count gets a + sign and N0 grouping inside a colour tag, e.g. 12500 shows as
                // +12,500 under a culture that groups with commas.
                go.FindChild("lbl_count").GetComponent<UILabel>().text =
                    string.Format("[{0}]+{1:N0}[-]", "003d11", m_cur_email_info.get_resource[i].count);

                // Rows are placed 60 units apart going down: row 0 at y 0, row 2 at y -120.
                UIUsefulTool.SetGridChild(go, m_grid, 1f, new Vector3(0, -60 * i, 0));

            }
        }
    }
    private void Collect_email_Btn()
    {
        Collect_email_Base(m_cur_email_info.email_id, m_cur_email_info.isCollceted);
    }

    private void Delete_email()
    {
        Delete_email_Base();
    }

    private void Goto_Linkaddress()
    {
        // The coordinate link jumps to the position shown on the label: the receiver's when the
        // current user sent the transfer, otherwise the sender's.
        Vctor2 shown = m_cur_email_info.Sender_id == DataMgr.Instance.UserData.UserId
            ? new Vctor2(m_cur_email_info.Receiver_x, m_cur_email_info.Receiver_y)
            : new Vctor2(m_cur_email_info.Sender_pox_x, m_cur_email_info.Sender_pox_y);
        Goto_Linkaddress_Base(m_cur_email_info.Sender_K_Id, shown);
    }

    private void Change_Langue(GameObject go)
    {
        Change_Langue_Base();
    }

    private void OnClosePanel()
    {
        // Back clears UIEmail_ReadEnter.curKey before closing; Dispose does not touch it.
        UIEmail_ReadEnter.curKey = string.Empty;
        Close();
    }
}
