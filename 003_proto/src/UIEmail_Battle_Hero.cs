/*
 * Shows a mail about a hero's attack on a monster: the hero and the experience gained, the monster
 * and its remaining health, the target coordinates, a damage summary and any resources dropped.
 * Open loads the Email_Battle_HeroUI asset. fillContent reads the Email_Attack_Monster_info
 * argument, binds the fields and calls Init, which fills the labels through UpdatePage. UpdateMail
 * swaps in another mail and reruns Init on the same objects, so each fill step resets what the
 * previous mail set. The mail list page is hidden while this panel is open, and Dispose shows it
 * again.
 */
using UnityEngine;


public class UIEmail_Battle_Hero : Email_Base
{
    UILabel m_UI_name;
    UILabel m_S_Title;
    UILabel m_lbl_time;
    UIButton m_Btn_Back;
    UIButton m_Btn_Linkaddress;
    UIButton m_Btn_Collect;

    UISprite m_Hero_Icon;
    UILabel m_Hero_Name;
    UILabel m_Hero_Exp;

    UILabel m_Monster_name;
    UISprite m_Monster_icon;

    UISlider m_Blood_Slider;
    UILabel m_lbl_Blood;
    UILabel m_lbl_des;

    Transform m_Res_Panel;
    Transform m_grid;
    UISprite m_Resour_bg;

    /// <summary>
    /// The mail being shown; UpdateMail replaces it and Dispose clears it.
    /// </summary>
    Email_Attack_Monster_info m_cur_email_info = null;

    private readonly string UIAssetName = "Email_Battle_HeroUI";
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void fillContent()
    {
        base.fillContent();
        m_cur_email_info = GetArgData<Email_Attack_Monster_info>();
        InitFields();
    }

    protected override void afterFillContent()
    {
        UIMgr.Instance.Hide(EUIPage.UI_Email_ReadEnter);
    }


    public override void Dispose()
    {
        m_cur_email_info = null;
        UIMgr.Instance.Show(EUIPage.UI_Email_ReadEnter, null);
        base.Dispose();
    }

    void InitFields()
    {
        m_UI_name = getChild("TitleReport/lbl_name").GetComponent<UILabel>();
        m_S_Title = getChild("TitleReport/lbl_title").GetComponent<UILabel>();
        m_lbl_time = getChild("TitleReport/lbl_time").GetComponent<UILabel>();
        m_Btn_Back = getChild("Btn_panel/Btn_Back").GetComponent<UIButton>();
        m_Btn_Collect = getChild("Btn_panel/Btn_collect").GetComponent<UIButton>();
        // m_spr_Collect, BtnDel, BtnLeft and BtnRight are inherited from Email_Base and bound
        // here.
        m_spr_Collect = m_Btn_Collect.transform.FindChild("spr_bg").GetComponent<UISprite>();
        BtnDel = getChild("Btn_panel/Btn_delete").GetComponent<UIButton>();
        getElement<UILabel>(BtnDel.transform, "lal_bg").text = I18N.T("ui_report_13");
        getElement<UILabel>("Btn_panel/Btn_share/lal_bg").text = I18N.T("record_info_2");

        m_grid = getChild("Detial_Grid/DetialPanel/Grid");
        m_Hero_Icon = getElement<UISprite>(m_grid, "Hero_Beast/icon_Hero");
        m_Hero_Name = getElement<UILabel>(m_Hero_Icon.transform, "lbl_name");
        m_Hero_Exp = getElement<UILabel>(m_Hero_Icon.transform, "lbl_Exp");

        m_Monster_icon = getElement<UISprite>(m_grid, "Hero_Beast/icon_Beast");
        m_Monster_name = getElement<UILabel>(m_Monster_icon.transform, "Sprite/Label");
        m_Btn_Linkaddress = getElement<UIButton>(m_Monster_icon.transform, "Btn_address");
        m_Blood_Slider = getElement<UISlider>(m_Monster_icon.transform, "ProgressBarItem");
        m_lbl_Blood = getElement<UILabel>(m_Blood_Slider.transform, "lbl_count");

        m_lbl_des = m_grid.FindChild("lbl_des").GetComponent<UILabel>();
        m_Res_Panel = m_grid.FindChild("Resoure");
        // Hidden until Init_Res finds resources to show.
        m_Res_Panel.gameObject.SetActive(false);
        getElement<UILabel>(m_Res_Panel, "lbl_des").text = I18N.T("mail_5_resources");

        getChild("Notify_panel/lbl_title").GetComponent<UILabel>().text = I18N.T("mail_16");
        SetButtonClickEvent(m_Btn_Back, OnClosePanel);
        SetButtonClickEvent(m_Btn_Collect, Collect_email_Btn);
        SetButtonClickEvent(BtnDel, Delete_email);
        SetButtonClickEvent(m_Btn_Linkaddress, Goto_Linkaddress);
        Init();
        // The previous and next arrows are hidden at the ends of the mail list.
        BtnLeft.gameObject.SetActive(!UIEmail_ReadEnter.IsFirstMail);
        BtnRight.gameObject.SetActive(!UIEmail_ReadEnter.IsLastMail);
    }

    protected override void UpdateMail(EmailDetailInfo info)
    {
        // The as cast yields null for any other mail type.
        m_cur_email_info = info as Email_Attack_Monster_info;
        Init();
    }

    void Init()
    {
        // A collected mail cannot be deleted.
        BtnDel.isEnabled = !(m_cur_email_info.isCollceted);
        m_S_Title.text = I18N.T("mail_4_1");
        UpdatePage();
        Init_Title_From(m_UI_name, m_cur_email_info.email_title, null, string.Empty, (int)m_cur_email_info.m_type, m_cur_email_info.Email_Sub_Type);

    }

    void UpdatePage()
    {
        if (m_cur_email_info != null)
        {
            // Reset on every fill so that a mail without drops does not keep the previous mail's
            // resource panel.
            m_Res_Panel.gameObject.SetActive(false);
            // time_stamp is converted to server time and then to local time, and shown as
            // month/day/year with a 24-hour clock.
            m_lbl_time.text = DateTimeUtil.GetServerTime(m_cur_email_info.time_stamp.ToString()).ToLocalTime().ToString("MM/dd/yyyy HH:mm:ss");
            if (m_cur_email_info.isCollceted) m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing02";
            else m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing01";

            Init_Hero_Monster();
            string _des = string.Empty;
            // Zero remaining health selects a fixed message; otherwise the message gets two
            // coloured percentages of Total_Blood.
            if (m_cur_email_info.Left_Blood == 0)
            {
                _des = I18N.T("mail_4_4_2");
            }
            else
            {
                // Both values are scaled by 100 before dividing, e.g. 2500 damage of 10000 total
                // gives 25.00% and 7500 left gives 75.00%; [RRGGBB]...[-] is NGUI colour markup.
                _des = string.Format(I18N.T("mail_4_4_1"),
                    string.Format("[{0}]{1:N2}%[-]", "FF2200", (float)(m_cur_email_info.hero_Attack_Boold * 100) / m_cur_email_info.Total_Blood),
                    string.Format("[{0}]{1:N2}%[-]", "003d11", (float)(m_cur_email_info.Left_Blood * 100) / m_cur_email_info.Total_Blood));
            }
            m_lbl_des.text = string.Format("[{0}]{1}[-]", "010101", _des);
            Init_Res();
        }
    }

    void Init_Hero_Monster()
    {
        m_Hero_Icon.spriteName = FGetTableValue.Get_Hero_Avatar_Info(m_cur_email_info.hero_id, "icon");
        m_Hero_Name.text = m_cur_email_info.hero_name;
        m_Hero_Exp.text = string.Format("EXP+{0:N0}", m_cur_email_info.hero_Add_Exp);
        // Coordinates read like K:1 X:120 Y:45 and are underlined with [u] markup on the link
        // button's label.
        string _Address = string.Format("K:{0} X:{1} Y:{2}", m_cur_email_info.target_kindid, m_cur_email_info.target_pox_x, m_cur_email_info.target_pox_y);
        m_Monster_icon.spriteName = FGetTableValue.Get_Boss_Icon(m_cur_email_info.Monster_id);
        m_Monster_name.text = FGetTableValue.Get_Boss_Name(m_cur_email_info.Monster_id);
        m_Btn_Linkaddress.transform.GetComponent<UILabel>().text = string.Format("[u]{0}[/u]", _Address);

        // The float cast gives a fractional fill, e.g. 7500 / 10000 = 0.75.
        m_Blood_Slider.value = (float)m_cur_email_info.Left_Blood / m_cur_email_info.Total_Blood;
        m_lbl_Blood.text = m_cur_email_info.Left_Blood.ToString("N0");
    }

    void Init_Res()
    {
        int cout = m_cur_email_info.MailReses.Count;

        if (cout > 0)
        {
            m_Res_Panel.gameObject.SetActive(true);
            Transform _Item = m_Res_Panel.FindChild("Resoureitem");
            // The item is a hidden template; only the rows instantiated from it are shown.
            _Item.SetActive(false);

            Transform _Grid = m_Res_Panel.FindChild("ResGrid");
            if (_Grid)
            {
                // Old rows are removed so rows from a previously shown mail do not remain.
                _Grid.RemoveAllChildImmediate(0);
            }
            for (int i = 0; i < cout; i++)
            {
                // Entries with Matial_id 0 are logged as errors and not shown.
                if (m_cur_email_info.MailReses[i].Matial_id == 0)
                {
                    Log.E("战报{0}有掉落id为0的物品", m_cur_email_info.email_id);
                    continue;
                }
                Transform item = _Item.InstantiateObj();
                Init_Material_Item(item.transform, m_cur_email_info.MailReses[i], "381600", "003d11");
                // Rows are placed 60 units apart, moving down by index.
                UIUsefulTool.SetGridChild(item, _Grid, 1f, new Vector3(0, -60 * i, 0));
            }
        }
    }

    void Collect_email_Btn()
    {
        // Passes the current collected state to the base handler.
        Collect_email_Base(m_cur_email_info.email_id, m_cur_email_info.isCollceted);
    }
    void Delete_email()
    {
        Delete_email_Base();
    }

    void Goto_Linkaddress()
    {
        Goto_Linkaddress_Base(m_cur_email_info.target_kindid, new Vctor2(m_cur_email_info.target_pox_x, m_cur_email_info.target_pox_y));
    }
    void Change_Langue(GameObject go)
    {
        Change_Langue_Base();
    }
    void OnClosePanel()
    {
        // Clears the mail list's curKey before closing.
        UIEmail_ReadEnter.curKey = string.Empty;
        Close();
    }
}
