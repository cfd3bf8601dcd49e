/*
 * Shows one battle-report mail. It loads its UI prefab and caches references to labels, grids and
 * hidden row templates, then fills the title, resources, items, relics, hero experience, captured
 * hero and both armies from an Email_Battle_Info. fillContent reads the mail argument and calls
 * InitFields, which wires the buttons and calls Init. UpdateMail swaps in another mail and calls
 * Init again on the same cached references. Init uses Judge_Attack to decide whether the viewer is
 * on the attacking side, then runs UpdatePage, whose sections chain from InitResour through
 * InitArmy unless the sub type is 27, and finally queues the table re-layout in RefreshPanel.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The button handlers forward to Email_Base members (Delete_email_Base, Collect_email_Base,
/// Goto_Linkaddress_Base, ClosePage_Base), and the class uses BtnDel, m_spr_Collect, BtnLeft and
/// BtnRight from there.
/// </summary>
public class UIBattleReport : Email_Base
{
    public const int item_top_bg_heght = 54;
    public const int Res_Item_Height = 60;
    /// <summary>
    /// Height added to a hero-buff, fight-buff or magic section for each row past the rows its
    /// default frame holds: four for hero buffs, five for fight buffs and magic.
    /// </summary>
    public const int Army_Item_Height = 26;
    public const int top_anchor_value = 14;
    /// <summary>
    /// Asset name requested from the ui.ab bundle when the page opens.
    /// </summary>
    readonly string UIAssetName = "Email_BattleReportUIEx";
    #region Button 组件
    UIButton m_Btn_Collect;
    UIButton m_Btn_Linkaddress;
    UIGrid m_GridBtns;
    #endregion

    #region 主UI
    GameObject m_Grid;
    Transform m_ReportDes;
    #endregion

    #region 资源
    Transform m_Resoureitem;
    UILabel m_Res_Name;
    UILabel m_Res_Count;
    UISprite m_Res_Icon;
    UISprite m_Res_Icon_Box;
    GameObject m_Resoure;
    Transform m_ResGrid;
    #endregion

    #region 道具
    Transform m_Prop;
    Transform m_Prop_Grid;
    Transform m_Prop_item;
    #endregion

    #region 圣物
    Transform m_Relic;
    Transform m_Relic_Grid;
    Transform m_Relic_item;
    #endregion

    #region 经验
    Transform m_Hero_Exp;
    #endregion

    #region 抓捕
    Transform m_Hero_Arrest;
    #endregion

    #region 我的军队
    Transform m_MyArmyReport;
    UIButton m_Btn_MyAddress;
    Transform m_lbl_ArmyReport_item_L;
    UILabel m_lbl_item_Name_L;
    UILabel m_lbl_item_Count_L;
    Transform m_lbl_ArmyReport_item_R;
    UILabel m_lbl_item_Name_R;
    UILabel m_lbl_item_Count_R;
    #endregion

    #region 敌方军队
    Transform m_EnemyArmyReport;
    UIButton m_Btn_EnemyAddress;
    #endregion

    #region 下方按钮
    UIButton m_Btn_detial;
    UIButton m_Btn_Share;
    #endregion

    /// <summary>
    /// The mail on screen. fillContent and UpdateMail replace it, and every fill step and button
    /// handler reads it, so it must be set before Init runs.
    /// </summary>
    Email_Battle_Info m_cur_email_info;
    /// <summary>
    /// True when the logged-in user, or the user whose shared mail is being viewed, led or joined
    /// the attack. Init sets it before any section is filled, and resources, relics, hero
    /// experience, arrest text, army panels and address buttons all branch on it.
    /// </summary>
    bool My_is_Attack;
    /// <summary>
    /// UpdatePage points all five slots at the same report description transform.
    /// </summary>
    public Transform[] Top_Anchor_Tagert = new Transform[5];
    /// <summary>
    /// Extra heights for the attacker-side hero, fight and magic sections. Once InitArmy has
    /// compared them with the D_ values, they hold the larger of the two sides, so both army
    /// columns get the same section heights.
    /// </summary>
    public int A_hero_Grid_Height,
               A_fight_Grid_Height,
               A_magic_Grid_Height;
    /// <summary>
    /// Defender-side extra heights, computed in InitArmy and used only to raise the matching A_
    /// value when the defender needs more room.
    /// </summary>
    public int D_hero_Grid_Height,
              D_fight_Grid_Height,
              D_magic_Grid_Height;

    /// <summary>
    /// Opens the page through the base class, then asks AssetsMgr for the prefab, with onLoadRes as
    /// the callback that receives it.
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void fillContent ()
    {
        base.fillContent ();
        // The page argument must be an Email_Battle_Info. InitFields and every later step
        // dereference it without a null check.
        m_cur_email_info = GetArgData<Email_Battle_Info>();
        InitFields();
    }

    protected override void afterFillContent ()
    {
        // Hides the mail reading page while this report is showing; Dispose shows it again, so the
        // two calls stay paired.
        UIMgr.Instance.Hide(EUIPage.UI_Email_ReadEnter);
    }

    public override void Dispose()
    {
        // Restores the reading page hidden in afterFillContent before the cached references are
        // dropped.
        UIMgr.Instance.Show(EUIPage.UI_Email_ReadEnter);

        m_Btn_Collect = null;
        m_Btn_Linkaddress = null;
        m_spr_Collect = null;
        m_Grid = null;
        m_ReportDes = null;
        m_Resoureitem = null;
        m_Res_Name = null;
        m_Res_Count = null;
        m_Res_Icon = null;
        m_Resoure = null;
        m_ResGrid = null;
        m_Prop = null;
        m_Prop_Grid = null;
        m_Prop_item = null;
        m_Hero_Exp = null;
        m_MyArmyReport = null;
        m_Btn_MyAddress = null;
        m_lbl_ArmyReport_item_L = null;
        m_lbl_item_Name_L = null;
        m_lbl_item_Count_L = null;
        m_EnemyArmyReport = null;
        m_Btn_EnemyAddress = null;
        m_Btn_detial = null;
        BtnDel = null;
        m_Btn_Share = null;
        m_cur_email_info = null;
        Top_Anchor_Tagert = null;
        base.Dispose();
    }

    /// <summary>
    /// Finds every node by its path in the loaded prefab, sets the fixed button captions, wires the
    /// handlers and then runs Init. The path strings must match the prefab hierarchy, or the
    /// FindChild and GetComponent chains fail on null.
    /// </summary>
    private void InitFields()
    {
        // The header caption is set once here and is not refreshed when UpdateMail shows another
        // mail.
        getChild("BlackBg/lbl_name").GetComponent<UILabel>().text = I18N.T("ui_report_1");
        m_Btn_Collect = getChild("TitleReport/Btn_collect").GetComponent<UIButton>();
        m_spr_Collect = m_Btn_Collect.transform.FindChild("spr_bg").GetComponent<UISprite>();
        m_Btn_Linkaddress = getChild("TitleReport/Btn_address").GetComponent<UIButton>();
        m_Grid = getChild("DragPanel/Panel/Grid").gameObject;
        m_GridBtns = getElement<UIGrid>("DragPanel/Panel/Grid/Btns");
        m_ReportDes = m_Grid.transform.FindChild("BattleReport");
        m_Resoure = m_Grid.transform.FindChild("Resoure").gameObject;
        m_Resoureitem = m_Resoure.transform.FindChild("Resoureitem");
        m_Res_Name = getElement<UILabel>(m_Resoureitem, "lbl_name");
        m_Res_Count = getElement<UILabel>(m_Resoureitem, "lbl_count");
        m_Res_Icon = getElement<UISprite>(m_Resoureitem, "spr_icon");
        // Hides the resource row template so that only its clones in ResGrid are visible;
        // Init_Resitem refills its labels before each clone.
        m_Resoureitem.SetActive(false);
        m_ResGrid = m_Resoure.transform.FindChild("ResGrid");
        // The left and right army row templates sit at the page root. InitArmy hands the _L pair
        // to the viewer's own panel and the _R pair to the other panel.
        m_lbl_ArmyReport_item_L = getChild("lbl_army_item_L");
        m_lbl_item_Name_L = getElement<UILabel>(m_lbl_ArmyReport_item_L, "lbl_name");
        m_lbl_item_Count_L = getElement<UILabel>(m_lbl_ArmyReport_item_L, "lbl_Count");
        m_lbl_ArmyReport_item_R = getChild("lbl_army_item_R");
        m_lbl_item_Name_R = getElement<UILabel>(m_lbl_ArmyReport_item_R, "lbl_name");
        m_lbl_item_Count_R = getElement<UILabel>(m_lbl_ArmyReport_item_R, "lbl_Count");
        m_MyArmyReport = m_Grid.transform.FindChild("Army/MyArmyReport");
        m_Btn_MyAddress = m_MyArmyReport.transform.FindChild("des1/Btn_address").GetComponent<UIButton>();
        m_EnemyArmyReport = m_Grid.transform.FindChild("Army/OtherArmyReport");
        m_Btn_EnemyAddress = m_EnemyArmyReport.transform.FindChild("des1/Btn_address").GetComponent<UIButton>();
        m_Btn_detial = m_Grid.transform.FindChild("Btns/Btn_detial").GetComponent<UIButton>();
        getElement<UILabel>(m_Btn_detial.transform, "lal_bg").text = I18N.T("ui_report_14");
        BtnDel = m_Grid.transform.FindChild("Btns/Btn_delete").GetComponent<UIButton>();
        getElement<UILabel>(BtnDel.transform, "lal_bg").text = I18N.T("ui_report_13");
        m_Btn_Share = m_Grid.transform.FindChild("Btns/Btn_share").GetComponent<UIButton>();
        getElement<UILabel>(m_Btn_Share.transform, "lal_bg").text = I18N.T("record_info_2");

        SetButtonClickEvent(getChild("BlackBg/Btn_Back").GetComponent<UIButton>(), OnClosePanel);
        SetButtonClickEvent(m_Btn_detial, OpenUIDetialReport);
        SetButtonClickEvent(BtnDel, Delete_email_Btn);
        SetButtonClickEvent(m_Btn_Collect, Collect_email_Btn);
        SetButtonClickEvent(m_Btn_Share, Share_email);

        // The three address buttons are bound through UIEventListener instead of
        // SetButtonClickEvent. Each one re-reads m_cur_email_info on click, so it follows mails
        // swapped in by UpdateMail.
        UIEventListener.Get(m_Btn_Linkaddress.gameObject).onClick = GoToWildLand_Targert;
        UIEventListener.Get(m_Btn_MyAddress.gameObject).onClick = GoToWildLand_My;
        UIEventListener.Get(m_Btn_EnemyAddress.gameObject).onClick = GoToWildLand_Eny;
        // Init runs after all references are cached because every fill step uses them.
        Init();

        // Hides the previous arrow on the first mail and the next arrow on the last one, using
        // flags kept by UIEmail_ReadEnter. This is evaluated only here, not on UpdateMail.
        BtnLeft.gameObject.SetActive(!UIEmail_ReadEnter.IsFirstMail);
        BtnRight.gameObject.SetActive(!UIEmail_ReadEnter.IsLastMail);
    }

    /// <summary>
    /// Called when paging to another mail. It reuses the references cached by InitFields and reruns
    /// Init. If info is not an Email_Battle_Info, the cast yields null.
    /// </summary>
    protected override void UpdateMail(EmailDetailInfo info)
    {
        this.m_cur_email_info = info as Email_Battle_Info;
        Init();
    }

    private void Init()
    {
        // When the read flag is set, the delete, share and collect buttons are hidden. In this
        // class only the share button is ever reactivated, by Judge_Show_Detial, and only when the
        // flag is false.
        if (NetMgr.Instance.UINetEmailMsgNew.read)
        {
            BtnDel.gameObject.SetActive(false);
            m_Btn_Share.gameObject.SetActive(false);
            m_Btn_Collect.gameObject.SetActive(false);
        }
        // Resets the share button sprite on every Init so it does not keep a state from a previous
        // mail.
        m_Btn_Share.normalSprite = "Btn_Green_2";
        // A collected mail cannot be deleted, so the delete button is disabled while isCollceted
        // is true.
        BtnDel.isEnabled = !m_cur_email_info.isCollceted;
        // The side is decided before UpdatePage because every section that follows reads
        // My_is_Attack.
        if (Judge_Attack())
        {
            My_is_Attack = true;
        }
        else
        {
            My_is_Attack = false;
        }
        // UpdatePage fills or hides all sections first; RefreshPanel then queues the re-layout of
        // the buttons and the table.
        UpdatePage();
        RefreshPanel();
    }

    private void RefreshPanel()
    {
        // Three null entries go into GameMgr's queue ahead of the layout callback, so Reposition
        // is not called immediately from inside Init. The callback tests m_GridBtns and m_Grid
        // with Unity's null check because Dispose may have nulled them by the time it runs. The
        // table is repositioned before the scroll view is reset so the reset works on the new
        // layout.
        GameMgr.Instance.Enqueue(null);
        GameMgr.Instance.Enqueue(null);
        GameMgr.Instance.Enqueue(null);
        GameMgr.Instance.Enqueue(() =>
        {
            if (m_GridBtns)
            {
                m_GridBtns.Reposition();
            }

            if (m_Grid)
            {
                m_Grid.GetComponent<UITable>().Reposition();
                m_Grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
            }
        });
    }

    /// <summary>
    /// 更新布局 文字信息
    /// </summary>
    private void UpdatePage()
    {
        // Builds the target link text with NGUI markup. For example, kingdom 3 at 120,45 gives
        // [u][0A28B6]K:3 X:120 Y:45[-][/u], which is inserted into the ui_report_2 format.
        string str = string.Format("[0A28B6]K:{0} X:{1} Y:{2}[-]", m_cur_email_info.target_kindid, m_cur_email_info.target_pox_x, m_cur_email_info.target_pox_y);
        string str_link = string.Format("[u]{0}[/u]", str);
        getChild("TitleReport/Btn_address").GetComponent<UILabel>().text = string.Format(I18N.T("ui_report_2"), str_link);
        // The stamp goes to DateTimeUtil.GetServerTime as a string. The result is converted to
        // local time and printed as month/day/year with 24-hour time.
        getChild("TitleReport/lbl_time").GetComponent<UILabel>().text = DateTimeUtil.GetServerTime(m_cur_email_info.time_stamp.ToString()).ToLocalTime().ToString("MM/dd/yyyy HH:mm:ss");
        m_Grid.transform.FindChild("BattleReport/bg01/lbl_des").GetComponent<UILabel>().text = m_cur_email_info.email_title;
        m_Grid.transform.FindChild("BattleReport/spr_army").GetComponent<UISprite>().spriteName = m_cur_email_info.email_Pic;
        // The collect star shows one of two sprites depending on whether the mail is collected;
        // Collect_email_Btn passes the same flag on.
        if (m_cur_email_info.isCollceted)
        {
            m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing02";
        }
        else
        {
            m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing01";
        }

        // Chained assignment: all five anchor slots end up referencing m_ReportDes.
        Top_Anchor_Tagert[0] =
            Top_Anchor_Tagert[1] =
                Top_Anchor_Tagert[2] =
                    Top_Anchor_Tagert[3] =
                        Top_Anchor_Tagert[4] =
                            m_ReportDes;

        // Sections are shown or hidden before Normalize, so Normalize acts on their final state.
        Judge_Show_Detial();

        // Normalize sets each section's local x to 0 and keeps y and z, so every block sits at x 0
        // inside the table whether it is shown or hidden.
        var Tips = m_Grid.transform.FindChild("Tips").gameObject;
        Normalize(Tips);
        Normalize(m_Resoure);
        var Prop = m_Grid.transform.FindChild("Prop").gameObject;
        Normalize(Prop);
        var Relic = m_Grid.transform.FindChild("Relic").gameObject;
        Normalize(Relic);
        var HeroExp = m_Grid.transform.FindChild("HeroExp").gameObject;
        Normalize(HeroExp);
        var HeroArrest = m_Grid.transform.FindChild("HeroArrest").gameObject;
        Normalize(HeroArrest);
    }

    private void Judge_Show_Detial()
    {
        // Sub type 27 shows only the tips block and hides every detail section. Any other sub type
        // shows both army panels and the detail button, then starts the chain at InitResour, which
        // continues through InitArmy.
        if (m_cur_email_info.Email_Sub_Type == 27)
        {
            Show_Tips();
        }
        else
        {
            m_Grid.transform.FindChild("Tips").gameObject.SetActive(false);
            m_MyArmyReport.gameObject.SetActive(true);
            m_EnemyArmyReport.gameObject.SetActive(true);
            m_Btn_detial.gameObject.SetActive(true);
            // The share button reappears only when the read flag is false, matching the hide rule
            // in Init.
            m_Btn_Share.gameObject.SetActive(!NetMgr.Instance.UINetEmailMsgNew.read);
            InitResour();
        }
    }

    private void Show_Tips()
    {
        // Overwrites the report title that UpdatePage set from email_title.
        m_Grid.transform.FindChild("BattleReport/bg01/lbl_des").GetComponent<UILabel>().text = I18N.T("mail_29");
        var Tips = m_Grid.transform.FindChild("Tips").gameObject;
        Tips.gameObject.SetActive(true);
        getElement<UILabel>(m_Grid.transform, "Tips/lbl_des").text = I18N.T("mail_28");
        // Hide skips null or inactive objects, so these checks and the calls below cost nothing
        // when a node is already hidden.
        if (m_Btn_detial)
        {
            Hide(m_Btn_detial.gameObject);
        }
        if (m_Btn_Share)
        {
            Hide(m_Btn_Share.gameObject);
        }

        Hide(m_Resoure);
        var Prop = m_Grid.transform.FindChild("Prop").gameObject;
        Hide(Prop);
        var Relic = m_Grid.transform.FindChild("Relic").gameObject;
        Hide(Relic);
        var HeroExp = m_Grid.transform.FindChild("HeroExp").gameObject;
        Hide(HeroExp);
        var HeroArrest = m_Grid.transform.FindChild("HeroArrest").gameObject;
        Hide(HeroArrest);
        Hide(m_MyArmyReport.gameObject);
        Hide(m_EnemyArmyReport.gameObject);
        // Show_Tips queues its own re-layout; Init's RefreshPanel call then queues another one
        // after it.
        RefreshPanel();
    }

    void Normalize(GameObject go)
    {
        var pos = go.transform.localPosition;
        go.transform.localPosition = new Vector3(0, pos.y, pos.z);
    }

    /// <summary>
    /// Deactivates only a live, active object; null or already inactive objects are left alone.
    /// </summary>
    void Hide(GameObject go)
    {
        if (go && go.activeSelf)
            go.SetActive(false);
    }

    /// <summary>
    /// Lists resources gained or lost. Both sides use the same rows, and only the sign and color
    /// tag differ: an attacker sees each count prefixed with "+", anyone else with "-". With no
    /// resources the block is hidden. Either way it calls Init_Prop, so the section chain always
    /// continues.
    /// </summary>
    private void InitResour()
    {
        int lenght = m_cur_email_info.get_resource.Count;
        if (lenght > 0)
        {
            m_Resoure.SetActive(true);
            getElement<UILabel>(m_Resoure.transform, "lbl_des").text = I18N.T("mail_5_resources");
            if (My_is_Attack)
            {
                if (m_ResGrid)
                {
                    // Clears the grid's existing rows before refilling it, so rows from a mail
                    // shown earlier through UpdateMail are not kept.
                    m_ResGrid.RemoveAllChildImmediate(0);
                }
                for (int i = 0; i < lenght; ++i)
                {
                    Init_Resitem(i, "003d11", "+");
                }
            }
            else
            {
                if (m_ResGrid)
                {
                    m_ResGrid.RemoveAllChildImmediate(0);
                }
                for (int i = 0; i < lenght; ++i)
                {
                    Init_Resitem(i, "FF2200", "-");
                }
            }
            // repositionNow asks the NGUI grid to lay out its new children on its next update
            // instead of at once.
            m_ResGrid.GetComponent<UIGrid>().repositionNow = true;
        }
        else
        {
            m_Resoure.SetActive(false);
        }
        Init_Prop();
    }

    /// <summary>
    /// Item rows always get the "+" sign, whichever side the viewer is on. Nodes are looked up here
    /// on each call rather than cached in InitFields. The template is hidden before any clone is
    /// made, and the method always hands on to Init_Relic.
    /// </summary>
    private void Init_Prop()
    {
        m_Prop = m_Grid.transform.FindChild("Prop");
        m_Prop_Grid = m_Prop.FindChild("ResGrid");
        m_Prop_item = m_Prop.FindChild("Propitem");
        m_Prop_item.SetActive(false);
        if (m_cur_email_info.get_material.Count > 0)
        {
            m_Prop.gameObject.SetActive(true);
            getElement<UILabel>(m_Prop, "lbl_des").text = I18N.T("item_info_1");
            if (m_Prop_Grid)
            {
                m_Prop_Grid.RemoveAllChildImmediate(0);
            }
            for (int i = 0; i < m_cur_email_info.get_material.Count; ++i)
            {
                Transform Res_Item = m_Prop_item.InstantiateObj();
                // Init_Material_Item fills the cloned row with the item data, the two color tags
                // and the sign before the row joins the grid.
                Init_Material_Item(Res_Item, m_cur_email_info.get_material[i], "381600", "003d11", "+");
                Res_Item.SetGridChild(m_Prop_Grid);
            }
            m_Prop_Grid.GetComponent<UIGrid>().repositionNow = true;
        }
        else
        {
            m_Prop.gameObject.SetActive(false);
        }
        Init_Relic();
    }

    private void Init_Relic()
    {
        // Each relic row reads icon, level and name from the relic_attribute table, keyed by
        // Matial_id as a string. The level drives both the quality frame through Utils.GetQ and
        // the caption. For example, level 3 with name key k gives "Lv3" followed by the
        // translation of k. The caption key above depends on My_is_Attack.
        m_Relic = m_Grid.transform.FindChild("Relic");
        m_Relic_Grid = m_Relic.FindChild("ResGrid");
        m_Relic_item = m_Relic.FindChild("Propitem");
        m_Relic_item.SetActive(false);
        if (m_cur_email_info.get_Relics.Count > 0)
        {
            m_Relic.gameObject.SetActive(true);
            if (My_is_Attack)
            {
                getElement<UILabel>(m_Relic, "lbl_des").text = I18N.T("relic_9");
            }
            else
            {
                getElement<UILabel>(m_Relic, "lbl_des").text = I18N.T("relic_10");
            }
            int lenght = m_cur_email_info.get_Relics.Count;

            var Attr_Table_Config = ConfigMgr.Instance.getTable("relic_attribute");
            if (m_Relic_Grid)
            {
                m_Relic_Grid.RemoveAllChildImmediate(0);
            }

            for (int i = 0; i < m_cur_email_info.get_Relics.Count; ++i)
            {
                Transform Res_Item = m_Relic_item.InstantiateObj();
                getElement<UISprite>(Res_Item, "spr_icon").spriteName = Attr_Table_Config[m_cur_email_info.get_Relics[i].Matial_id.ToString()]["icon"];
                getElement<UISprite>(Res_Item, "spr_icon/Bg").spriteName = Utils.GetQ(Attr_Table_Config[m_cur_email_info.get_Relics[i].Matial_id.ToString()]["level"]);
                getElement<UILabel>(Res_Item, "lbl_name").text = string.Format("Lv{0}{1}", Attr_Table_Config[m_cur_email_info.get_Relics[i].Matial_id.ToString()]["level"], I18N.T(Attr_Table_Config[m_cur_email_info.get_Relics[i].Matial_id.ToString()]["name"]));
                // The expiry line is the relic_4 text, a space, and the End_use_Time value passed
                // through DateTimeUtil.GetServerTime and printed as month/day/year with 24-hour
                // time.
                getElement<UILabel>(Res_Item, "lbl_Time").text = string.Format("{0} {1}", I18N.T("relic_4"), DateTimeUtil.GetServerTime(m_cur_email_info.get_Relics[i].End_use_Time).ToString("MM/dd/yyyy HH:mm:ss"));
                Res_Item.SetGridChild(m_Relic_Grid);
            }
            m_Relic_Grid.GetComponent<UIGrid>().repositionNow = true;
        }
        else
        {
            m_Relic.gameObject.SetActive(false);
        }
        Init_Hero();
    }

    /// <summary>
    /// Shows experience only for the viewer's own side: attacker hero and hero_exp_Attack when
    /// My_is_Attack is true, otherwise defender hero and hero_exp_defense. An empty or null hero
    /// name hides the block. An amount of 12500 prints as "+12,500".
    /// </summary>
    private void Init_Hero()
    {
        m_Hero_Exp = m_Grid.transform.FindChild("HeroExp");
        if (My_is_Attack)
        {
            if (string.IsNullOrEmpty(m_cur_email_info.A_Hero_Name))
            {
                m_Hero_Exp.gameObject.SetActive(false);
            }
            else
            {
                m_Hero_Exp.gameObject.SetActive(true);
                getElement<UILabel>(m_Hero_Exp, "lbl_des").text = I18N.T("btn_city_17");
                getElement<UILabel>(m_Hero_Exp, "Exp/lbl_name").text = string.Format("{0}({1})", I18N.T("ui_report_28"), m_cur_email_info.A_Hero_Name);
                getElement<UILabel>(m_Hero_Exp, "Exp/lbl_count").text = string.Format("+{0:N0}", (m_cur_email_info.hero_exp_Attack));
            }
        }
        else
        {
            if (string.IsNullOrEmpty(m_cur_email_info.D_Hero_Name))
            {
                m_Hero_Exp.gameObject.SetActive(false);
            }
            else
            {
                m_Hero_Exp.gameObject.SetActive(true);
                getElement<UILabel>(m_Hero_Exp, "lbl_des").text = I18N.T("btn_city_17");
                getElement<UILabel>(m_Hero_Exp, "Exp/lbl_name").text = string.Format("{0}({1})", I18N.T("ui_report_28"), m_cur_email_info.D_Hero_Name);
                getElement<UILabel>(m_Hero_Exp, "Exp/lbl_count").text = string.Format("+{0:N0}", (m_cur_email_info.hero_exp_defense));
            }
        }
        InitArrest();
    }

    private void InitArrest()
    {
        m_Hero_Arrest = m_Grid.transform.FindChild("HeroArrest");
        // A positive ArrestHeroID shows the captured hero's avatar and name; zero or below hides
        // the block. The result text uses prison_2 for the attacker and prison_2_1 otherwise.
        if (m_cur_email_info.ArrestHeroID > 0)
        {
            m_Hero_Arrest.gameObject.SetActive(true);
            getElement<UILabel>(m_Hero_Arrest, "lbl_des").text = I18N.T("prison_1");

            getElement<UISprite>(m_Hero_Arrest, "Exp/spr_exp").spriteName = FGetTableValue.Get_Player_Avatar_Info(m_cur_email_info.ArrestFaceIcon, "icon");
            getElement<UILabel>(m_Hero_Arrest, "Exp/lbl_name").text = m_cur_email_info.ArrestName;
            getElement<UILabel>(m_Hero_Arrest, "Exp/lbl_count").text = !My_is_Attack ? I18N.T("prison_2_1") : I18N.T("prison_2");
        }
        else
        {
            m_Hero_Arrest.gameObject.SetActive(false);
        }
        InitArmy();
    }

    /// <summary>
    /// Maps attacker and defender data onto the two panels. The A_ locals always carry attacker
    /// data and the D_ locals defender data, but which panel and template pair each side gets
    /// depends on My_is_Attack, so the viewer's side always lands in m_MyArmyReport with the _L
    /// templates. Each panel has sections des1 to des6. After both sides are filled, des4 to des6
    /// are sized from the shared A_ heights so the two columns line up.
    /// </summary>
    private void InitArmy()
    {
        Transform A_grid_parent = null;
        Transform A_item_parent_template = null;
        UILabel A_item_name_template = null;
        UILabel A_item_count_template = null;

        Transform D_grid_parent = null;
        Transform D_item_parent_template = null;
        UILabel D_item_name_template = null;
        UILabel D_item_count_template = null;

        if (My_is_Attack)
        {
            // The header names the opponent: its player name, unless that name is empty or
            // battletype is 7, in which case its user name is used.
            if (m_cur_email_info.defense_player_name != string.Empty && m_cur_email_info.battletype != 7)
            {
                getElement<UILabel>("TitleReport/lbl_des").text = string.Format(I18N.T("ui_report_19"), m_cur_email_info.defense_player_name);
            }
            else
            {
                getElement<UILabel>("TitleReport/lbl_des").text = string.Format(I18N.T("ui_report_19"), m_cur_email_info.defense_user_name);
            }
            A_grid_parent = m_MyArmyReport;
            A_item_parent_template = m_lbl_ArmyReport_item_L;
            A_item_name_template = m_lbl_item_Name_L;
            A_item_count_template = m_lbl_item_Count_L;
            D_grid_parent = m_EnemyArmyReport;
            D_item_parent_template = m_lbl_ArmyReport_item_R;
            D_item_name_template = m_lbl_item_Name_R;
            D_item_count_template = m_lbl_item_Count_R;
        }
        else
        {
            if (m_cur_email_info.attack_player_name != string.Empty && m_cur_email_info.battletype != 7)
            {
                getElement<UILabel>("TitleReport/lbl_des").text = string.Format(I18N.T("ui_report_20"), m_cur_email_info.attack_player_name);
            }
            else
            {
                getElement<UILabel>("TitleReport/lbl_des").text = string.Format(I18N.T("ui_report_20"), m_cur_email_info.attack_user_name);
            }
            A_grid_parent = m_EnemyArmyReport;
            A_item_parent_template = m_lbl_ArmyReport_item_R;
            A_item_name_template = m_lbl_item_Name_R;
            A_item_count_template = m_lbl_item_Count_R;
            D_grid_parent = m_MyArmyReport;
            D_item_parent_template = m_lbl_ArmyReport_item_L;
            D_item_name_template = m_lbl_item_Name_L;
            D_item_count_template = m_lbl_item_Count_L;

        }

        // The attacker panel title always uses attack_user_name, whichever panel it lands in.
        getElement<UILabel>(A_grid_parent, "des1/lbl_Title").text = m_cur_email_info.attack_user_name;
        // Builds the attacker's origin link from DataMgr.CKingID and the attack_from coordinates,
        // wrapped in an NGUI color tag and an underline.
        string str = string.Format("[061FB6]{0}[-]", "K:" + DataMgr.CKingID + "X:" + m_cur_email_info.attack_from_x.ToString() + " Y:" + m_cur_email_info.attack_from_y.ToString());
        getElement<UILabel>(A_grid_parent, "des1/Btn_address").text = string.Format("[u]{0}[/u]", str);
        if (m_cur_email_info.battletype == 7)
        {
            getElement<UISprite>(A_grid_parent, "des1/spr_icon").spriteName = "Email_Tribes";
        }
        else
        {
            getElement<UISprite>(A_grid_parent, "des1/spr_icon").spriteName = FGetTableValue.Get_Player_Avatar_Info(m_cur_email_info.attack_icon_id, "icon");
        }
        // A power of 0 prints the ui_report_22 text instead of a number; any other value is
        // printed with separators, for example 1500000 as 1,500,000.
        if (m_cur_email_info.power_attack == 0)
        {
            getElement<UILabel>(A_grid_parent, "des1/lbl_strength").text = string.Format("[{0}]{1}:[-] [{2}]{3}[-]", "381600", I18N.T("ui_report_6"), "FF2200", I18N.T("ui_report_22"));
        }
        else
        {
            getElement<UILabel>(A_grid_parent, "des1/lbl_strength").text = string.Format("[{0}]{1}:[-] [{2}]{3:N0}[-]", "381600", I18N.T("ui_report_6"), "FF2200", m_cur_email_info.power_attack);
        }
        getElement<UILabel>(A_grid_parent, "des2/lbl_Title").text = I18N.T("ui_report_7");
        // Loss total is dead plus wounded plus trap losses minus TribeLost. For example, 100 + 50
        // + 10 - 20 gives "140". The TribeLost figure gets its own line only when it is positive.
        getElement<UILabel>(A_grid_parent, "des2/lbl_count").text = (m_cur_email_info.dead_attack + m_cur_email_info.wounded_attack + m_cur_email_info.A_Trap_lose - m_cur_email_info.TribeLost_attack).ToString("N0");
        if (m_cur_email_info.TribeLost_attack <= 0)
        {
            A_grid_parent.FindChild("des2/lbl_Trib_count").gameObject.SetActive(false);
        }
        else
        {
            getElement<UILabel>(A_grid_parent, "des2/lbl_Trib_count").text = string.Format(I18N.T("mail_40"), m_cur_email_info.TribeLost_attack);
        }
        // The caption key is swapped per side, so the viewer's own column and the opponent's
        // column carry different captions.
        if (My_is_Attack)
        {
            getElement<UILabel>(A_grid_parent, "des3/lbl_Title").text = I18N.T("ui_report_8");
        }
        else
        {
            getElement<UILabel>(A_grid_parent, "des3/lbl_Title").text = I18N.T("ui_report_8_1");
        }
        var A_des3_Grid = getElement<UIGrid>(A_grid_parent, "des3/Grid");
        if (A_des3_Grid)
        {
            A_des3_Grid.transform.RemoveAllChildImmediate(0);
        }
        // Rows are added in a fixed order: total, wounded, dead, left, trap losses, people lost.
        // The first argument selects the ui_report_ key for each caption.
        Init_Common_label(9, m_cur_email_info.Total_Army_attack, A_des3_Grid.transform, A_item_parent_template, A_item_name_template, A_item_count_template);
        Init_Common_label(10, m_cur_email_info.wounded_attack, A_des3_Grid.transform, A_item_parent_template, A_item_name_template, A_item_count_template);
        Init_Common_label(11, m_cur_email_info.dead_attack, A_des3_Grid.transform, A_item_parent_template, A_item_name_template, A_item_count_template);
        Init_Common_label(12, m_cur_email_info.left_attack, A_des3_Grid.transform, A_item_parent_template, A_item_name_template, A_item_count_template);
        Init_Common_label(29, m_cur_email_info.A_Trap_lose, A_des3_Grid.transform, A_item_parent_template, A_item_name_template, A_item_count_template);
        Init_Common_label(23, m_cur_email_info.A_people_lose, A_des3_Grid.transform, A_item_parent_template, A_item_name_template, A_item_count_template);
        A_des3_Grid.repositionNow = true;
        getElement<UILabel>(A_grid_parent, "des4/lbl_Title").text = I18N.T("ui_report_24");
        // With no attacker hero, the buff grid is hidden and the ui_report_25 label is shown in
        // its place.
        if (string.IsNullOrEmpty(m_cur_email_info.A_Hero_Name))
        {
            A_grid_parent.FindChild("des4/Grid").gameObject.SetActive(false);
            getElement<UILabel>(A_grid_parent, "des4/lbl_None").text = I18N.T("ui_report_25");
            getElement<UILabel>(A_grid_parent, "des4/lbl_None").gameObject.SetActive(true);
        }
        else
        {
            var A_des4_Grid = getElement<UIGrid>(A_grid_parent, "des4/Grid");
            if (A_des4_Grid)
            {
                A_des4_Grid.gameObject.SetActive(true);
            }
            getElement<UILabel>(A_grid_parent, "des4/lbl_None").gameObject.SetActive(false);
            // The hero name label lives inside the des4 grid. That grid is cleared with argument
            // 1, unlike the other grids, which use 0.
            getElement<UILabel>(A_des4_Grid.transform, "lbl_Hero_Name").text = m_cur_email_info.A_Hero_Name;
            if (A_des4_Grid)
            {
                A_des4_Grid.transform.RemoveAllChildImmediate(1);
            }
            for (int i = 0; i < m_cur_email_info.A_hero_buff_list.Count; ++i)
            {
                // The buff caption key is "b_" plus _Name. The value is _Count divided by 100 with
                // two decimals, so 1250 shows as "+12.50%". Text is written into the shared
                // template just before each clone.
                A_item_name_template.text = string.Format("[{0}]{1:N0}[-]", "381600", I18N.T(string.Format("b_{0}", m_cur_email_info.A_hero_buff_list[i]._Name)));
                A_item_count_template.text = string.Format("[{0}]+{1:N2}%[-]", "003d11", m_cur_email_info.A_hero_buff_list[i]._Count / 100.0f);
                Transform Hero_Item = A_item_parent_template.InstantiateObj();
                Hero_Item.SetGridChild(A_des4_Grid.transform);
            }
            A_des4_Grid.repositionNow = true;
            // More than four buffs make the section taller by 26 for each extra row; for example,
            // 6 buffs give 52.
            if (m_cur_email_info.A_hero_buff_list.Count > 4)
            {
                A_hero_Grid_Height = (m_cur_email_info.A_hero_buff_list.Count - 4) * Army_Item_Height;
            }
        }

        getElement<UILabel>(A_grid_parent, "des5/lbl_Title").text = I18N.T("ui_report_26");
        if (m_cur_email_info.A_fight_buff_list.Count > 0)
        {
            var A_des5_Grid = getElement<UIGrid>(A_grid_parent, "des5/Grid");
            if (A_des5_Grid)
            {
                A_des5_Grid.gameObject.SetActive(true);
            }
            getElement<UILabel>(A_grid_parent, "des5/lbl_None").gameObject.SetActive(false);
            if (A_des5_Grid)
            {
                A_des5_Grid.transform.RemoveAllChildImmediate(0);
            }
            for (int i = 0; i < m_cur_email_info.A_fight_buff_list.Count; ++i)
            {
                A_item_name_template.text = string.Format("[{0}]{1:N0}[-]", "381600", I18N.T(string.Format("b_{0}", m_cur_email_info.A_fight_buff_list[i]._Name)));
                A_item_count_template.text = string.Format("[{0}]+{1:N2}%[-]", "003d11", m_cur_email_info.A_fight_buff_list[i]._Count / 100.0f);
                Transform Fight_Item = A_item_parent_template.InstantiateObj();
                Fight_Item.SetGridChild(A_des5_Grid.transform);
            }
            A_des5_Grid.repositionNow = true;
            // Fight buffs get five rows free; 7 entries give (7 - 5) × 26 = 52.
            if (m_cur_email_info.A_fight_buff_list.Count > 5)
            {
                A_fight_Grid_Height = (m_cur_email_info.A_fight_buff_list.Count - 5) * Army_Item_Height;
            }
        }

        else
        {
            A_grid_parent.FindChild("des5/Grid").gameObject.SetActive(false);
            getElement<UILabel>(A_grid_parent, "des5/lbl_None").text = I18N.T("ui_report_27");
            getElement<UILabel>(A_grid_parent, "des5/lbl_None").gameObject.SetActive(true);
        }

        getElement<UILabel>(A_grid_parent, "des6/lbl_Title").text = I18N.T("mail_23");
        if (m_cur_email_info.A_Magic_list.Count > 0)
        {
            var A_des6_Grid = getElement<UIGrid>(A_grid_parent, "des6/Grid");
            if (A_des6_Grid)
            {
                A_des6_Grid.gameObject.SetActive(true);
            }
            getElement<UILabel>(A_grid_parent, "des6/lbl_None").gameObject.SetActive(false);
            if (A_des6_Grid)
            {
                A_des6_Grid.transform.RemoveAllChildImmediate(0);
            }
            // Init_Magic_label fills one row per magic id through the same shared templates; more
            // than five entries add height the same way as fight buffs.
            Init_Magic_label(m_cur_email_info.A_Magic_list, A_des6_Grid.transform, A_item_parent_template, A_item_name_template, A_item_count_template);
            A_des6_Grid.repositionNow = true;
            if (m_cur_email_info.A_Magic_list.Count > 5)
            {
                A_magic_Grid_Height = (m_cur_email_info.A_Magic_list.Count - 5) * Army_Item_Height;
            }
        }
        else
        {
            A_grid_parent.FindChild("des6/Grid").gameObject.SetActive(false);
            getElement<UILabel>(A_grid_parent, "des6/lbl_None").text = I18N.T("mail_24");
            getElement<UILabel>(A_grid_parent, "des6/lbl_None").gameObject.SetActive(true);
        }


        // The defender panel title always uses defense_user_name.
        getElement<UILabel>(D_grid_parent, "des1/lbl_Title").text = m_cur_email_info.defense_user_name;

        // The defender icon depends on battletype. Types 1 and 2 use the player avatar, falling
        // back to avatar id 1 when the id is 0 or below. Types 4 and 5 use fixed sprites. Type 6
        // uses the union sprite when a league tag exists, otherwise the icon from map_zone_node
        // keyed by defense_user_id. Type 7 uses the avatar. Any other type leaves the sprite as it
        // was.
        switch (m_cur_email_info.battletype)
        {
            case 1:
            case 2:
                if (m_cur_email_info.defense_icon_id <= 0)
                {
                    getElement<UISprite>(D_grid_parent, "des1/spr_icon").spriteName = FGetTableValue.Get_Player_Avatar_Info(1, "icon");
                }
                else
                {
                    getElement<UISprite>(D_grid_parent, "des1/spr_icon").spriteName = FGetTableValue.Get_Player_Avatar_Info(m_cur_email_info.defense_icon_id, "icon");
                }

                break;
            case 4:
                getElement<UISprite>(D_grid_parent, "des1/spr_icon").spriteName = "Email_Tribes";
                break;
            case 5:
                getElement<UISprite>(D_grid_parent, "des1/spr_icon").spriteName = "Email_Union";
                break;
            case 6://(联盟领地)
                if (!string.IsNullOrEmpty(m_cur_email_info.defense_league_tag))
                {
                    getElement<UISprite>(D_grid_parent, "des1/spr_icon").spriteName = "Email_Union";
                }
                else
                {
                    getElement<UISprite>(D_grid_parent, "des1/spr_icon").spriteName = ConfigMgr.Instance.getValue(m_cur_email_info.defense_user_id.ToString(), "icon", "map_zone_node", true);
                }

                break;
            case 7://圣物战斗图标
                getElement<UISprite>(D_grid_parent, "des1/spr_icon").spriteName = FGetTableValue.Get_Player_Avatar_Info(m_cur_email_info.defense_icon_id, "icon");
                break;
        }

        str = string.Format("[061FB6]{0}[-]", "K:" + DataMgr.CKingID + "X:" + m_cur_email_info.defense_from_x.ToString() + " Y:" + m_cur_email_info.defense_from_y.ToString());

        getElement<UILabel>(D_grid_parent, "des1/Btn_address").text = string.Format("[u]{0}[/u]", str);
        if (m_cur_email_info.power_defense == 0)
        {
            getElement<UILabel>(D_grid_parent, "des1/lbl_strength").text = string.Format("[{0}]{1}:[-] [{2}]{3}[-]", "381600", I18N.T("ui_report_6"), "FF2200", I18N.T("ui_report_22"));
        }
        else
        {
            getElement<UILabel>(D_grid_parent, "des1/lbl_strength").text = string.Format("[{0}]{1}:[-] [{2}]{3:N0}[-]", "381600", I18N.T("ui_report_6"), "FF2200", m_cur_email_info.power_defense);
        }
        getElement<UILabel>(D_grid_parent, "des2/lbl_Title").text = I18N.T("ui_report_7");
        // Same loss rule as the attacker: dead plus wounded plus trap losses minus
        // TribeLost_defense.
        getElement<UILabel>(D_grid_parent, "des2/lbl_count").text = (m_cur_email_info.dead_defense + m_cur_email_info.wounded_defense + m_cur_email_info.D_Trap_lose - m_cur_email_info.TribeLost_defense).ToString("N0");
        if (m_cur_email_info.TribeLost_defense <= 0)
        {
            D_grid_parent.FindChild("des2/lbl_Trib_count").gameObject.SetActive(false);
        }
        else
        {
            getElement<UILabel>(D_grid_parent, "des2/lbl_Trib_count").text = string.Format(I18N.T("mail_40"), m_cur_email_info.TribeLost_defense);
        }
        if (My_is_Attack)
        {
            getElement<UILabel>(D_grid_parent, "des3/lbl_Title").text = I18N.T("ui_report_8_1");
        }
        else
        {
            getElement<UILabel>(D_grid_parent, "des3/lbl_Title").text = I18N.T("ui_report_8");
        }
        var D_grid_des3 = getElement<UIGrid>(D_grid_parent, "des3/Grid");
        if (D_grid_des3)
        {
            D_grid_des3.transform.RemoveAllChildImmediate(0);
        }
        Init_Common_label(9, m_cur_email_info.Total_Army_defense, D_grid_des3.transform, D_item_parent_template, D_item_name_template, D_item_count_template);
        Init_Common_label(10, m_cur_email_info.wounded_defense, D_grid_des3.transform, D_item_parent_template, D_item_name_template, D_item_count_template);
        Init_Common_label(11, m_cur_email_info.dead_defense, D_grid_des3.transform, D_item_parent_template, D_item_name_template, D_item_count_template);
        Init_Common_label(12, m_cur_email_info.left_defense, D_grid_des3.transform, D_item_parent_template, D_item_name_template, D_item_count_template);
        Init_Common_label(29, m_cur_email_info.D_Trap_lose, D_grid_des3.transform, D_item_parent_template, D_item_name_template, D_item_count_template);
        // For battletype 5 the last defender row is ui_report_30 with people_defense instead of
        // ui_report_23 with D_people_lose.
        if (m_cur_email_info.battletype == 5)//攻击联盟要塞
        {
            Init_Common_label(30, m_cur_email_info.people_defense, D_grid_des3.transform, D_item_parent_template, D_item_name_template, D_item_count_template);
        }
        else
        {
            Init_Common_label(23, m_cur_email_info.D_people_lose, D_grid_des3.transform, D_item_parent_template, D_item_name_template, D_item_count_template);
        }
        D_grid_des3.repositionNow = true;

        getElement<UILabel>(D_grid_parent, "des4/lbl_Title").text = I18N.T("ui_report_24");
        if (string.IsNullOrEmpty(m_cur_email_info.D_Hero_Name))
        {
            D_grid_parent.FindChild("des4/Grid").gameObject.SetActive(false);
            getElement<UILabel>(D_grid_parent, "des4/lbl_None").text = I18N.T("ui_report_25");
            getElement<UILabel>(D_grid_parent, "des4/lbl_None").gameObject.SetActive(true);
        }
        else
        {
            var D_grid_des4 = getElement<UIGrid>(D_grid_parent, "des4/Grid");
            if (D_grid_des4)
            {
                D_grid_des4.gameObject.SetActive(true);
                D_grid_des4.transform.RemoveAllChildImmediate(1);
            }
            getElement<UILabel>(D_grid_parent, "des4/lbl_None").gameObject.SetActive(false);
            getElement<UILabel>(D_grid_des4.transform, "lbl_Hero_Name").text = m_cur_email_info.D_Hero_Name;
            for (int i = 0; i < m_cur_email_info.D_hero_buff_list.Count; ++i)
            {
                D_item_name_template.text = string.Format("[{0}]{1:N0}[-]", "381600", I18N.T(string.Format("b_{0}", m_cur_email_info.D_hero_buff_list[i]._Name)));
                D_item_count_template.text = string.Format("[{0}]+{1:N2}%[-]", "003d11", m_cur_email_info.D_hero_buff_list[i]._Count / 100.0f);
                Transform Hero_Item = D_item_parent_template.InstantiateObj();
                Hero_Item.SetGridChild(D_grid_des4.transform);
            }
            D_grid_des4.repositionNow = true;
            if (m_cur_email_info.D_hero_buff_list.Count > 4)
            {
                D_hero_Grid_Height = (m_cur_email_info.D_hero_buff_list.Count - 4) * Army_Item_Height;
            }

            // A_hero_Grid_Height is raised to the defender's value only inside this branch, so
            // when the defender has no hero the attacker's value stands alone.
            if (D_hero_Grid_Height > A_hero_Grid_Height)
            {
                A_hero_Grid_Height = D_hero_Grid_Height;
            }
        }

        // Both columns get the same des4 size. For example, attacker 6 buffs (52) and defender 8
        // buffs (104) make both widgets 304 high and both backgrounds 264.
        var D4_Widget = D_grid_parent.FindChild("des4").GetComponent<UIWidget>();
        D4_Widget.height = 200 + A_hero_Grid_Height;
        D_grid_parent.FindChild("des4/bg").GetComponent<UISprite>().height = 160 + A_hero_Grid_Height;

        var A4_Widget = A_grid_parent.FindChild("des4").GetComponent<UIWidget>();
        A4_Widget.height = 200 + A_hero_Grid_Height;
        A_grid_parent.FindChild("des4/bg").GetComponent<UISprite>().height = 160 + A_hero_Grid_Height;

        getElement<UILabel>(D_grid_parent, "des5/lbl_Title").text = I18N.T("ui_report_26");
        if (m_cur_email_info.D_fight_buff_list.Count > 0)
        {
            var D_grid_des5 = getElement<UIGrid>(D_grid_parent, "des5/Grid");
            if (D_grid_des5)
            {
                D_grid_des5.gameObject.SetActive(true);
                D_grid_des5.transform.RemoveAllChildImmediate(0);
            }
            getElement<UILabel>(D_grid_parent, "des5/lbl_None").gameObject.SetActive(false);

            for (int i = 0; i < m_cur_email_info.D_fight_buff_list.Count; ++i)
            {
                D_item_name_template.text = string.Format("[{0}]{1:N0}[-]", "381600", I18N.T(string.Format("b_{0}", m_cur_email_info.D_fight_buff_list[i]._Name)));
                D_item_count_template.text = string.Format("[{0}]+{1:N2}%[-]", "003d11", m_cur_email_info.D_fight_buff_list[i]._Count / 100.0f);
                Transform Fight_Item = D_item_parent_template.InstantiateObj();
                Fight_Item.SetGridChild(D_grid_des5.transform);
            }
            D_grid_des5.repositionNow = true;
            if (m_cur_email_info.D_fight_buff_list.Count > 5)
            {
                D_fight_Grid_Height = (m_cur_email_info.D_fight_buff_list.Count - 5) * Army_Item_Height;
            }
            if (D_fight_Grid_Height > A_fight_Grid_Height)
            {
                A_fight_Grid_Height = D_fight_Grid_Height;
            }
        }

        else
        {
            D_grid_parent.FindChild("des5/Grid").gameObject.SetActive(false);
            getElement<UILabel>(D_grid_parent, "des5/lbl_None").text = I18N.T("ui_report_27");
            getElement<UILabel>(D_grid_parent, "des5/lbl_None").gameObject.SetActive(true);
        }

        // des5 is sized through its anchors rather than its height: top +2, bottom -200 minus the
        // extra height plus 2. An extra height of 52 gives -250, and the background is set to 212.
        var A5_Widget = A_grid_parent.FindChild("des5").GetComponent<UIWidget>();
        A_grid_parent.FindChild("des5/bg").GetComponent<UISprite>().height = 160 + A_fight_Grid_Height;
        A5_Widget.topAnchor.absolute = 2;
        A5_Widget.bottomAnchor.absolute = -200 - A_fight_Grid_Height + 2;

        var D5_Widget = D_grid_parent.FindChild("des5").GetComponent<UIWidget>();
        // The defender's des5 uses the same A_fight_Grid_Height, which the defender branch has
        // already raised to the larger of the two sides.
        D_grid_parent.FindChild("des5/bg").GetComponent<UISprite>().height = 160 + A_fight_Grid_Height;
        D5_Widget.topAnchor.absolute = 2;
        D5_Widget.bottomAnchor.absolute = -200 - A_fight_Grid_Height + 2;

        getElement<UILabel>(D_grid_parent, "des6/lbl_Title").text = I18N.T("mail_23");
        if (m_cur_email_info.D_Magic_list.Count > 0)
        {
            var D_grid_des6 = getElement<UIGrid>(D_grid_parent, "des6/Grid");
            if (D_grid_des6)
            {
                D_grid_des6.gameObject.SetActive(true);
                D_grid_des6.transform.RemoveAllChildImmediate(0);
            }
            getElement<UILabel>(D_grid_parent, "des6/lbl_None").gameObject.SetActive(false);
            Init_Magic_label(m_cur_email_info.D_Magic_list, D_grid_des6.transform, D_item_parent_template, D_item_name_template, D_item_count_template);
            D_grid_des6.repositionNow = true;
            if (m_cur_email_info.D_Magic_list.Count > 5)
            {
                D_magic_Grid_Height = (m_cur_email_info.D_Magic_list.Count - 5) * Army_Item_Height;
            }
            if (D_magic_Grid_Height > A_magic_Grid_Height)
            {
                A_magic_Grid_Height = D_magic_Grid_Height;
            }
        }
        else
        {
            D_grid_parent.FindChild("des6/Grid").gameObject.SetActive(false);
            getElement<UILabel>(D_grid_parent, "des6/lbl_None").text = I18N.T("mail_24");
            getElement<UILabel>(D_grid_parent, "des6/lbl_None").gameObject.SetActive(true);
        }
        // des6 gets its height set directly, with top anchor +2 and bottom anchor 0, using the
        // shared magic height for both columns.
        var A6_Widget = A_grid_parent.FindChild("des6").GetComponent<UIWidget>();
        A6_Widget.height = 200 + A_magic_Grid_Height;
        A_grid_parent.FindChild("des6/bg").GetComponent<UISprite>().height = 160 + A_magic_Grid_Height;
        A6_Widget.topAnchor.absolute = 2;
        A6_Widget.bottomAnchor.absolute = 0;

        var D6_Widget = D_grid_parent.FindChild("des6").GetComponent<UIWidget>();
        D6_Widget.height = 200 + A_magic_Grid_Height;
        D_grid_parent.FindChild("des6/bg").GetComponent<UISprite>().height = 160 + A_magic_Grid_Height;
        D6_Widget.topAnchor.absolute = 2;
        D6_Widget.bottomAnchor.absolute = 0;

    }

    /// <summary>
    /// Writes the caption from ui_report_&lt;type&gt; and the count with thousands separators into
    /// the shared template labels, then clones the template into parent. The text must be set
    /// before InstantiateObj because the clone is taken from the template's current state. For
    /// example, type 10 with 2500 gives the ui_report_10 caption and [381600]2,500[-].
    /// </summary>
    private void Init_Common_label(int type, int cont_num, Transform parent, Transform _item, UILabel _name, UILabel _count)
    {
        _name.text = string.Format("[{0}]{1:N0}[-]", "381600", I18N.T(string.Format("ui_report_{0}", type)));
        _count.text = string.Format("[{0}]{1:N0}[-]", "381600", cont_num);
        Transform A_item_name_list = _item.InstantiateObj();
        A_item_name_list.SetGridChild(parent);
    }

    /// <summary>
    /// For each id, the magic_exp row supplies the skill key from its "tpye" column and the level.
    /// The magic_skill row for that key supplies the type and the name key. Types 1, 2 and 3 each
    /// set a different color tag on the name. Levels up to 9 are padded with two spaces ("LV  7");
    /// 10 and above print as "LV12". The level color is set for types 1 and 2 only. int.Parse
    /// throws a FormatException if a table value is not an integer.
    /// </summary>
    private void Init_Magic_label(List<int> _bufflist, Transform parent, Transform _item, UILabel _name, UILabel _count)
    {
        var magic_exp_table = ConfigMgr.Instance.getTable("magic_exp");
        var magic_skill_table = ConfigMgr.Instance.getTable("magic_skill");
        string temp_name = string.Empty;
        int lv = 0;
        int _type = 0;
        for (int i = 0; i < _bufflist.Count; ++i)
        {
            // The key read from magic_exp also indexes magic_skill and is parsed as an int for the
            // buff lookup, so it must be a numeric string.
            temp_name = magic_exp_table[_bufflist[i].ToString()]["tpye"];
            lv = int.Parse(magic_exp_table[_bufflist[i].ToString()]["lv"]);
            _type = int.Parse(magic_skill_table[temp_name]["type"]);
            switch (_type)
            {
                case 1:
                    _name.text = string.Format("[{0}]{1:N0}[-]", "4485ff", I18N.T(magic_skill_table[temp_name]["key_name"]));
                    break;
                case 2:
                    _name.text = string.Format("[{0}]{1:N0}[-]", "AE00CD", I18N.T(magic_skill_table[temp_name]["key_name"]));
                    break;
                case 3:
                    _name.text = string.Format("[{0}]{1:N0}[-]", "FFF300", I18N.T(magic_skill_table[temp_name]["key_name"]));
                    break;
            }
            var type_int = int.Parse(FGetTableValue.Get_Buff_Effect_Str(int.Parse(temp_name), "type"));
            var lv_str = string.Empty;
            if (lv <= 9)
            {
                lv_str = string.Format("LV  {0}", lv);
            }
            else
            {
                lv_str = string.Format("LV{0}", lv);
            }
            switch (_type)
            {
                case 1:
                    _count.text = string.Format("[{0}]{1:N0}[-]", "00F600", lv_str);
                    break;
                case 2:
                    _count.text = string.Format("[{0}]{1:N0}[-]", "FF2200", lv_str);
                    break;
                default:
                    _count.text = lv_str;
                    break;
            }

            Transform _item_template = _item.InstantiateObj();
            _item_template.SetGridChild(parent);
        }
    }

    /// <summary>
    /// Fills the single resource template from the item_bag table and clones it into ResGrid. An id
    /// of 0 or below logs an error and adds no row. A count of 1234 with the attacker arguments
    /// gives [003d11]+1,234[-].
    /// </summary>
    private void Init_Resitem(int num, string _color, string _tag)
    {
        if (m_cur_email_info.get_resource[num].Matial_id <= 0)
        {
            Log.E("资源的id为0");
            return;
        }
        m_Res_Icon.spriteName = FGetTableValue.Get_item_bag_Str(m_cur_email_info.get_resource[num].Matial_id, "icon_s");

        m_Res_Name.text = I18N.T(FGetTableValue.Get_item_bag_Str(m_cur_email_info.get_resource[num].Matial_id, "key_name"));
        m_Res_Count.text = string.Format("[{0}]{1}{2:N0}[-]", _color, _tag, m_cur_email_info.get_resource[num].count);
        Transform Res_Item = m_Resoureitem.InstantiateObj();
        Res_Item.SetGridChild(m_ResGrid);
    }

    /// <summary>
    /// Hides this page rather than closing it, and hands the same mail object to the detail page.
    /// </summary>
    private void OpenUIDetialReport()
    {
        UIMgr.Instance.Hide(EUIPage.UI_BattleReport);
        UIMgr.Instance.OpenWithObj(EUIPage.UI_DetialReport, m_cur_email_info);
    }



    /// <summary>
    /// Jumps to the battle target, using the same kingdom and coordinates as the title link.
    /// </summary>
    private void GoToWildLand_Targert()
    {
        Goto_Linkaddress_Base(m_cur_email_info.target_kindid, new Vctor2(m_cur_email_info.target_pox_x, m_cur_email_info.target_pox_y));
    }

    /// <summary>
    /// The My panel always holds the viewer's side, so its button goes to the attack origin when
    /// the viewer attacked and to the defense origin otherwise. The kingdom always comes from
    /// target_kindid.
    /// </summary>
    private void GoToWildLand_My()
    {
        if (My_is_Attack)
        {
            Goto_Linkaddress_Base(m_cur_email_info.target_kindid, new Vctor2(m_cur_email_info.attack_from_x, m_cur_email_info.attack_from_y));
        }
        else
        {
            Goto_Linkaddress_Base(m_cur_email_info.target_kindid, new Vctor2(m_cur_email_info.defense_from_x, m_cur_email_info.defense_from_y));
        }
    }

    /// <summary>
    /// Mirror of GoToWildLand_My: the opponent panel's coordinates.
    /// </summary>
    private void GoToWildLand_Eny()
    {
        if (My_is_Attack)
        {
            Goto_Linkaddress_Base(m_cur_email_info.target_kindid, new Vctor2(m_cur_email_info.defense_from_x, m_cur_email_info.defense_from_y));
        }
        else
        {
            Goto_Linkaddress_Base(m_cur_email_info.target_kindid, new Vctor2(m_cur_email_info.attack_from_x, m_cur_email_info.attack_from_y));
        }
    }

    private void Delete_email_Btn()
    {
        Delete_email_Base();
    }

    private void Collect_email_Btn()
    {
        // Passes the current collected state along with the mail id so the base handler can act on
        // it.
        Collect_email_Base(m_cur_email_info.email_id, m_cur_email_info.isCollceted);
    }

    private void Share_email()
    {
        // Sharing is blocked while the read flag is set, the same condition under which Init hides
        // the share button.
        if (NetMgr.Instance.UINetEmailMsgNew.read)
        {
            return;
        }
        // The chat flag carries the mail id, the title followed by "^", and "attacker VS defender"
        // built from the two user names.
        var flag = new ChatSytemData.ChatFlag()
        {
            flagType = ChatFlagType.WarCommunique,
            arg = m_cur_email_info.email_id,
            flagContent = string.Format("{0}^", m_cur_email_info.email_title),
            customContent = string.Format("{0} VS {1}", m_cur_email_info.attack_user_name, m_cur_email_info.defense_user_name),
        };
        UIMgr.Instance.OpenWithObj(EUIPage.UI_ChatShare, flag);

        // After the share page opens, the read flag and the shared user id are reset, then this
        // page and both mail pages close.
        NetMgr.Instance.UINetEmailMsgNew.read = false;
        NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID = 0;
        Close();
        UIMgr.Instance.Close(EUIPage.UI_Email_ReadEnter);
        UIMgr.Instance.Close(EUIPage.UI_Email_Total);

    }

    /// <summary>
    /// Clears UIEmail_ReadEnter.curKey before the base close.
    /// </summary>
    private void OnClosePanel()
    {
        UIEmail_ReadEnter.curKey = string.Empty;
        ClosePage_Base();
    }

    /// <summary>
    /// Checks the leader first, then each member, matching either the logged-in user id or the id
    /// of the user who shared the mail, and returns on the first match. With an empty member list
    /// only the leader test applies. For example, a viewer whose id appears in A_member_list gets
    /// true, so their side goes in the My panel.
    /// </summary>
    private bool Judge_Attack()
    {
        //队长是否是我
        if (m_cur_email_info.attack_user_id == DataMgr.Instance.UserData.UserId || NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID == m_cur_email_info.attack_user_id)
        {
            return true;
        }
        //成员是否有我
        for (int i = 0; i < m_cur_email_info.A_member_list.Count; ++i)
        {
            if (DataMgr.Instance.UserData.UserId == m_cur_email_info.A_member_list[i]._id || NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID == m_cur_email_info.A_member_list[i]._id)
            {
                return true;
            }
        }
        return false;
    }
}
