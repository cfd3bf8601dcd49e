/*
 * Shows a gathering mail: the gather point's name, level and coordinates, the resources gained and
 * any materials found. Open loads the Email_CollectUI asset. fillContent reads the
 * Email_Gather_Info argument, binds the fields and row templates and calls Init. Init runs
 * UpdatePage, which fills the header and then runs Init_Resource and Init_Material. UpdateMail
 * replaces the mail and reruns Init, so both grids are emptied before they are refilled. The mail
 * list page is hidden while this panel is open and shown again on Dispose.
 */
using UnityEngine;
using System;


public class UIEmail_Collect : Email_Base
{
    /// <summary>
    /// Vertical step between rows in both the resource and material grids.
    /// </summary>
    const int Item_height = 60;
    UIButton m_Btn_Back;
    UIButton m_Btn_Linkaddress;
    UIButton m_Btn_Collect;
    Transform m_Resource;
    Transform m_ResGrid;
    Transform m_item;

    Transform m_MaterialGrid;
    Transform m_Material;
    Transform m_Material_Item;

    Email_Gather_Info m_cur_email_info;
	
	UILabel m_S_Title;


    private readonly string UIAssetName = "Email_CollectUI";
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }


    protected override void fillContent()
    {
        base.fillContent();
        m_cur_email_info = GetArgData<Email_Gather_Info>();
        InitFields();
    }

    protected override void afterFillContent()
    {
        UIMgr.Instance.Hide(EUIPage.UI_Email_ReadEnter);
    }

    public override void Dispose()
    {
        UIMgr.Instance.Show(EUIPage.UI_Email_ReadEnter, null);
        m_cur_email_info = null;
        base.Dispose();
    }

    void InitFields()
    {
        getChild("Top/lbl_name").GetComponent<UILabel>().text = I18N.T("mail_5");
        m_S_Title = getChild("Title/lbl_title").GetComponent<UILabel>();
        m_Btn_Back = getChild("Top/Btn_Back").GetComponent<UIButton>();
        m_Btn_Collect = getChild("Title/Btn_collect").GetComponent<UIButton>();
        BtnDel = getChild("Btn_delete").GetComponent<UIButton>();
        BtnDel.GetComponentInChildren<UILabel>().text = I18N.T("ui_report_13");
        m_Btn_Linkaddress = getChild("Title/Btn_address").GetComponent<UIButton>();
        m_spr_Collect = m_Btn_Collect.transform.FindChild("spr_bg").GetComponent<UISprite>();

        m_Resource = getChild("Detial_Grid/DetialPanel/Grid/Resoure");
        m_ResGrid = m_Resource.FindChild("ResGrid");
        m_item = m_Resource.FindChild("Resoureitem");
        // The resource row template stays hidden; only the rows instantiated from it are shown.
        m_item.SetActive(false);

        m_Material = getChild("Detial_Grid/DetialPanel/Grid/Material");
        m_MaterialGrid = m_Material.FindChild("ResGrid");
        m_Material_Item = m_Material.FindChild("Resoureitem");

        SetButtonClickEvent(m_Btn_Back, OnClosePanel);
        SetButtonClickEvent(m_Btn_Collect, Collect_email_Btn);
        SetButtonClickEvent(BtnDel, Delete_email);
        SetButtonClickEvent(m_Btn_Linkaddress, Goto_Linkaddress);
        Init();
        BtnLeft.gameObject.SetActive(!UIEmail_ReadEnter.IsFirstMail);
        BtnRight.gameObject.SetActive(!UIEmail_ReadEnter.IsLastMail);
    }

    protected override void UpdateMail(EmailDetailInfo info)
    {
        m_cur_email_info = info as Email_Gather_Info;
        Init();
    }

    void Init()
    {
        UpdatePage();
		Init_Title_From(m_S_Title, m_cur_email_info.email_title, null, string.Empty, (int)m_cur_email_info.m_type, m_cur_email_info.Email_Sub_Type);
        // A collected mail cannot be deleted.
        BtnDel.isEnabled = !(m_cur_email_info.isCollceted);
    }
    void UpdatePage()
    {
        if (m_cur_email_info != null)
        {
            getChild("Title/lbl_time").GetComponent<UILabel>().text = DateTimeUtil.GetServerTime(m_cur_email_info.time_stamp.ToString()).ToLocalTime().ToString("MM/dd/yyyy HH:mm:ss");
            // Kind 1 at 120,45 gives K:1X:120 Y:45, which is then coloured on the next line.
            string _Address = string.Format("{0}{1}{2}{3}", "K:", m_cur_email_info.target_kindid, "X:", m_cur_email_info.target_pox_x.ToString() + " Y:" + m_cur_email_info.target_pox_y.ToString());
            string _StrAddress = string.Format("[0A28B6]{0}[-]", _Address);
            // The gather point's localized name pattern is filled with its level; both are read
            // from map_gather_point by res_id.
            string _ShowAddress = string.Format(I18N.T(ConfigMgr.Instance.getValue(m_cur_email_info.res_id, "key_name", "map_gather_point")), ConfigMgr.Instance.getValue(m_cur_email_info.res_id, "level", "map_gather_point"));
            // The label shows LV and the name in one colour, followed by the underlined
            // coordinates.
            m_Btn_Linkaddress.transform.GetComponent<UILabel>().text = string.Format("[{0}]LV{1}[-][u]{2}[/u]", "381600", _ShowAddress, _StrAddress);
            if (m_cur_email_info.isCollceted) m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing02";
            else m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing01";
            Init_Resource();
        }
    }

    void Init_Resource()
    {
        m_Resource.FindChild("lbl_des").GetComponent<UILabel>().text = I18N.T("ui_report_4");
        int cout = m_cur_email_info.get_resource.Count;

        // Clearing first stops rows from a previously shown mail from remaining after UpdateMail.
        m_ResGrid.RemoveAllChildImmediate(0);
        for (int i = 0; i < cout; i++)
        {
            Transform item = m_item.InstantiateObj();
            // Each resource entry names its own config table, which is used for both icon_s and
            // key_name.
            item.FindChild("spr_icon").GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getValue(m_cur_email_info.get_resource[i].Matial_id, "icon_s", m_cur_email_info.get_resource[i].table_name);
            item.FindChild("lbl_name").GetComponent<UILabel>().text = I18N.T(ConfigMgr.Instance.getValue(m_cur_email_info.get_resource[i].Matial_id, "key_name", m_cur_email_info.get_resource[i].table_name));
            // The gained amount is shown in green with separators, e.g. 1500 becomes +1,500.
            item.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("[{0}]+{1:N0}[-]", "003d11", m_cur_email_info.get_resource[i].count);
            // Row i sits at y = -60 * i, e.g. the third row at -120.
            UIUsefulTool.SetGridChild(item, m_ResGrid, 1f, new Vector3(0, -Item_height * i, 0));

        }

        Init_Material();
    }

    void Init_Material()
    {
        m_Material.FindChild("lbl_des").GetComponent<UILabel>().text = I18N.T("mail_5_material");
        // With no materials a "no material" label is shown and the old grid is cleared.
        if (m_cur_email_info.get_material.Count <= 0)
        {
            //无材料
            m_MaterialGrid.RemoveAllChildImmediate(0);
            m_Material.FindChild("lbl_noMaterial").GetComponent<UILabel>().text = I18N.T("mail_5_material_NO");
            m_Material.FindChild("lbl_noMaterial").gameObject.SetActive(true);
        }
        else
        {
            m_Material.FindChild("lbl_noMaterial").gameObject.SetActive(false);
            m_MaterialGrid.RemoveAllChildImmediate(0);
            for (int i = 0; i < m_cur_email_info.get_material.Count; i++)
            {
                Transform item = m_Material_Item.InstantiateObj();
                // Material rows are filled by the shared Init_Material_Item, with a + prefix and
                // the same two colours used for drops in battle mails.
                Init_Material_Item(item.transform, m_cur_email_info.get_material[i], "381600", "003d11", "+");
                UIUsefulTool.SetGridChild(item, m_MaterialGrid, 1f, new Vector3(0, -Item_height * i, 0));
            }
        }
    }

    void Collect_email_Btn()
    {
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
