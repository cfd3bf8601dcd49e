/*
 * Shows the player's alliance city screen: a top bar with alliance resources and power, the
 * alliance flag, and a middle panel chosen by the castle state. Open loads the UI asset bundle.
 * fillContent then reads the league id from the open argument, and InitFields builds every widget
 * from DataMgr. In state 0 the middle panel shows gold progress toward the castle cost with a
 * build or earn button. In state 2 it shows a people recovery countdown and a rebuild button that
 * may be time-locked, while states 1 and 3 hide the middle panel and show the alliance button with
 * an event badge. Per-second updates run through MonoBehaviour Invoke timers, which CancelInvoke
 * stops before the middle panel is rebuilt and on Dispose.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIAllianceCity : UIBase
{
    /// <summary>
    /// Read once in InitFields and changed later only by event codes 5 and 7. Init_Mid handles 0, 1
    /// and 3 together, and 2; any other value leaves the middle panel untouched.
    /// </summary>
    private int m_Castle_State;     // 城堡状态 （0 没有建立，1 建立中，2流亡）
    private int m_League_Id;        // 联盟ID

    private int m_League_Level;     // 联盟等级
    /// <summary>
    /// Denominator of the slider. In state 0 it holds the castle build cost instead of a people
    /// figure.
    /// </summary>
    private long m_LevelUp_Need_People; // 升级需求人口
    /// <summary>
    /// Numerator of the slider. In state 0 it holds LeagueGold instead of people.
    /// </summary>
    private long m_cur_People;  // 当前人口

    /// <summary>
    /// Added once per one-second tick by Update_Slider0, so it is used as an amount per second.
    /// </summary>
    private float m_people_recover;      // 当前人口恢复速度

    /// <summary>
    /// Equals m_people_recover times m_Add_Time; for example, a rate of 2.5 after 4 ticks gives 10.
    /// </summary>
    private float m_Add_Num;            // 增量
    /// <summary>
    /// Number of ticks counted since Update_People_Info last reset it to 0.
    /// </summary>
    private int m_Add_Time;             // 时间增量

    /// <summary>
    /// Seconds left until people reach m_Recover_Max. Update_Slider1 decrements it and stops when
    /// it is no longer positive.
    /// </summary>
    private int m_Recover_Need_Time;    // 恢复时间到最大人口
    private long m_Recover_Max;         // 恢复最大值

    // 联盟图标！
    private LeagueFlag_Item m_flag_icon;
    private Transform m_icon_flag;
    private UILabel m_lbl_Contri;           // 联盟贡献
    private UILabel m_lbl_exploit;          // 联盟功勋
    private UILabel m_lbl_Contract;         // 联盟外交契约
    private UILabel m_lbl_Gold;             // 联盟繁荣度（联盟物资）
    private UILabel m_lbl_Power;            // 联盟实力

    // 状态提示文字
    private UILabel m_lbl_People;           // 当前人口
    private UISlider m_sld_People;          // 恢复进度条
    private UILabel m_lbl_Des;              // 恢复文字
    private UILabel m_lbl_Time;             // 恢复时间

    private Transform m_Tips;        // 状态提示
    private Transform m_Mid;         // 中间文字信息
    private Transform m_Mid_Tips;    // 中间文字信息提示

    // 创建城堡
    private UIButton m_Bnt_Build;

    private UILabel m_Btn_Time;
    private UILabel m_Btn_des;

    // UI
    private UIButton m_Bnt_UI;

    //alliance
    private UIButton m_Btn_Alliance;
    private GameObject m_Alliance_WC_spr;
    private UILabel m_Alliance_WC_Num;
    /// <summary>
    /// Seconds left before rebuilding is allowed, counted down by Update_Btn_Time.
    /// </summary>
    private int m_Creat_Lock_Time;    // 锁定时间
    #region 自带
    private readonly string UIAssetName = "Alliance_CityUI";

    public UIAllianceCity()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The asset loads asynchronously, and onLoadRes receives the loaded objects.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab" ,UIAssetName);
    }

    public override void ClickReturnBack()
    {
        Enter_MainUI();
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
        // Runs after the base handler has processed the loaded objects.
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EGameEvent.Event_SceneMgr_ResetScene, true));
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<int>(EGameEvent.Event_User_Alliance_City_Update, Update_Allince_City_Info);
        EventMgr.Instance.AddEventListener<bool>(EGameEvent.Event_User_Alliance_Flag_Update, Event_Update_Flag_State);
        EventMgr.Instance.AddEventListener<EButton>(EGameEvent.Event_Button_Click_Num, Update_War_Count_Event);
    }

    protected override void fillContent()
    {
        // Marks this screen as open; Dispose clears it again.
        DataMgr.Instance.AlliaCasDataMgr.Alliance_City_Opened = true;

        // The league id passed when the page was opened; Enter_MainUI forwards it to the alliance
        // main page.
        m_League_Id = GetArgData<int>();
        InitFields();
    }
    
    protected override void handleLanguage()
    {
        SetButtonText("Btn_Alliance/Icon_black", "Lbl", "btn_union_details");
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(EGameEvent.Event_User_Alliance_City_Update, Update_Allince_City_Info);
        EventMgr.Instance.RemoveEventListener<bool>(EGameEvent.Event_User_Alliance_Flag_Update, Event_Update_Flag_State);
        EventMgr.Instance.RemoveEventListener<EButton>(EGameEvent.Event_Button_Click_Num, Update_War_Count_Event);
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        // Stops every repeating and pending Invoke on this object before the widget fields below
        // are set to null.
        CancelInvoke();
        DataMgr.Instance.AlliaCasDataMgr.Alliance_City_Opened = false;
        m_icon_flag = null;
        m_flag_icon = null;
        m_lbl_Contri = null;
        m_lbl_exploit = null;
        m_lbl_Contract = null;
        m_lbl_Gold = null;
        m_lbl_Power = null;
        // 状态提示文字
        m_lbl_People = null;
        m_sld_People = null;
        m_lbl_Des = null;
        m_lbl_Time = null;
        m_Tips = null;
        m_Mid = null;
        m_Mid_Tips = null;
        // 创建城堡
        m_Bnt_Build = null;
        // UI
        m_Bnt_UI = null;

        base.Dispose();
    }
    #endregion
    #region 隔壁城联盟
    private void LookAllianceScene()
    {
        // If no object with this name exists, nothing happens. Otherwise the alliance scene's drag
        // is disabled, the field of view is set to its minimum and the camera is tilted to 50
        // degrees.
        GameObject obj = GameObject.Find("AllianceCamera");
        if (obj)
        {
            AllianceSceneMgr sceneMgr = obj.GetComponent<AllianceSceneMgr>();
            sceneMgr.m_Drag_Alliance.enabled = false;
            sceneMgr.m_AllianCamera.fieldOfView = sceneMgr.minFoeldOfView;
            sceneMgr.transform.localRotation = Quaternion.Euler(50, 0, 0);
        }
    }
    #endregion

    #region 界面组件初始化
    private void InitFields()
    {
        // Only states 0, 1, 2 and 3 are handled further on; the log text lists their meanings.
        m_Castle_State = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State;
        Log.I("guide", "alliance", "联盟状态为:{0}(0 没创建 1 创建 2 流亡 3重建中)", m_Castle_State);
        // 联盟标志
        m_icon_flag = getChild("Top/AllianceFlag/Icon_Flag");
        // Adds a new LeagueFlag_Item component to the FlagItem child each time InitFields runs.
        m_flag_icon = m_icon_flag.FindChild("FlagItem").gameObject.AddComponent<LeagueFlag_Item>();
        
        m_Btn_Alliance = getElement<UIButton>("Btn_Alliance");
        SetButtonClickEvent(m_Btn_Alliance, Enter_MainUI);
        m_Alliance_WC_spr = m_Btn_Alliance.transform.FindChild("State/sprNum").gameObject;
        m_Alliance_WC_Num = m_Alliance_WC_spr.transform.FindChild("lbl_Num").GetComponent<UILabel>();
        m_Alliance_WC_spr.SetActive(false);

        // Stays hidden until Init_Mid shows it for states 1 and 3.
        m_Btn_Alliance.gameObject.SetActive(false);
        // 提示
        m_Tips = getChild("Tips");
        m_Tips.SetActive(false);

        Transform tips2 = getChild("Tips2");
        // In state 1 the guide text is shown once, and a timer registered with a delay of 3 hides
        // it again.
        if (m_Castle_State == 1)
        {
            var lbl_Info = getElement<UILabel>(tips2, "lbl_Info");
            lbl_Info.text = I18N.T("player_guide_130");
            // 提示
            tips2.SetActive(true);
            TimerMgr.Instance.AddTimer(() =>
            {
                tips2.SetActive(false);
                return false;
            }, 3);
        }
        else
        {
            tips2.SetActive(false);
        }

        m_Mid = getChild("Mid");

        // 联盟实力
        Init_Top();
        Init_Mid();
        // The flag is set up after a 0.2 second delay. Init_Flag reads the logo sprite's draw
        // call, then schedules Rinit_Flag a further 0.2 seconds later.
        Invoke("Init_Flag", 0.2f);
    }
    #endregion

    private void Init_Flag()
    {
        // Flag layers are given a render queue three above the logo's current draw call.
        int render_queue = m_icon_flag.FindChild("FlagItem/logo").GetComponent<UISprite>().drawCall.renderQueue + 3;
        m_flag_icon.InitFields(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueFlag, render_queue);
        Invoke("Rinit_Flag", 0.2f);
    }
    private void Rinit_Flag()
    {
        m_icon_flag.FindChild("FlagItem/Effect").gameObject.SetActive(true);
    }

    private void ClickAllianceRes(Transform go)
    {
        UIMgr.Instance.Open(EUIPage.UI_Resource_List_Pop);
    }

    #region 顶部信息 和 场景信息
    private void Init_Top()
    {
        SetButtonClickEvent(getChild("Top/AllianceFlag/Icon_Flag").GetComponent<UIButton>(), Enter_MainUI);
        SetButtonClickEvent(getChild("Top/Power/Strength").GetComponent<UIButton>(), Enter_StrengthPOP);
        // 实力
        Transform res = getChild("Top/Resource_Grid");
        // Every child of the resource grid opens the same resource list popup, whichever one is
        // clicked.
        for (int i = 0, count = res.childCount; i < count; i++)
        {
            UIEventListener.Get(res.GetChild(i)).onClickTransform = ClickAllianceRes;
        }

        m_lbl_Contri = res.FindChild("btn_Contribution/lbl_Count").GetComponent<UILabel>();
        m_lbl_exploit = res.FindChild("btn_MeritoriousService/lbl_Count").GetComponent<UILabel>();
        m_lbl_Gold = res.FindChild("btn_Stone/lbl_Count").GetComponent<UILabel>();
        m_lbl_Contract = res.FindChild("btn_Contract/lbl_Count").GetComponent<UILabel>();

        m_lbl_Power = getChild("Top/Power/Strength/lbl_Num").GetComponent<UILabel>();
        
        // These are initial values only; event codes 0 to 4 in Update_Allince_City_Info refresh
        // each label individually.
        m_lbl_Contri.text = UIUsefulTool.NumberFormat(DataMgr.Instance.UserData.AllianceConri);
        m_lbl_exploit.text = UIUsefulTool.NumberFormat(DataMgr.Instance.UserData.AllianceExplotit);
        m_lbl_Contract.text = UIUsefulTool.NumberFormat(DataMgr.Instance.LeagueData.UserLeagueInfo.leagueContract);
        m_lbl_Gold.text = UIUsefulTool.NumberFormat(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold);
        m_lbl_Power.text = UIUsefulTool.NumberFormat(DataMgr.Instance.LeagueData.UserLeagueInfo.LeaguePower);
    }
    #endregion


    #region 中间提示 创造城堡 或者 数据信息 显示
    /// <summary>
    /// Can run again from event codes 2 and 5, so it re-fetches children and rebinds button
    /// handlers each time.
    /// </summary>
    private void Init_Mid()
    {
        m_Mid.FindChild("Label_Name").GetComponent<UILabel>().text = I18N.T("union_59");
        switch (m_Castle_State)
        {
            case 0:
                // State 0 replaces the title text set just above with union_101 further down this
                // case.
                LookAllianceScene();
                m_Mid.gameObject.SetActive(true);
                m_Btn_Alliance.gameObject.SetActive(false);
                Init_Min_Panel();       // 状态提示
                Init_State0();          // 状态机0
                m_Mid.FindChild("Label_Name").GetComponent<UILabel>().text = I18N.T("union_101");
                break;
            case 1:
            case 3:
                m_Mid.gameObject.SetActive(false);
                m_Btn_Alliance.gameObject.SetActive(true);

                // Shows the event count badge straight away; Update_War_Count_Event refreshes it
                // on later button-count events.
                Upadte_War_Count();
                break;
            case 2:
                LookAllianceScene();
                m_Mid.gameObject.SetActive(true);
                m_Btn_Alliance.gameObject.SetActive(false);
                Init_Min_Panel();       // 状态提示
                Init_State1();          // 状态机1
                break;
            default:
                break;
        }
    }

    private void Init_Min_Panel()
    {
        m_Mid_Tips = m_Mid.FindChild("Tips_bg");
        m_lbl_People = m_Mid.FindChild("Slider/lbl_Info").GetComponent<UILabel>();
        m_lbl_Des = m_Mid.FindChild("Label_Des").GetComponent<UILabel>();
        m_sld_People = m_Mid.FindChild("Slider").GetComponent<UISlider>();
        m_lbl_Time = m_Mid.FindChild("Label_Time").GetComponent<UILabel>();

        m_Bnt_Build = m_Mid.FindChild("BtnCreat").GetComponent<UIButton>();

        m_Bnt_UI = m_Mid.FindChild("BtnSearch").GetComponent<UIButton>();
        m_Bnt_UI.transform.FindChild("Label").GetComponent<UILabel>().text = I18N.T("union_64");
        SetButtonClickEvent(m_Bnt_UI, Enter_MainUI);

        // Called last because it writes into the labels and slider looked up above.
        Update_People_Info();
    }

    /// <summary>
    /// 刷新人口信息 参数为空
    /// </summary>
    private void Update_People_Info()
    {
        m_League_Level = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLevel;
        // Called before the recovery rate and leaguePeople are read below, so that those reads
        // follow it.
        DataMgr.Instance.LeagueData.UserLeagueInfo.Count_League_People();
        m_people_recover = DataMgr.Instance.LeagueData.UserLeagueInfo.People_Recove_H_TO_S;

        // Below level 21 the target is the next level's "boom" value; from level 21 up it is the
        // current level's value. For example, level 5 reads row 6, and level 21 reads row 21.
        // long.Parse throws if the table string is not a number.
        if (m_League_Level < 21)
        {
            m_LevelUp_Need_People = long.Parse(FGetTableValue.Get_Alliance_Level_string(m_League_Level + 1, "boom"));
        }
        else
        {
            m_LevelUp_Need_People = long.Parse(FGetTableValue.Get_Alliance_Level_string(m_League_Level, "boom"));
        }

        m_cur_People = DataMgr.Instance.LeagueData.UserLeagueInfo.leaguePeople;


        // Reset on every call, so a rebuilt panel starts accumulating from zero.
        m_Add_Time = 0;
        m_Add_Num = 0;

        if (m_Castle_State != 2)
        {
            m_lbl_Des.gameObject.SetActive(false);
            m_lbl_Time.gameObject.SetActive(false);

            if (m_Castle_State == 0)
            {
                // State 0 reuses the people fields to show gold against the build cost as a static
                // snapshot, with no repeating timer.
                m_cur_People = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold;
                m_LevelUp_Need_People = DataMgr.Instance.AlliaCasDataMgr.Creat_Castle_Cost;
                Update_Slider();
            }
            else
            {
                InvokeRepeating("Update_Slider0", 0, 1);
            }
        }
        else
        {
            m_Recover_Max = DataMgr.Instance.LeagueData.UserLeagueInfo.Max_leaguePeople;
            if (m_people_recover > 0)
            {
                // The difference is divided by a float and the result truncated. For example, a
                // max of 1000, current 400 and a rate of 2 gives 300 seconds.
                m_Recover_Need_Time = (int)((m_Recover_Max - m_cur_People) / m_people_recover);
            }
            else
            {
                m_Recover_Need_Time = 0;
            }

            m_lbl_Des.text = I18N.T("union_60");
            m_lbl_Time.gameObject.SetActive(true);

            // Starts with no delay and repeats every second until Update_Slider1 cancels itself.
            InvokeRepeating("Update_Slider1", 0, 1);
        }

    }

    private void Update_Slider0()
    {
        // Recomputes the total from the tick count rather than adding to it. For example, current
        // 400 with a rate of 2 shows 406 on tick 3.
        m_Add_Time++;
        m_Add_Num = m_people_recover * m_Add_Time;

        m_lbl_People.text = string.Format("{0:N0}/{1:N0}", (m_cur_People + (long)m_Add_Num), m_LevelUp_Need_People);

        // Once the target is reached, the slider is clamped to full and the countdown is zeroed,
        // so Update_Slider1 stops on its check in the same tick.
        if (m_cur_People + (long)m_Add_Num >= m_LevelUp_Need_People)
        {
            m_Recover_Need_Time = 0;
            m_sld_People.value = 1;
        }
        else
        {
            m_sld_People.value = (float)(m_cur_People + (long)m_Add_Num) / (float)m_LevelUp_Need_People;
        }

    }

    private void Update_Slider()
    {
        m_cur_People = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold;
        m_LevelUp_Need_People = DataMgr.Instance.AlliaCasDataMgr.Creat_Castle_Cost;
        m_lbl_People.text = string.Format("{0:N0}/{1:N0}", m_cur_People, m_LevelUp_Need_People);
        // m_Add_Num is always 0 here because Update_People_Info resets it before calling this.
        m_sld_People.value = (float)(m_cur_People + (long)m_Add_Num) / (float)m_LevelUp_Need_People;
    }

    private void Update_Slider1()
    {
        // The order matters: decrement, refresh the slider (which may zero the counter), then
        // display or stop. Starting from 300, the first tick shows 299.
        m_Recover_Need_Time--;

        Update_Slider0();

        if (m_Recover_Need_Time > 0)
        {
            m_lbl_Time.text = UIUsefulTool.FormatTimeStr(m_Recover_Need_Time);
        }
        else
        {
            CancelInvoke("Update_Slider1");
            m_lbl_Des.gameObject.SetActive(false);
            m_lbl_Time.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 初始化状态
    /// </summary>
    private void Init_State0()
    {
        m_Mid_Tips.FindChild("Label").GetComponent<UILabel>().text = I18N.T("union_193");
        // The button's action is fixed by gold against cost at this moment. Event code 2 reruns
        // Init_Mid so the choice is made again when gold changes.
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold >= DataMgr.Instance.AlliaCasDataMgr.Creat_Castle_Cost)
        {
            m_Bnt_Build.transform.FindChild("Label").GetComponent<UILabel>().text = I18N.T("union_61");
            SetButtonClickEvent(m_Bnt_Build, Btn_Build_Castle);
        }
        else
        {
            m_Bnt_Build.transform.FindChild("Label").GetComponent<UILabel>().text = I18N.T("union_62");
            SetButtonClickEvent(m_Bnt_Build, Btn_Get_Gold);
        }
    }

    private void Init_State1()
    {
        Log.W("刷新流亡状态，联盟繁荣度为{0}", DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold);
        m_Mid_Tips.FindChild("Label").GetComponent<UILabel>().text = I18N.T("union_58");
        m_Bnt_Build.transform.FindChild("Label").GetComponent<UILabel>().text = I18N.T("union_63");
        SetButtonClickEvent(m_Bnt_Build, Btn_ReBuild_Castle);
        // 流亡时间
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_Exile_Time != 0)
        {
            DateTime time1 = DateTimeUtil.GetServerTime(DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_Exile_Time.ToString()); // 流亡的时候时间
            DateTime time2 = DateTimeUtil.GetCurrentServerUTCTime();                                                              // 当前时间

            m_Creat_Lock_Time = DataMgr.Instance.AlliaCasDataMgr.Caslte_Can_ReBuild_Time - (int)(time2 - time1).TotalSeconds;

            if (m_Creat_Lock_Time > 0)
            {
                m_Bnt_Build.isEnabled = false;
                m_Btn_des = getElement<UILabel>(m_Bnt_Build.transform, "Label_Des");
                m_Btn_des.text = I18N.T("union_174");
                m_Btn_des.gameObject.SetActive(true);
                m_Btn_Time = getElement<UILabel>(m_Bnt_Build.transform, "Label_Time");
                // m_Btn_Time is assigned before the repeating call so the first tick can write to
                // it.
                InvokeRepeating("Update_Btn_Time", 0, 1);
                m_Btn_Time.gameObject.SetActive(true);
            }
        }
    }

    private void Update_Btn_Time()
    {
        // Decrements before displaying, the same way Update_Slider1 does; at 0 or below the button
        // is enabled and the timer labels hidden.
        m_Creat_Lock_Time--;

        if (m_Creat_Lock_Time > 0)
        {
            m_Btn_Time.text = UIUsefulTool.FormatTimeStr(m_Creat_Lock_Time);
        }
        else
        {
            CancelInvoke("Update_Btn_Time");
            m_Bnt_Build.isEnabled = true;
            m_Btn_des.gameObject.SetActive(false);
            m_Btn_Time.gameObject.SetActive(false);
            m_Bnt_Build.transform.FindChild("Label_Des").gameObject.SetActive(true);
        }
    }
    #endregion

    /// <summary>
    /// 更新联盟旗帜
    /// </summary>
    /// <param name="e"></param>
    private void Event_Update_Flag_State(CoreEvent<bool> e)
    {
        m_flag_icon.Update_Flag_All(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueFlag);
    }
    /// <summary>
    /// 收到事件通知
    /// </summary>
    private void Update_Allince_City_Info(CoreEvent<int> e)
    {
        // Codes 0 to 4 refresh one top label each. Code 2 also rebuilds the middle panel because
        // gold drives the state 0 slider and button. Code 5 rebuilds only when the state becomes 0
        // or 2, code 7 prompts when exiled, and other codes are ignored.
        switch (e.Data)
        {
            case 0:
                m_lbl_Contri.text = UIUsefulTool.NumberFormat(DataMgr.Instance.UserData.AllianceConri);
                break;
            case 1:
                m_lbl_exploit.text = UIUsefulTool.NumberFormat(DataMgr.Instance.UserData.AllianceExplotit);
                break;
            case 2:
                m_lbl_Gold.text = UIUsefulTool.NumberFormat(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold);
                Log.W("更新联盟物资，当前的联盟城堡状态为{0}",m_Castle_State);
                // Cancels the running repeating timers before Init_Mid can start new ones, so
                // timers do not stack. m_Castle_State is not re-read here, so the last known state
                // is used.
                CancelInvoke();
                Init_Mid();
                break;
            case 3:
                m_lbl_Contract.text = UIUsefulTool.NumberFormat(DataMgr.Instance.LeagueData.UserLeagueInfo.leagueContract);
                break;
            case 4:
                m_lbl_Power.text = UIUsefulTool.NumberFormat(DataMgr.Instance.LeagueData.UserLeagueInfo.LeaguePower);
                break;
            case 5: // 刷新建造状态
                if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 0 || DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 2)
                {
                    m_Castle_State = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State;
                    CancelInvoke();
                    Init_Mid();
                }
                break;

            case 7: // 刷新联盟无城
                if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 2)
                {
                    UIMgr.Instance.PopupDialog(Goto_Castle_Pos, I18N.T("union_122"), I18N.T("research_16"), I18N.T("union_123"));
                    // Only the stored state changes here; the middle panel is not rebuilt until a
                    // later code 2 or 5 event.
                    m_Castle_State = 2;
                }
                break;
            default:
                break;
        }
    }

    private void Goto_Castle_Pos()
    {
        Log.DTag("net", "关闭转圈");
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        // Jumps to the alliance castle's kind id and position.
        UnityEngineExtends.Click_Btn_GotoTar(DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_KindID, DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_Pos, true);
    }

    private void Btn_Build_Castle()
    {
        // Rank stays 0 when UserData is null, so the check below rejects that case. The later
        // KingId access is therefore reached only when UserData is set.
        int rank = 0;
        if (DataMgr.Instance.UserData == null)
        {
            Log.ETag("user", "UserData is null");
        }
        else
        {
            rank = DataMgr.Instance.UserData.LeagueRank;
        }

        if (rank < 5)
        {
            UIMgr.Instance.PopupServerErrorDialog(null, (int)proto.new_message.error_id.error_id_league_rank);
            return;
        }

        UserCastleInfo castle = DataMgr.CurCastleInfo;

        // The flag is set before the position event is dispatched, and the panel closes half a
        // second later.
        DataMgr.Instance.CreateAllianceCity = true;

        Vctor3 v3 = new Vctor3(DataMgr.Instance.UserData.KingId, castle.Pos.x, castle.Pos.y);

        EventMgr.Instance.DispatchEvent(new CoreEvent<Vctor3>(EGameEvent.Event_Action_Alliance_Create_Pos, v3));
        Invoke("Close", 0.5f);
    }

    private void Btn_ReBuild_Castle()
    {
        NetMgr.Instance.NetMsgAllianceCastle.League_Castle_Rebuild_Request();
    }

    private void Btn_Get_Gold()
    {
        DailyTaskMgr.Instance.Get_Daily_Task_Request(TaskType.AllianceTask);
    }

    private void Enter_MainUI()
    {
        // Shared by the flag click, the alliance button, the search button and the return action;
        // it sets the guide flag before opening the main page.
        GuideMgr.Instance.isAllianceGuide = true;
        UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceMain,m_League_Id);
    }

    private void Enter_StrengthPOP()
    {
        UIMgr.Instance.Open(EUIPage.UI_Alliance_strengthPOP);
    }

    private void Update_War_Count_Event(CoreEvent<EButton> e)
    {
        Upadte_War_Count();
    }

    private void Upadte_War_Count()
    {
        // Badge shown only for a positive count; Format_Num is given a cap of 99 and an ellipsis
        // suffix.
        int count = DataMgr.Instance.LeagueData.UserLeagueInfo.Get_Total_Event();
        if (count > 0)
        {
            m_Alliance_WC_spr.SetActive(true);
            m_Alliance_WC_Num.text = count.Format_Num(99, "...");
        }
        else
        {
            m_Alliance_WC_spr.SetActive(false);
        }
    }
}
