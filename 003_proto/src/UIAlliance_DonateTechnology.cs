/*
 * Lets a player donate silver to an alliance research tech by sending a march that carries the
 * silver. fillContent reads the chosen tech from the alliance data manager and the march arguments
 * passed to the page, and closes the page if those arguments are missing. Init_Tech fills the
 * effect labels and progress bar, Init_Donate works out the per-donation price and the largest
 * allowed donation, and InitSlider wires the slider and input box. Both controls write the shared
 * m_Ipt_Count and m_Ipt_Times, which Update_Num turns into previews and Btn_Send_Donate_Request
 * sends. The parent tech page is hidden while this page is open and shown again on return.
 */
using DG.Tweening;
using proto.new_message;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 联盟-捐赠-研发界面
/// </summary>
public class UIAlliance_DonateTechnology : UIBase
{
    /// <summary>
    /// Tech being donated to; OnUpdate_Alliance_Technology_Status assigns its tech_set_type after
    /// the server accepts it as the alliance target.
    /// </summary>
    AllianceTechnologyItemInfo m_info;
    /// <summary>
    /// March arguments for the donation: march time, target grid, march type and res_max, the most
    /// silver one march may carry.
    /// </summary>
    Alliance_Donate_Res_Info   m_Donate_info;
    /// <summary>
    /// Building level used as the row key when reading donate_base from union_build_academy.
    /// </summary>
    int                        m_Technology_build_Level;
    int                        m_time;
    Vctor2                     m_Tar_Grid;
    march_Type                 marchType;

    /// <summary>
    /// Silver on hand when the page opened; the silver label shows this minus the chosen amount.
    /// </summary>
    long m_Total_Res;
    /// <summary>
    /// First the lower of silver on hand and res_max, then rounded down to a whole number of priced
    /// donations that the tech can still absorb.
    /// </summary>
    long m_Max_Donate;
    /// <summary>
    /// Number of whole donations allowed, which is also the slider's highest stop.
    /// </summary>
    long m_Slider_NUmStep;
    /// <summary>
    /// Silver cost of one donation; each donation counts as one tech point.
    /// </summary>
    long m_Donate_Price;
    float m_Reward_Price;

    // 联盟科技系统特权加成
    float m_SysLeagueTechAdd;

    /// <summary>
    /// Silver amount derived from the slider position.
    /// </summary>
    long m_Sli_Count;
    /// <summary>
    /// Silver amount actually chosen and sent; always a multiple of m_Donate_Price once set by the
    /// slider or input.
    /// </summary>
    long m_Ipt_Count;
    /// <summary>
    /// Number of donations in m_Ipt_Count, i.e. tech points before any bonus.
    /// </summary>
    long m_Ipt_Times;

    /// <summary>
    /// Extra width added to the yellow preview bar; Init_Tech sets it from the current progress, so
    /// it is 0 at zero progress.
    /// </summary>
    int Add_with = 4;
    int bg_bar_with = 12;

    UILabel m_lbl_Sliver;
    UIButton Btn_Set_Targert;
    /// <summary>
    /// Full width of the yellow preview bar in pixels: (603 + 5) times the screen scale, e.g. 608
    /// at scale 1.
    /// </summary>
    int spr_Max_With;
    UISprite spr_Cur_Blue;
    UISprite spr_Add_Yellow;

    UILabel m_lbl_Donate;
    UILabel m_lbl_Tech;

    Transform m_prop;
    UILabel m_lbl_prop;
    UILabel m_lbl_prop_name;
    UISprite m_Spr_Icon;
    UISprite m_Spr_Icon_Box;

    UISlider m_slider;
    UISprite m_slider_Thumb;

    UILabel Lbl_des;

    UIButton m_Btn_Donate;

    UISlider sld_tech;

    public UIAlliance_DonateTechnology()
    {
    }

    /// <summary>
    /// Requests the prefab from the ui.ab bundle, with onLoadRes as the load callback.
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Alliance_DonateTechnologyUI");
    }

    protected override void fillContent()
    {
        m_info = DataMgr.Instance.AlliaCasDataMgr.chose_tech_info;
        // 邮件捐赠跳转，需要传递的参数
        m_Donate_info = GetArgData<Alliance_Donate_Res_Info>();
        // Without the march arguments no donation can be sent, so the page logs and closes at
        // once.
        if (m_Donate_info == null)
        {
            Log.E("打开界面时，传进来的参数是空的");
            this.Close();
            return;
        }
        m_time = m_Donate_info.march_time;
        m_Tar_Grid = m_Donate_info.target_grid;
        marchType = (march_Type)m_Donate_info.march_type;

        // The level read at key 6 of the castle's building table.
        m_Technology_build_Level = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[6];


        m_SysLeagueTechAdd = DataMgr.Instance.AlliaCasDataMgr.SysLeagueTechAdd;

        getElement<UILabel>("Top/Bg/lbl_Title").text = I18N.T("union_80");

        m_Total_Res = DataMgr.CurCastleInfo.Res_sliver.CurrentNum;
        m_lbl_Sliver = getElement<UILabel>("TopUpper_bg/lbl_sliver");
        m_lbl_Sliver.text = string.Format("{0}{1}", I18N.T("union_81"), m_Total_Res.ToString("N0"));

        //消耗时间
        UnityEngineExtends.Convert_time(m_time, getElement<UILabel>("Mid/Bottom/Btn_Donate/Lbl_Time"));
        //按键用文
        getElement<UILabel>("Mid/Bottom/Btn_Donate/Lbl_Donate").text = I18N.T("union_14");
        //按钮（在研究）
        m_Btn_Donate = getElement<UIButton>("Mid/Bottom/Btn_Donate");
        SetButtonClickEvent(m_Btn_Donate, Btn_Send_Donate_Request);
        // Disabled until Update_Num sees a positive amount.
        m_Btn_Donate.isEnabled = false;
        //按钮（返回—箭头）
        SetButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), Btn_Return);

        // Passes the press state to ExplainTips so the tip appears on press and goes away on
        // release; it is placed 25 left and 10 up from the help button's screen position.
        UIEventListener.Get(getElement<UIButton>("Mid/Bottom/Prop_item/Butoon_Help")).onPress = delegate(GameObject go, bool state)
        {
            Vector2 tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
            tipsPostion.x -= 25f;
            tipsPostion.y += 10f;
            UIMgr.Instance.ExplainTips(I18N.T("union_tips_research"), state, tipsPostion, false);
        };

        //消耗银币奖励联盟贡献度数据更新
        Init_Tech();

        // Order matters: Init_Tech creates the progress sprites and Init_Donate the prop labels
        // and price that InitSlider's first Update_Num call uses.
        Init_Donate();
        InitSlider();
        // Hides whichever tech page opened this one; Btn_Return shows it again.
        Show_Hide_Page(false);
    }

    protected override void afterFillContent()
    {
        // Set to 0 first and then to the real ratio, undoing the 0.001 that Init_Tech left on the
        // bar.
        sld_tech.value = 0f;
        sld_tech.value = (float)m_info.cur_Point / (float)m_info.pointneeds;
        // Blue bar drawn above the yellow preview, so only the part of the preview past current
        // progress stays visible.
        spr_Cur_Blue.depth = 6;
        spr_Add_Yellow.depth = 5;

        // The donate slider starts at zero even though Init_Donate set it to 0.5.
        m_slider.value = 0f;
        m_slider_Thumb.depth = 5;
    }

    /// <summary>
    /// The back key behaves the same as the arrow button.
    /// </summary>
    public override void ClickReturnBack()
    {
        Btn_Return();
    }


    // 这是研发科技条
    void Init_Tech()
    {
        // "Now" shows the effect of the previous research row (id - 1) and "Next" the effect of
        // this row.
        string strMinId = FGetTableValue.Get_Union_Research_string(m_info.id - 1, "effectID");
        string strMaxId = FGetTableValue.Get_Union_Research_string(m_info.id, "effectID");

        string smin = FGetTableValue.Get_Attribute_Id_string(strMinId, "value");
        string smax = FGetTableValue.Get_Attribute_Id_string(strMaxId, "value");

        string minType = FGetTableValue.Get_Attribute_Id_string(strMinId, "efffect_type");
        string maxType = FGetTableValue.Get_Attribute_Id_string(strMaxId, "efffect_type");

        // Effect type "2" is shown as a percentage, e.g. value 5 becomes "5%".
        if (minType == "2")
        {
            smin = smin + "%";
        }
        if (maxType == "2")
        {
            smax = smax + "%";
        }
        Transform mid = getChild("Mid/Upper");
        // Shown level is one below m_info.level, matching the "now" effect taken from the previous
        // row.
        this.getElement<UILabel>(mid, "Lbl_Level").text = (m_info.level - 1).ToString();
        this.getElement<UILabel>(mid, "Lbl_Name").text = m_info._name;
        this.getElement<UISprite>(mid, "Icon_technology").spriteName = m_info.icon_Name;
        this.getElement<UILabel>(mid, "Lbl_Now").text = I18N.T("union_83");
        // An empty previous effect id means no current effect, so "--" is shown.
        this.getElement<UILabel>(mid, "Lbl_Now1").text = strMinId != string.Empty ? smin : "--";
        this.getElement<UILabel>(mid, "Lbl_Next").text = I18N.T("union_84");
        this.getElement<UILabel>(mid, "Lbl_Next1").text = smax;
        this.getElement<UILabel>(mid, "Lbl_Describe").text = I18N.T(FGetTableValue.Get_Union_Research_string(m_info.id, "key_description"));

        Btn_Set_Targert = this.getElement<UIButton>(mid, "Butoon_donation");
        SetButtonClickEvent(Btn_Set_Targert, Set_Tech_As_Tartget);
        // A tech that is already the alliance target cannot be set again.
        if (m_info.tech_set_type == AllianceTechType.Target)
        {
            SetButtonDisable(Btn_Set_Targert, I18N.T("union_82"));
        }
        else
            SetButtonEnable(Btn_Set_Targert, I18N.T("union_82"));


        sld_tech = getElement<UISlider>(mid, "tech_sli");
        sld_tech.value = (float)m_info.cur_Point / (float)m_info.pointneeds;

        Lbl_des = getElement<UILabel>(mid, "tech_sli/Lbl_des");


        spr_Max_With = (int)((603f + 5f) * Constants.Screen_Scale);
        spr_Cur_Blue = getElement<UISprite>(mid, "tech_sli/Pro_Blue");
        spr_Add_Yellow = getElement<UISprite>(mid, "tech_sli/Thum_yellow/Pro_yellow");
        spr_Add_Yellow.gameObject.SetActive(false);

        // Example: progress 0.5 gives Add_with = 4 + (int)(0.5 * 12) = 10; progress 0 gives 0.
        if(this.sld_tech.value == 0)
        {
            this.Add_with = 0;
        }
        else {
            //假进度条 控制临时进度提升的频繁显示、消失问题
            this.Add_with =this.Add_with  +  (int) (this.sld_tech.value * bg_bar_with);
        }
        
        // Left near zero until afterFillContent sets the real value.
        sld_tech.value = 0.001f;
    }

    void Init_Donate()
    {
        Transform bottom = getChild("Mid/Bottom");

        m_lbl_Donate = this.getElement<UILabel>(bottom, "Donate_item/Lbl_number");
        this.getElement<UILabel>(bottom, "Donate_item/Lbl_name").text = I18N.T("donation_110");

        m_lbl_Tech = this.getElement<UILabel>(bottom, "Tech_item/Lbl_number");
        this.getElement<UILabel>(bottom, "Tech_item/Lbl_name").text = I18N.T("union_175");

        m_prop = bottom.FindChild("Prop_item");
        m_lbl_prop = this.getElement<UILabel>(bottom, "Prop_item/Lbl_number");
        m_lbl_prop_name = this.getElement<UILabel>(bottom, "Prop_item/Lbl_name");
        m_Spr_Icon = this.getElement<UISprite>(bottom, "Prop_item/Icon");
        m_Spr_Icon_Box = this.getElement<UISprite>(bottom, "Prop_item/Icon/Box");

        // 拉杆界面ui
        m_slider = this.getElement<UISlider>("SliderPanel/Slider");
        m_slider_Thumb = this.getElement<UISprite>("SliderPanel/Slider/Thumb");
        // Overwritten to 0 in afterFillContent.
        m_slider.value = 0.5f;

        //捐赠价格
        m_Donate_Price = long.Parse(ConfigMgr.Instance.getValue(m_Technology_build_Level, "donate_base", "union_build_academy"));
        //捐赠奖励系数
        m_Reward_Price = DataMgr.Instance.AlliaCasDataMgr.Donate_Silver_Ctri;
        //最大捐赠量
        m_Max_Donate = (m_Total_Res <= m_Donate_info.res_max) ? m_Total_Res : m_Donate_info.res_max;
        //捐赠次数（单位） 
        m_Slider_NUmStep = m_Max_Donate / m_Donate_Price;
        // Caps donations at the points still needed. Example: silver 10000, res_max 8000, price
        // 300 gives 8000 / 300 = 26; with 20 points left this becomes 20 and m_Max_Donate becomes
        // 6000.
        m_Slider_NUmStep = (m_Slider_NUmStep <= m_info.pointneeds - m_info.cur_Point) ? m_Slider_NUmStep : m_info.pointneeds - m_info.cur_Point;
        // 可捐赠的钱 = 对应次数 * 捐赠价格
        m_Max_Donate = m_Donate_Price * m_Slider_NUmStep;

        // One stop per donation count from 0 to m_Slider_NUmStep, e.g. 21 stops for 20 donations.
        m_slider.numberOfSteps = (int)m_Slider_NUmStep + 1;
    }

    void InitSlider()
    {
        UIInput inp = getElement<UIInput>("SliderPanel/Input_Num");
        UILabel lbl_num = inp.transform.FindChild("Lbl_num").GetComponent<UILabel>();
        // 进度条数据变化函数
        EventDelegate eventDelegate = new EventDelegate(this, "OnSliderChange");
        eventDelegate.parameters[0] = new EventDelegate.Parameter(m_slider);
        eventDelegate.parameters[1] = new EventDelegate.Parameter(inp);
        eventDelegate.parameters[2] = new EventDelegate.Parameter(lbl_num);
        m_slider.onChange.Add(eventDelegate);
        // 拉杆回车执行事件
        eventDelegate = new EventDelegate(this, "OnInputSubmit");
        eventDelegate.parameters[0] = new EventDelegate.Parameter(m_slider);
        eventDelegate.parameters[1] = new EventDelegate.Parameter(inp);
        eventDelegate.parameters[2] = new EventDelegate.Parameter(lbl_num);
        inp.onSubmit.Add(eventDelegate);

        // Too little silver or capacity for even one donation: both controls stay locked.
        if (m_Max_Donate < m_Donate_Price)
        {
            m_slider.enabled = false;
            inp.enabled = false;
        }
        else
        {
            // Draws the initial zero-amount state, which also keeps the donate button disabled.
            Update_Num();
        }

        // A tech_status of 0 locks the slider, the input and the donate button whatever the
        // amount.
        if (m_info.tech_status == 0)
        {
            m_slider.enabled = false;
            inp.enabled = false;
            m_Btn_Donate.isEnabled = false;
        }
    }

    // 拉动拉杆，数据会发生变化
    public void OnSliderChange(UISlider slider, UIInput input, UILabel _lbl_num)
    {
        // The slider value is a fraction of the rounded maximum, and stops are one price apart, so
        // the value is rounded to the nearest stop and that count of donations is priced.
        m_Sli_Count = (long)Mathf.Round(slider.value * m_Slider_NUmStep) * m_Donate_Price;

        // Mirrors the slider amount into the input box as a plain number so it can be edited and
        // parsed back.
        input.value = m_Sli_Count.ToString();
        _lbl_num.text = m_Sli_Count.ToString("N0");

        m_Ipt_Count = m_Sli_Count;
        m_Ipt_Times = m_Ipt_Count / m_Donate_Price;

        Update_Num();
    }

    // 回车执行的函数
    public void OnInputSubmit(UISlider slider, UIInput input, UILabel _lbl_num)
    {
        // An empty submission resets the slider to zero and returns without changing the amount.
        if (input.value == string.Empty)
        {
            slider.value = 0;
            return;
        }
        m_Ipt_Count = long.Parse(input.value);
        // Amounts above the maximum are clamped to m_Max_Donate, which is already a whole multiple
        // of the price.
        if (m_Ipt_Count > m_Max_Donate)
        {
            m_Ipt_Count = m_Max_Donate;
            m_Ipt_Times = m_Ipt_Count / m_Donate_Price;
        }
        else
        {
            // Smaller amounts are rounded down to whole donations, e.g. 1000 at price 300 gives 3
            // donations and 900 silver.
            m_Ipt_Times = m_Ipt_Count / m_Donate_Price;
            m_Ipt_Count = m_Donate_Price * m_Ipt_Times;
        }
        input.value = m_Ipt_Count.ToString();

        _lbl_num.text = m_Sli_Count.ToString("N0");
        // Moves the slider to the amount as a fraction of the maximum, e.g. 900 / 6000 = 0.15.
        slider.value = (float)m_Ipt_Count / (float)m_Max_Donate;

        Update_Num();

    }


    // 捐赠后奖励标签的改变。
    void Update_Num()
    {
        // Each guard returns before any label changes, leaving the previous preview on screen.
        if (m_info == null)
        {
            Log.ETag("alliance", "m_info is null");
            return;
        }
        else if (m_Donate_Price == 0)
        {
            Log.ETag("alliance", "m_Donate_Price is 0");
            return;
        }

        var sysInfo = DataMgr.Instance.AlliaCasDataMgr.Alliance_Tech_info;
        if (sysInfo == null)
        {
            Log.ETag("alliance", "DataMgr.Instance.AlliaCasDataMgr.Alliance_Tech_info is null");
            return;
        }

        // The bonus rate is cast to long before multiplying, so a fractional rate such as 0.5 adds
        // nothing.
        long sysTech = m_Ipt_Times * (long)m_SysLeagueTechAdd;

        long totalTech = m_Ipt_Times + sysTech;

        // Shows current points, green added points with bonus, and points needed, e.g.
        // "40(+30)/100".
        UiExtend.SetText(Lbl_des, string.Format("{0}[00f600](+{1:N0})[-]/{2}", m_info.cur_Point, totalTech, m_info.pointneeds));
        UiExtend.SetText(m_lbl_Sliver, string.Format("{0}{1}", I18N.T("union_81"), (m_Total_Res - m_Ipt_Count).ToString("N0")));
        // Contribution reward is silver over price times the coefficient, i.e. donations times
        // m_Reward_Price.
        UiExtend.SetText(m_lbl_Donate, string.Format("+{0:N0}", m_Ipt_Count * m_Reward_Price / m_Donate_Price));

        // The prop row stays hidden unless a branch below resolves a reward item.
        m_prop.SetActive(false);

        // Normal techs show plain points; Target and System techs may add a bonus figure and an
        // item reward.
        switch (m_info.tech_set_type)
        {
            case AllianceTechType.Normal:
                UiExtend.SetText(m_lbl_Tech, string.Format("+{0:N0}", m_Ipt_Times));
                break;
            case AllianceTechType.Target:
                UiExtend.SetText(m_lbl_Tech, string.Format("+{0:N0} (+{1:N0})", m_Ipt_Times, sysTech));

                // An item reward is shown only when this tech is the one in Alliance_Tech_info and
                // that entry names a reward item.
                if (sysInfo.id == m_info.id && sysInfo.reward_item != 0)    // 当为了加速的科技，并且有道具奖励时
                {
                    if (Mathf.Approximately(sysInfo.P_Reward_Need_Silver, 0))
                    {
                        Log.ETag("alliance", "DataMgr.Instance.AlliaCasDataMgr.Alliance_Tech_info P_Reward_Need_Silver is 0");
                        break;
                    }

                    // Item count preview is silver divided by the silver needed per item, to one
                    // decimal.
                    UiExtend.SetText(m_lbl_prop, string.Format("+{0:N1}", m_Ipt_Count / sysInfo.P_Reward_Need_Silver));
                    // The research goal table gives the item id as a string; an empty result
                    // leaves the prop row hidden.
                    string propstr = FGetTableValue.Get_Union_Research_Goal_string(sysInfo.reward_item, "item");//得到道具1000010,1000020,1000030,1000040
                    if (string.IsNullOrEmpty(propstr))
                    {
                        break;
                    }
                    int propint = int.Parse(propstr);
                    UiExtend.SetText(m_lbl_prop_name, ItemMgr.Instance.GetItemName(propint, ItemMgr.ItemType.backpack));
                    if (m_Spr_Icon)
                    {
                        m_Spr_Icon.spriteName = ItemMgr.Instance.GetItemIcon(propint, ItemMgr.ItemType.backpack);
                    }
                    if (m_Spr_Icon_Box)
                    {
                        m_Spr_Icon_Box.spriteName = ItemMgr.Instance.GetItemQuality(propint, ItemMgr.ItemType.backpack);
                    }

                    Utils.CreateItemCount(m_Spr_Icon_Box, ItemMgr.Instance.GetItemLine(propint, ItemMgr.ItemType.backpack));
                    m_prop.SetActive(true);
                }
                break;
            case AllianceTechType.System:
                //当有特权时，显示“+捐赠贡献度数值（+特权数值）”
                if (m_info.id == DataMgr.Instance.AlliaCasDataMgr.ID_Alliance_Tech)
                {
                    m_lbl_Tech.text = string.Format("+{0:N0} (+{1:N0})", m_Ipt_Times, m_Ipt_Times * m_SysLeagueTechAdd);
                }
                else
                {
                    m_lbl_Tech.text = string.Format("+{0:N0}", m_Ipt_Times);
                }

                // Here the silver per item comes from m_info itself, not from Alliance_Tech_info.
                m_lbl_prop.text = string.Format("+{0:N1}", m_Ipt_Count / m_info.P_Reward_Need_Silver);
                if (m_info.reward_item == 0)
                {
                    Log.E("系统科技的道具奖励id为0");
                    break;
                }
                if (m_info.reward_item == 0)
                {
                    Log.ETag("alliance", "m_info.reward_item is 0");
                    break;
                }
                string str_one = FGetTableValue.Get_Union_Research_Goal_string(m_info.reward_item, "item");//得到道具1000010,1000020,1000030,1000040
                if (string.IsNullOrEmpty(str_one))
                {
                    break;
                }
                int int_one = int.Parse(str_one);
                UiExtend.SetText(m_lbl_prop_name, ItemMgr.Instance.GetItemName(int_one, ItemMgr.ItemType.backpack));
                if (m_Spr_Icon)
                {
                    m_Spr_Icon.spriteName = ItemMgr.Instance.GetItemIcon(int_one, ItemMgr.ItemType.backpack);
                }
                if (m_Spr_Icon_Box)
                {
                    m_Spr_Icon_Box.spriteName = ItemMgr.Instance.GetItemQuality(int_one, ItemMgr.ItemType.backpack);
                }
                Utils.CreateItemCount(m_Spr_Icon_Box, ItemMgr.Instance.GetItemLine(int_one, ItemMgr.ItemType.backpack));
                m_prop.SetActive(true);

                break;
        }

        // pointneeds of 0 would divide by zero, so the bar width is then left unchanged.
        if (m_info.pointneeds != 0)  // 捐赠已满时除数为0
        {
            // Example: 20 donations, width 608, 100 points needed gives Add_with + 20 * 608 / 100
            // = Add_with + 121, using integer division.
            spr_Add_Yellow.width = Add_with + (int)(m_Ipt_Times * spr_Max_With / m_info.pointneeds);
        }

        // Zero amount: plain blue sprite, no yellow preview, donate disabled; any positive amount
        // switches all three.
        if (m_Ipt_Count <= 0)
        {
            spr_Cur_Blue.spriteName = "Pro_JinDuTiao_lianmeng";
            spr_Add_Yellow.gameObject.SetActive(false);
            m_Btn_Donate.isEnabled = false;
        }
        else
        {
            spr_Cur_Blue.spriteName = "Pro_JinDuTiao_lianmeng1";
            spr_Add_Yellow.gameObject.SetActive(true);
            m_Btn_Donate.isEnabled = true;
        }
    }

    //发送捐赠请求
    public void Btn_Send_Donate_Request()
    {
        // Nothing is sent for a zero amount.
        if (m_Ipt_Count <= 0)
        {
            return;
        }

        // One march carries one silver entry of m_Ipt_Count, with the march type and target grid
        // taken from the page arguments.
        marchinfo marchinfo_one = new marchinfo();


        //添加资源信息
        Collect_Res collect_info = new Collect_Res();
        collect_info.Rtype = Res_Type.sliver;
        collect_info.RCount = m_Ipt_Count;
        if (marchinfo_one.Rlist == null)
        {
            marchinfo_one.Rlist = new List<Collect_Res>();
        }

        marchinfo_one.Rlist.Add(collect_info);

        //行军类型
        marchinfo_one.MType = marchType;

        //目标坐标
        marchinfo_one.Target = m_Tar_Grid;

        if (marchinfo_one.Rlist != null && marchinfo_one.Rlist.Count > 0)
        {
            // The march time and tech id go with the march so the server can credit the right
            // tech.
            NetMgr.Instance.NetMsgAllianceCastle.Send_Map_march_Request(marchinfo_one, m_time, m_info.id);
        }

        // After a donation the tech pages are closed instead of shown again, so Btn_Return's
        // reshow is not used here.
        if(UIMgr.Instance.GetPage(EUIPage.UI_Alliance_TechnologyCalendar) != null)
        {
            UIMgr.Instance.Close(EUIPage.UI_Alliance_TechnologyCalendar);
        }
        if (UIMgr.Instance.GetPage(EUIPage.UI_Alliance_Technology) != null)
        {
            UIMgr.Instance.Close(EUIPage.UI_Alliance_Technology);
        }

        Close();

    }

    /// <summary>
    /// Asks for confirmation and, on the confirm result (1), asks the server to make this tech the
    /// alliance target.
    /// </summary>
    void Set_Tech_As_Tartget()  // 设为联盟目标
    {
        // 联盟阶级不够时不给点击，弹出提示
        if (DataMgr.Instance.UserData.LeagueRank < 4)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("union_88"), false);
            return;
        }

        UIMgr.Instance.PopupDialog((int ret) =>
        {
            if (ret == 1)
            {
                Set_League_Target_Tech_Request(m_info.id);
            }
        }, I18N.T("union_86"), I18N.T("research_btn_2"), I18N.T("magic_btn_4"), string.Format(I18N.T("union_87"), m_info._name));
    }

    void Set_League_Target_Tech_Request(int id)
    {
        // Blocks input until Set_League_Target_Tech_Response closes the block.
        UIMgr.Instance.OpenReqBlock();
        byte[] pkt = null;
        var pro = new proto.new_message.c2s_set_league_target_tech_request()
        {
            league_id = (uint)DataMgr.Instance.UserData.LeagueId,
            tech_id = (uint)id,
        };
        pkt = Serialize.GetProtocolBuffer<proto.new_message.c2s_set_league_target_tech_request>(pro);
        // The response arrives as raw bytes in Set_League_Target_Tech_Response.
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_set_league_target_tech_request, pkt, Set_League_Target_Tech_Response);
    }

    void Set_League_Target_Tech_Response(byte[] msg)
    {

        // Closed before deserializing so the block is lifted on both success and error.
        UIMgr.Instance.CloseReqBlock();
        var ret = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_set_league_target_tech_response>(msg);
        if (ret.error_code == 0)
        {
            // The cached list entry is matched by type against the returned tech and updated from
            // the server copy.
            AllianceTechnologyItemInfo temp = NetMgr.Instance.NetMsgAllianceCastle.AllianceTechnologyItems.Find(item => item._type == ret.league_tech.tech_type);
            if (temp != null)
            {
                temp.UpdateField(ret.league_tech);
            }
            // Marks the local tech as Target, disables the target button and relabels the points
            // with the bonus.
            OnUpdate_Alliance_Technology_Status(AllianceTechType.Target);
        }
        else
        {
            //设为目标科技失败
            UIMgr.Instance.PopupServerErrorDialog(null, ret.error_code);
        }

    }
    // 点击了返回
    void Btn_Return()
    {
        // Closes this page, then shows the page it hid on open.
        Close();
        Show_Hide_Page(true);
    }

    /// <summary>
    /// UIAlliance_TechnologyCalendar_Opened decides whether the calendar page or the tech list page
    /// is shown or hidden.
    /// </summary>
    void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
        {
            if (DataMgr.Instance.AlliaCasDataMgr.UIAlliance_TechnologyCalendar_Opened)
            {
                UIMgr.Instance.Show(EUIPage.UI_Alliance_TechnologyCalendar);
            }
            else
            {
                UIMgr.Instance.Show(EUIPage.UI_Alliance_Technology);
            }

        }
        else
        {
            if (DataMgr.Instance.AlliaCasDataMgr.UIAlliance_TechnologyCalendar_Opened)
            {
                UIMgr.Instance.Hide(EUIPage.UI_Alliance_TechnologyCalendar);
            }
            else
            {
                UIMgr.Instance.Hide(EUIPage.UI_Alliance_Technology);
            }

        }
    }
    /// <summary>
    /// Bonus points here use the float rate without truncation, unlike the long cast in Update_Num.
    /// </summary>
    void OnUpdate_Alliance_Technology_Status(AllianceTechType e)
    {
        m_info.tech_set_type = e;
        SetButtonDisable(Btn_Set_Targert, I18N.T("union_82"));

        m_lbl_Tech.text = string.Format("+{0:N0} (+{1:N0})", m_Ipt_Times, m_Ipt_Times * m_SysLeagueTechAdd);

    }
}
