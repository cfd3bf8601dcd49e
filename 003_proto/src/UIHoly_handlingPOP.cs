/*
 * Relic popup built from a Hand_Holy_Info passed as argument data. InitPage shows the relic icon
 * and name, then picks a layout by m_Type: 0 shows a fixed progress bar and a gather button, any
 * other value shows the occupying player plus a countdown and a count that Update_slider advances
 * once per second. Gather buttons go through Btn_Handing, which asks for confirmation on relics
 * above level 5 when the peace check does not return -1, before RealHanding opens march
 * preparation and closes. Dispose cancels the repeating tick.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIHoly_handlingPOP : UIBase
{
    #region Base UI
    #region properties

    private Hand_Holy_Info m_info;
    private UISprite m_Bg;
    /// <summary>
    /// Working copies of the info values; the per-second tick changes these, not m_info.
    /// </summary>
    private int m_left_time = 0;
    private int m_Total_time = 0;
    private UISlider m_slider_Time;
    private UILabel m_lbl_time;
   
    private float m_Add_per_Sec;
    private float m_cur_Count = 0;
    private float m_Total_Count = 0;
    private UISlider m_slider_Hand;
    private UILabel m_lbl_Hand;

    /// <summary>
    /// Background heights for the no-gather and gathering layouts.
    /// </summary>
    private int m_NoHand_Bg_Height = 425;
    private int m_HaveHand_Bg_Height = 640;
    #endregion
    public override void ClickReturnBack()
    {
        OnReturn();
    }
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);


        AssetsMgr.Instance.GetAsset(delegate(List<GameObject> gos)
        {
            onLoadRes(gos);
        }
        , "ui.ab", "Holy_handlingPOP");
    }

    protected override void fillContent()
    {
        // Without argument data the page stays empty and only an error is logged.
        m_info = this.GetArgData<Hand_Holy_Info>();

        if (m_info != null)
        {
            InitPage();
        }
        else
            Log.E("初始化界面失败");
    }



    public override void Dispose()
    {
        CancelInvoke();
        base.Dispose();
    }
    #endregion

    public void InitPage()
    {
        this.getElement<UILabel>("Bg/Title").text = I18N.T("relic_1");
        m_Bg = this.getElement<UISprite>("Bg");

        this.getElement<UISprite>("Icon_holy").spriteName=FGetTableValue.Get_Relic_Type_Icon_string(m_info.Relic_Type_id, "icon");
        this.getElement<UISprite>("Icon_holy/bg").spriteName = FGetTableValue.Get_Relic_Level_Bg_string(m_info.Relic_level);
        this.getElement<UILabel>("Icon_holy/Lbl_lv").text=FGetTableValue.Get_Relic_Name(m_info.Relic_Type_id,m_info.Relic_level);
        

        SetButtonClickEvent(this.getElement<UIButton>("mask"), OnReturn);



        // Only m_Type 0 uses the no-gather layout; every other value uses the gathering one.
        if (m_info.m_Type == 0)
            Init_No_Hand(m_info.cur_num,m_info.total_num);
        else
            Init_Have_Hand();
    }

    #region init 0
    private void Init_No_Hand(float _cur,float _Total)
    {

        m_Bg.height = m_NoHand_Bg_Height;
        Transform t_ = getChild("HandNo");
        t_.gameObject.SetActive(true);

        this.getElement<UILabel>(t_,"Btn/Lbl").text =I18N.T("relic_3");
        SetButtonClickEvent(this.getElement<UIButton>(t_,"Btn"), Btn_Handing);

        this.getElement<UILabel>(t_, "SliderItem/lbl_des").text = I18N.T("relic_2");

        // Fill ratio from current over total, e.g. 300 of 1200 gives 0.25.
        this.getElement<UISlider>(t_, "SliderItem").value = _cur / _Total;
        this.getElement<UILabel>(t_, "SliderItem/Lbl_num").text = string.Format("{0:N0}/{1:N0}",_cur,_Total);
    }
    #endregion

    #region Init 1

    private void Init_Have_Hand()
    {
        m_Bg.height = m_HaveHand_Bg_Height;

        Transform t_ = getChild("HandHave");

        t_.gameObject.SetActive(true);


        #region 初始化玩家信息（广播）
        FGetTableValue.SetPlayerHeadIconGroup(this.getElement<Transform>(t_,"Mid_info/Icon"), "icon", m_info.player_icon_id, m_info.vipLv);
        this.getElement<UILabel>(t_, "Mid_info/Icon/Lbl_lv").text = m_info.player_level.ToString();
        // A non-empty league tag is shown in brackets before the name, e.g. "(TAG)Name".
        if (m_info.league_tag != null && m_info.league_tag != string.Empty)
        {
            this.getElement<UILabel>(t_, "Mid_info/Lbl_name").text = string.Format("({0}){1}", m_info.league_tag, m_info.palyer_name);
        }
        else
        {
            this.getElement<UILabel>(t_, "Mid_info/Lbl_name").text = m_info.palyer_name;
         }
        this.getElement<UILabel>(t_, "Mid_info/Lbl_strength").text = string.Format("{0}{1:N0}",I18N.T("army_details_8"), m_info.palyer_strength);
        #endregion

        #region time
        m_slider_Time = this.getElement<UISlider>(t_, "slider_Time");
        m_lbl_time = this.getElement<UILabel>(t_, "slider_Time/Lbl_time");
        this.getElement<UILabel>(t_, "slider_Time/lbl_des").text = I18N.T("union_battle_25");
        #endregion
        #region Num
        m_slider_Hand = this.getElement<UISlider>(t_, "slider_Num");
        m_lbl_Hand = this.getElement<UILabel>(t_, "slider_Num/Lbl_num");
        this.getElement<UILabel>(t_, "slider_Num/lbl_des").text = I18N.T("relic_2");

        #endregion

        m_left_time = m_info.left_time;
        m_Total_time = m_info.total_time;
        m_Add_per_Sec = m_info.hand_speed;
        m_cur_Count = m_info.cur_num;
        m_Total_Count = m_info.total_num;
        // Zero delay runs the first tick at once, so a left_time of 60 already shows 59.
        InvokeRepeating("Update_slider", 0, 1f);

        // Type 1 shows a single close button; other nonzero types show a close button on the left
        // and a gather button on the right.
        if (m_info.m_Type == 1)
        {
            UIButton t_left = this.getElement<UIButton>(t_, "Btn_all/Btn_shut");
            this.getElement<UILabel>(t_left.transform, "Lbl").text = I18N.T("race_info_13");
            SetButtonClickEvent(t_left, OnReturn);
            t_left.gameObject.SetActive(true);
        }
        else
        {
            UIButton t_left = this.getElement<UIButton>(t_, "Btn_all/Btn_left");
            this.getElement<UILabel>(t_left.transform, "Lbl").text = I18N.T("research_btn_2");
            SetButtonClickEvent(t_left, OnReturn);
            t_left.gameObject.SetActive(true);


            UIButton t_right = this.getElement<UIButton>(t_, "Btn_all/Btn_right");
            this.getElement<UILabel>(t_right.transform, "Lbl").text = I18N.T("btn_world_10");
            SetButtonClickEvent(t_right, Btn_Handing);
            t_right.gameObject.SetActive(true);
        }
        
    }

    private void Update_slider()
    {
        // Counts down one second per tick and stops the repeat once it reaches 0, clamping there.
        m_left_time--;
        if (m_left_time <= 0)
        {
            m_left_time = 0;
            CancelInvoke("Update_slider");
        }
        // Elapsed fraction, e.g. total 100 with 40 left gives 0.6.
        m_slider_Time.value = (m_Total_time - m_left_time) / (float)m_Total_time;
        m_lbl_time.text = UIUsefulTool.FormatTimeStr(m_left_time);

        // Adds hand_speed each tick, e.g. 500 at speed 3 becomes 503 and shows "503/1,000" with
        // the bar at 0.503 for a total of 1000.
        m_cur_Count += m_Add_per_Sec;
        m_slider_Hand.value = m_cur_Count / m_Total_Count;
        m_lbl_Hand.text =  string.Format("{0:N0}/{1:N0}",m_cur_Count, m_Total_Count);
    }

    #endregion

    private void Btn_Handing()
    {
        //检测和平保护,等级大于5级需要二次确认
        int mRelic_level_ = m_info.Relic_level;
        // Only relics above level 5 get the confirmation; a result other than -1 from
        // Judge_Peace_Buff opens the dialog.
        if (mRelic_level_ > 5)
        {
            if (UIUsefulTool.Judge_Peace_Buff() != -1)
            {

                UIMgr.Instance.PopupDialog((select) =>
                {
                    // Only choice 1 continues to RealHanding; any other choice leaves the popup
                    // open.
                    if (select == 1)
                    {
                        RealHanding();
                    }

                }, I18N.T("alliance_administration_11_1"), I18N.T("research_btn_2"), I18N.T("research_16"), I18N.T("magic_prompt_4_1"));

            }
            else
            {
                RealHanding();
            }
        }
        else
        {
           
            RealHanding();
        }
    }
    private void RealHanding()
    {
        // Targets the kingdom and grid position of DataMgr's current point rather than fields of
        // m_info.
        march_pre_info m_info_March = new march_pre_info();
        m_info_March.m_type = march_Type.excavate_relic_go;
        m_info_March.KindomId = DataMgr.Instance.CSPointInfo.kingid;
        m_info_March.Pos = DataMgr.Instance.CSPointInfo.GridPos;
        // With no free march bar the player is told there is not enough army and the popup stays
        // open.
        if (DataMgr.Instance.HasNotFreeMarchBar())
        {
            UIMgr.Instance.ShowNotHaveEnoughArmy();
            return;

        }
        UIMgr.Instance.OpenWithObj(EUIPage.UI_marchPrepare, m_info_March);
        Close();
    }

    private void Btn_Fight()
    {
        Close();
    }

    private void OnReturn()
    {
        Close();
    }
}
