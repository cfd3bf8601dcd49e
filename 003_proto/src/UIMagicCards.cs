/*
 * Shows the current castle's magic cards in a three-column grid. The player can open a card's
 * upgrade page or, in ready mode, pick up to five unlocked cards into a ready bar and send that
 * list to the server. Open loads the MagicCardsUI prefab, and fillContent then builds the card id
 * list, the unlocked and locked lists and the first four rows. The remaining rows and the ready
 * bar follow 0.5 s later through Invoke. Event handlers then change card_State, which the code
 * uses as 0 locked, 1 idle, 2 after a send and 3 ready, and move each card's transform to the slot
 * given by its index in the active list: row index/3, column index%3. m_Show_Card (card id to grid
 * transform), m_ReadCardList and m_ReadCard_sortLsit (the ready bar) are shared by nearly every
 * method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
/// <summary>
/// Derives from UIBase. Most methods read fields that InitFields binds from the loaded prefab, so
/// they assume InitFields has already run.
/// </summary>
public class UIMagicCards : UIBase
{
    //UI_Magic_Card_Grid底面各控件
    //滚动条
    UIScrollBar m_Scroll_Bar;
    //滚动提示图片
    GameObject m_Tips;
    //是否是准备状态
    bool m_isCardReading = false;
    //准备栏高度
    float Ready_BG_Height;
    //卡片列表面板
    GameObject m_MagicCard_Grid;
    /// <summary>
    /// The bottom anchor of this panel is moved by Set_CardPanel and Hide_Ready_Panel so the card
    /// list leaves room for the ready bar while it is raised.
    /// </summary>
    UIPanel m_CardPanel;
    Transform m_MagicCard_all;
    UIGrid m_Grid_Card;
    //准备卡片列表面板
    GameObject m_ReadyCard_Grid;
    Transform m_ReadyCard_all;
    /// <summary>
    /// Reference point for ready-bar slots: slot i is offset by (i - 2) cell widths, so slot 2 sits
    /// on this transform and slots 0 to 4 spread evenly to both sides.
    /// </summary>
    Transform m_cardposition;
    //准备按钮面板
    GameObject m_Go_Ready0;
    UIButton m_Btn_Ready0;
    UILabel m_Btn0_lbl;
    UISprite m_Btn0_spr;
    /// <summary>
    /// Found lazily in Set_FAX_RendQ. updateReadyTime uses its x scale as the 0 to 1 progress of
    /// the preparation countdown.
    /// </summary>
    Transform m_reading_btn_effect;
    //卡片列表
    Transform mCardsItem;
    //小窗口准备按钮
    UIButton m_Btn_Ready1;
    UILabel m_lbl_Ready;
    /// <summary>
    /// Anchor target for the bottom of m_CardPanel; the anchor offset is Ready_BG_Height while the
    /// ready bar is up and 0 while it is down.
    /// </summary>
    Transform m_Ready0_BG;
    //魔法术水晶
    UISlider m_sld_Bar;
    UILabel m_lbl_Bar;
    //倒计时
    UILabel m_lbl_Time;
    //魔法术按钮
    Transform m_btn_Time;
    //充满倒计时
    Int32 readyTime = 0;
    //显示卡片预置(4行3列
    Transform m_SearchItem;
    //返回按钮
    UIButton m_Btn_Back;
    //魔法术倒计时
    int time_count = 0;

    //准备中卡片队列
    List<int> m_TotalCards_id = new List<int>();
    //所有魔法术卡片队列
    List<int> m_ReadCard_sortLsit = new List<int>();

    //准备中卡片列表
    Dictionary<int, Transform> m_ReadCardList = new Dictionary<int, Transform>();
    //显示卡片队列
    List<Transform> m_showitem_list = new List<Transform>();
    //解锁卡片队列
    List<MagicCard> m_Unlock_Card = new List<MagicCard>();
    //未解锁卡片队列
    List<MagicCard> m_Locked_Card = new List<MagicCard>();

    //备战解锁队列
    List<MagicCard> m_UnlockWar_Card = new List<MagicCard>();
    //备战未解锁队列
    List<MagicCard> m_LockWar_Card = new List<MagicCard>();
    //助战解锁队列
    List<MagicCard> m_UnlockAssistant_Card = new List<MagicCard>();
    //助战未解锁队列
    List<MagicCard> m_LockAssistant_Card = new List<MagicCard>();

    //总卡片Item列表
    Dictionary<int, Transform> m_Show_Card = new Dictionary<int, Transform>();

    //toggle栏
    UIToggle currToggle;
    UIToggle userToggle;
    /// <summary>
    /// Holds the same "Fenlei" object as classification; BindToggleEvent collects the category
    /// toggles from it.
    /// </summary>
    Transform bottomGroup;

    //卡片所属建筑
    UserCastleInfo cInfo;
    //通用倒计时
    int _time_out;

    /// <summary>
    /// Makes Set_FAX_RendQ apply the render-queue sort to the button effect only once per panel
    /// instance.
    /// </summary>
    bool m_Have_Set_Order = false;
    //魔法卡准备特效
    List<Transform> m_Effect_Ready = new List<Transform>();
    /// <summary>
    /// Template effect that Set_Ready_Effect clones onto grid slots and Add_Ready_Effect clones
    /// onto ready-bar cards. ReadyPanel_Add_Ready_Effect looks for a child named "FX_UI038(Clone)"
    /// to avoid adding a second copy.
    /// </summary>
    Transform m_Effect_038 = null;
    /// <summary>
    /// Delete effect that Delete_AlReady_Card moves to the removed card and replays by switching it
    /// off and on.
    /// </summary>
    GameObject m_Effect_cardDelete = null;

    //魔法术分类
    MagicSkillType magicType;

    /// <summary>
    /// Active category filter. It picks which pair of unlocked and locked lists drives slot
    /// placement: MagicType 1 cards go to War, 2 to Assistant, and Nomoral shows every card.
    /// </summary>
    public enum MagicSkillType
    {
        Nomoral,//通常
        War,//备战
        Assistant,//助战
    }
   
    /// <summary>
    /// Ready-bar cell spacing before screen scaling. InitReadItem and Get_ReadyCard_POs use it,
    /// while Remove_From_Ready uses the same 127 as a literal.
    /// </summary>
    float Cell_Ready_Weight = 127;
	//卡片类型显示全局变量
	//当前战斗数量
	int WarCount = 0;
	//当前助战数量
	int AssantCount = 0;

    #region Base

    /// <summary>
    /// 标题
    /// </summary>
    UILabel Title;

    /// <summary>
    /// 说明
    /// </summary>
    UILabel Des;

	//页码开始的X坐标
	float _startX;
	//页码结束的X坐标
	float _endX;

	//用于设置坐标轴的向量
	Vector3 pos;

	UIWidget widget;
	Transform classification;

	/// <summary>
	/// True after ToShow slides the category panel in and false after ToHide. ToHide checks it so
	/// repeated calls do not restart the slide-out tween.
	/// </summary>
	bool _IsReturn=false;

    #endregion

    #region 继承函数

    public override void ClickReturnBack()
    {
        // The back action is ignored unless IsMax() returns true.
        if (!IsMax()) return;
        OnClosePanel();
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    /// <param name="uidata"></param>
    /// <param name="data"></param>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Requests the MagicCardsUI object from the ui.ab bundle and passes onLoadRes as the
        // callback that receives it.
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", new string[] { "MagicCardsUI" });
    }

    /// <summary>
    /// 消息注册
    /// </summary>
    protected override void addEventListener()
    {
        // Each listener added here has a matching RemoveEventListener call with the same delegate
        // in removeEventListener; any new listener needs both.
        EventMgr.Instance.AddEventListener<MagicCard>(EventID.EventBuildCardResearch, UpGradeCard_Success);
        EventMgr.Instance.AddEventListener<MagicCard>(EventID.EventBuildCard, SelectCard);
        EventMgr.Instance.AddEventListener<List<int>>(EventID.EventReady_Success, SendReady_Success);
        EventMgr.Instance.AddEventListener<List<System.Int32>>(EventID.EventDispatchEffect_Ready, Show_Effect_Ready);
        EventMgr.Instance.AddEventListener<bool>(EventID.EventMagic_ExpChanghge, Update_Magic_Exp);
        EventMgr.Instance.AddEventListener<Int32>(EventID.EventKingDark_Remove_AlReady_Card, Delete_AlReady_Card);
        EventMgr.Instance.AddEventListener<Int32>(EventID.EventKingDark_Card_Update_Count, Update_Card_count_E);
    }

    protected override void fillContent()
    {
        // Hides the kingdom page and offsets the main menu while this panel is open; Dispose
        // reverses this unless the magic play page is open.
        Show_Hide_Page(false);
        InitFields();
        // The coroutine waits for the end of the current frame, so the guide event is raised only
        // after the freshly built UI has rendered once.
        StartCoroutine(ShowGuide());
    }

    System.Collections.IEnumerator ShowGuide()
    {
        yield return new WaitForEndOfFrame();
        EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 6);
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<MagicCard>(EventID.EventBuildCardResearch, UpGradeCard_Success);
        EventMgr.Instance.RemoveEventListener<MagicCard>(EventID.EventBuildCard, SelectCard);
        EventMgr.Instance.RemoveEventListener<List<int>>(EventID.EventReady_Success, SendReady_Success);
        EventMgr.Instance.RemoveEventListener<List<System.Int32>>(EventID.EventDispatchEffect_Ready, Show_Effect_Ready);
        EventMgr.Instance.RemoveEventListener<bool>(EventID.EventMagic_ExpChanghge, Update_Magic_Exp);
        EventMgr.Instance.RemoveEventListener<Int32>(EventID.EventKingDark_Remove_AlReady_Card, Delete_AlReady_Card);
        EventMgr.Instance.RemoveEventListener<Int32>(EventID.EventKingDark_Card_Update_Count, Update_Card_count_E);
    }



    /// <summary>
    /// 填充之后执行的操作（可选）
    /// </summary>
    protected override void afterFillContent()
    {
        // Rows beyond the first four, and the cards in slots 12 and up, are created half a second
        // later by Late_Clone_ShowItem.
        base.Invoke("Late_Clone_ShowItem", 0.5f);
        NetMgr.Instance.UINetMagicMsg.Get_Card_Help_Info_Request();
        // Fills the war and assistant lists from m_Unlock_Card and m_Locked_Card, which
        // Read_Cardinfo_from_Table has already sorted, so the sublists keep that order.
        GetMagicDevide();

        // Clears the magic power and ready counters held by TipsDataMgr once the panel has been
        // filled.
        DataMgr.Instance.TipsDataMgr.Set_magic_Power(0);
        DataMgr.Instance.TipsDataMgr.Set_magic_Ready(0);
        
    }

    /// <summary>
    /// 卸载
    /// </summary>
    public override void Dispose()
    {
        // If the magic play page is open, the kingdom page stays hidden.
        if (UIMgr.Instance.GetPage(EUIPage.UI_MagicPlay) == null)
        {
            Show_Hide_Page(true);
        }
        // Cancels every pending Invoke and InvokeRepeating on this behaviour, such as
        // updateReadyTime, updateMagicTime and Set_CardPanel, before the fields they read are
        // cleared.
        CancelInvoke();
        m_TotalCards_id = null;
        m_ReadCard_sortLsit = null;
        m_Unlock_Card = null;
        m_Locked_Card = null;
        m_UnlockWar_Card = null;
        m_UnlockAssistant_Card = null;
        m_LockWar_Card = null;
        m_LockAssistant_Card = null;
        cInfo = null;
        m_Effect_038 = null;
        m_Effect_cardDelete = null;
        // Destroys the card clones in the ready bar, the grid card clones, the row objects and the
        // ready effects before the base class disposes the panel.
        foreach (var item in m_ReadCardList.Values)
        {
            item.DestroyObj();
        }
        foreach (var item in m_Show_Card.Values)
        {
            item.DestroyObj();
        }
        for (int i = 0; i < m_showitem_list.Count; i++)
        {
            m_showitem_list[i].DestroyObj();
        }
        for (int i = 0; i < m_Effect_Ready.Count; i++)
        {
            m_Effect_Ready[i].DestroyObj();
        }
        base.Dispose();
    }

    #endregion

    #region 初始化数据
    //控件设置
    /// <summary>
    /// 控件设置
    /// </summary>
    void InitFields()
    {
        //帮助按钮
        UIButton _btn_Help = getChild("BlackBg/Btn_Detial").GetComponent<UIButton>();
        // The help button opens the magic guide popup and the second button opens the magic buff
        // page.
        SetButtonClickEvent(_btn_Help, PressHelp);
        //魔法术状态buff按钮
        UIButton btn_Magic2 = getChild("BlackBg/Btn_Magic2").GetComponent<UIButton>();
        SetButtonClickEvent(btn_Magic2, PressMagic2);
        //卡片列表
        mCardsItem = getChild("CardsItem");

        //卡片列表面板
        m_MagicCard_Grid = getChild("CardGrid").gameObject;
        m_CardPanel = m_MagicCard_Grid.transform.FindChild("CardPanel").GetComponent<UIPanel>();
        m_MagicCard_all = m_MagicCard_Grid.transform.FindChild("CardPanel/Grid_All");
        m_Grid_Card = m_MagicCard_all.GetComponent<UIGrid>();

        //准备卡片列表面板
        m_ReadyCard_Grid = getChild("ReadyGrid").gameObject;
        m_ReadyCard_all = m_ReadyCard_Grid.transform.FindChild("ReadtPanel/Grid_All");
        m_cardposition = m_ReadyCard_all.transform.FindChild("cardposition");
        //准备按钮面板
        m_Go_Ready0 = getChild("ReadyGrid/Btn_Ready0").gameObject;
        m_Btn_Ready0 = getChild("ReadyGrid/Btn_Ready0/Panel/Btn_Collider").GetComponent<UIButton>();
        m_Btn0_lbl = getElement<UILabel>(m_Go_Ready0.transform, "Panel/lbl_des");
        m_Btn0_lbl.text = I18N.T("magic_btn_6");
        m_Btn0_spr = getElement<UISprite>(m_Go_Ready0.transform, "Panel/BG");
        m_lbl_Ready = m_Go_Ready0.transform.FindChild("Panel/lbl_time").GetComponent<UILabel>();
        //小窗口准备按钮
        m_Btn_Ready1 = getChild("ReadyGrid/Btn_Ready1").GetComponent<UIButton>();
        m_Btn_Ready1.transform.FindChild("lbl_des").GetComponent<UILabel>().text = I18N.T("magic_btn_6");
        m_Ready0_BG = m_Btn_Ready1.transform.FindChild("bg06");
        //预留显示窗口
        m_SearchItem = getChild("SearchItem");
        // Scales children 1 to 3 of the row template by the screen scale and leaves child 0
        // untouched. Every row cloned from the template later gets this scale.
        for (int i = 0; i < 3; i++)
        {
            m_SearchItem.transform.GetChild(i + 1).localScale = new Vector3(Constants.Screen_Scale, Constants.Screen_Scale, 1);
        }
        // The template stays hidden; only its clones are placed in the grid.
        m_SearchItem.SetActive(false);
        //魔法术资源条
        m_sld_Bar = getChild("BlackBg/MagicBarItem").GetComponent<UISlider>();
        m_lbl_Bar = getChild("BlackBg/MagicBarItem/lbl_count").GetComponent<UILabel>();
        m_lbl_Time = getChild("BlackBg/Magic_Time/lbl_time").GetComponent<UILabel>();
        m_btn_Time = getChild("BlackBg/Magic_Time");
        //魔法术返回按钮
        m_Btn_Back = getChild("BlackBg/Btn_Back").GetComponent<UIButton>();
        getChild("BlackBg/lbl_name").GetComponent<UILabel>().text = I18N.T("btn_city_10");
        m_Effect_038 = getChild("FX_UI038");
        m_Effect_cardDelete = getChild("ReadyGrid/ReadtPanel/cardDelete").gameObject;
        // The delete effect is scaled once here, and its suipian child gets render queue 4500
        // before the effect is hidden until first use.
        m_Effect_cardDelete.transform.localScale *= Constants.Screen_Scale;
        m_Effect_cardDelete.transform.FindChild("suipian").SetMaterialRenderQueue(4500);
        m_Effect_cardDelete.SetActive(false);

        //滚动条
        m_Tips = getChild("CardGrid/Tips").gameObject;
        m_Scroll_Bar = getChild("CardGrid/Bar").GetComponent<UIScrollBar>();
        // NGUI binds this delegate by the method name "OnBarChange" and passes the scroll bar as
        // its argument, so renaming OnBarChange breaks the binding without a compile error.
        EventDelegate tmpEvent = new EventDelegate(this, "OnBarChange");
        tmpEvent.parameters[0] = new EventDelegate.Parameter(m_Scroll_Bar);
        m_Scroll_Bar.onChange.Add(tmpEvent);


        //返回按钮
        SetButtonClickEvent(m_Btn_Back, OnClosePanel);
        //准备按钮
        SetButtonClickEvent(m_Btn_Ready0, OnClickReady0);
        //开启准备
        SetButtonClickEvent(m_Btn_Ready1, OnClickReady1);
        // Pressing the crystal timer shows the time until the magic resource is full; releasing
        // hides it (Show_Time_bar).
        UIEventListener.Get(m_btn_Time).onPress = Show_Time_bar;

        //刷新魔法水晶
        InitMagicExp();
        //获得所有配置表中的卡牌ID
        Get_All_Cardid();
        //生成ShowItem
        Clone_ShowItem();
        //分类填充
        Fill_Card_List();
        //读取配置表数据
        Read_Cardinfo_from_Table();
        //具体信息更新填充
        InitShowItem(0, 11, m_Unlock_Card, m_Locked_Card);
        //初始化魔法术准备面板
        classification = getChild("Fenlei");

        // The calls above run in a fixed order. Clone_ShowItem creates four rows (12 slots) before
        // InitShowItem fills slots 0 to 11. Read_Cardinfo_from_Table sorts the lists before any
        // slot is assigned, so a card's slot equals its index in the sorted unlocked-then-locked
        // sequence.
        UIButton bth_CloseTab = getChild(classification, "Btn_Hide").GetComponent<UIButton>();

        // The hide button on the category panel toggles it in or out through TweenerComplete and
        // ClickTip.
        SetButtonClickEvent(bth_CloseTab, TweenerComplete);
        //设置坐标开始点
        SetStartPos();

        // ToShow needs _endX, so it must run after SetStartPos has computed the positions.
        ToShow();

        bottomGroup = getElement<Transform>("Fenlei");
        getElement<UILabel>("Fenlei/Lbl_title").text = I18N.T("magic_type_01");
        getElement<UILabel>("Fenlei/Btn_war").text = I18N.T("magic_type_03");
        getElement<UILabel>("Fenlei/Btn_assistant").text = I18N.T("magic_type_04");
        getElement<UILabel>("Fenlei/Btn_all").text = I18N.T("magic_type_02");
        // BindToggleEvent reads magicType to decide which toggle starts switched on, so this
        // default has to be set first.
        magicType = MagicSkillType.Nomoral;//默认为全部
        //绑定togle事件
        BindToggleEvent(bottomGroup);

        //准备栏面板
        Invoke("InitReadItem", 0.5f);
    }

    /// <summary>
    /// 绑定一组Toggle事件
    /// 注意:使用此函数，需自定义Toggle组件О觎L法调用UIToggle的onChange事件，并且开关状态由value代替
    /// </summary>
    /// <param name="tabGroup">切换钮父对象</param>
    private void BindToggleEvent(Transform tabGroup)
    {
        // Passing true also collects toggles that are currently inactive.
        UIToggle[] toggles = tabGroup.GetComponentsInChildren<UIToggle>(true);
        UiTabControls tabs = new UiTabControls(toggles);
        // UiTabControls dispatches the clicks; this class only reacts through
        // Tabs_OnTabPanelClicked.
        tabs.OnTabPanelClicked += Tabs_OnTabPanelClicked;
        for (int i = 0, len = toggles.Length; i < len; i++)
        {
            if (magicType == MagicSkillType.Nomoral && toggles[i].name.Equals("Btn_all"))
            {
                // Switches Btn_all on so the initial toggle state matches the Nomoral filter.
                toggles[i].value = true;
            }
        }
    }
    private void Tabs_OnTabPanelClicked(object sender, TabPanelClickEventArgs args)
    {
        // Only the toggle being switched on triggers a change; the toggle being switched off in
        // the same click is ignored.
        if (args.Toggle.value)
        {
            Bottom_ToggleChange(args.Toggle);
        }
    }

    /// <summary>
    /// TOG按钮切换事件
    /// </summary>
    public void Bottom_ToggleChange(UIToggle go)
    {
        // Each branch clears the old rows and slot data, then rebuilds rows sized for the chosen
        // category. Btn_all is skipped when the filter is already Nomoral, but War and Assistant
        // rebuild even when chosen again.
        if (go.value)
        {
            switch (go.name)
            {
                case "Btn_war":
                    {
                        // This must run before TypeChange_ShowItem: it empties m_Show_Card, and
                        // fillshowItem then adds each id with Dictionary.Add, which throws on a
                        // key already present.
                        AftrtToggle_change();
                        magicType = MagicSkillType.War;
						// Example: 4 unlocked and 5 locked war cards give WarCount 9, so
						// TypeChange_ShowItem builds 9/3 = 3 rows.
						WarCount = m_UnlockWar_Card.Count + m_LockWar_Card.Count;
						Log.ETag("卡牌分类","类别{0}数量{1}",go.name,WarCount);
                        TypeChange_ShowItem(m_UnlockWar_Card.Count + m_LockWar_Card.Count, m_UnlockWar_Card, m_LockWar_Card);
                    }
                    break;
                case "Btn_assistant":
                    {
                        AftrtToggle_change();
                        magicType = MagicSkillType.Assistant;

						AssantCount = m_LockAssistant_Card.Count + m_UnlockAssistant_Card.Count;
						Log.ETag("卡牌分类","类别{0}数量{1}",go.name, AssantCount);
                        TypeChange_ShowItem(m_LockAssistant_Card.Count + m_UnlockAssistant_Card.Count, m_UnlockAssistant_Card, m_LockAssistant_Card);
                    }
                    break;
                case "Btn_all":
                    {
                        if (magicType != MagicSkillType.Nomoral)
                        {
                            AftrtToggle_change();
							Log.ETag("卡牌分类","类别{0}数量{1}",go.name,m_Unlock_Card.Count + m_Locked_Card.Count);
                            magicType = MagicSkillType.Nomoral;
                            TypeChange_ShowItem(m_Unlock_Card.Count + m_Locked_Card.Count, m_Unlock_Card, m_Locked_Card);
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Clears m_Effect_Ready so Set_Ready_Effect starts indexing effects from slot 0 again in the
    /// new rows. m_Show_Card is cleared so the new cards can be added under their ids.
    /// </summary>
    void AftrtToggle_change()
    {
        //标签改变清除特效数据
        m_Effect_Ready.Clear();
        m_Show_Card.Clear();
        DestroyshowItem();

    }

    void PressHelp()
    {
        UIMgr.Instance.Open(EUIPage.UI_Magic_Guide_Pop);
    }
    void PressMagic2()
    {
        UIMgr.Instance.Open(EUIPage.UI_MagicBuff);
    }
    void InitMagicExp()
    {
        cInfo = DataMgr.CurCastleInfo;
        // Fill ratio of the magic resource; for example, 300 of 1200 gives 0.25, and the label
        // shows "name:300/1200".
        m_sld_Bar.value = (float)cInfo.Res_magic.CurrentNum / (float)cInfo.Res_magic.StoreNum;
        m_lbl_Bar.text = string.Format("{0}:{1}/{2}", I18N.T("magic_name_25"), cInfo.Res_magic.CurrentNum, cInfo.Res_magic.StoreNum);
    }

    /// <summary>
    /// Fills slots _start to _end inclusive with the unlocked cards followed by the locked cards.
    /// The slot number equals the card's index in that combined sequence.
    /// </summary>
    void InitShowItem(int _start, int _end, List<MagicCard> Unlocks, List<MagicCard> Locked)
    {
        int tempStart = _start;
        int tempCount = 0;
        for (int i = 0; i < Unlocks.Count; i++)
        {
            // The first _start cards are skipped and counted. After the first card is placed,
            // tempCount is set to _end so no later card is skipped. Example with _start 12, 10
            // unlocked and 8 locked: all 10 unlocked and 2 locked cards are skipped, Locked[2]
            // lands in slot 12, and Locked[7] in slot 17.
            if (tempCount < tempStart)
            {
                tempCount++;
                continue;
            }
            else
            {
                tempCount = _end;
                fillshowItem(Unlocks[i], tempStart);
                tempStart++;
                // _end is inclusive: (0, 11) fills exactly the 12 slots of the first four rows.
                // When _end is at least the card count, the loops simply run out of cards.
                if (tempStart > _end)
                {
                    return;
                }
            }
        }

        for (int i = 0; i < Locked.Count; i++)
        {
            if (tempCount < tempStart)
            {
                tempCount++;
                continue;
            }
            else
            {
                tempCount = _end;
                fillshowItem(Locked[i], tempStart);
                tempStart++;
                if (tempStart > _end)
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the ready bar from the card order stored for this castle. Each entry becomes a copy
    /// of the grid card placed by its stored index, and an entry of 0 is skipped but still leaves
    /// its index empty.
    /// </summary>
    void InitReadItem()
    {
        m_ReadCard_sortLsit.Clear();
        if (DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(DataMgr.CCastleGuid))
        {
            if (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].m_Card_sortLsit.Count > 0)
            {
                for (int i = 0; i < DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].m_Card_sortLsit.Count; i++)
                {
                    int _cardId = DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].m_Card_sortLsit[i];
                    if (_cardId != 0)
                    {
                        // Looks up the card with the dictionary indexer, so the grid clone for
                        // that id must already exist in m_Show_Card; otherwise
                        // KeyNotFoundException is thrown.
                        Transform _tempGo = m_Show_Card[_cardId];
                        Transform go = _tempGo.InstantiateObj(transform.position, transform.rotation);
                        if (m_Show_Card[_cardId].GetComponent<UICardsItem>().m_cardinfo.card_State == 3)
                        {
                            Add_Ready_Effect(go);
                        }
                        go.GetComponent<UICardsItem>().UpdateInfos(m_Show_Card[_cardId].GetComponent<UICardsItem>().m_cardinfo);
                        //准备状态遮罩消除
                        Transform highLight = go.transform.FindChild("HighBox");
                        // Removing HighBox keeps the ready-bar copy from showing the grid's
                        // highlight mask.
                        if (highLight) highLight.DestroyImmediateObj();
                        go.name = _cardId.ToString();
                        //根据序号将卡片预置排序
                        go.SetGridChild(m_ReadyCard_all, 0.75f * Constants.Screen_Scale, new Vector3(m_cardposition.localPosition.x+Cell_Ready_Weight *Constants.Screen_Scale * (i - 2), m_cardposition.localPosition.y, 0), true);
                        m_ReadCardList.Add(_cardId, go);
                        Lsit_additem(m_ReadCard_sortLsit, _cardId);
                    }
                }
            }
        }
        // Remaining seconds = stored prepare_left_time minus the time elapsed since gameRunTime.
        // For example, 120 stored at Time.time 50 and read at 80 gives 90. This line uses the
        // indexer outside the ContainsKey check, so it expects an entry for this castle.
        time_count = (int)(DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].prepare_left_time - (Time.time - DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].gameRunTime));
        if (time_count > 0)
        {
            m_Go_Ready0.gameObject.SetActive(true);
            Show_Ready_Panel(0);
            Set_Btn_Ready0_State(false);
            // Delay 0 runs the first tick at once, so the countdown drops by one second
            // immediately; SendReady_Success starts the same timer with a 1 s delay.
            InvokeRepeating("updateReadyTime", 0, 1);
            m_Btn_Ready0.isEnabled = false;
            Set_FAX_RendQ();
        }
        else
        {
            m_Go_Ready0.gameObject.SetActive(false);
            m_Btn_Ready1.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 设置按钮上的特效的层级高于按钮
    /// </summary>
    void Set_FAX_RendQ()
    {
        // The child lookups and the y-scale change run only the first time, so the screen scale is
        // not applied twice to Amination_Plane02.
        if (m_reading_btn_effect == null)
        {
            m_reading_btn_effect = m_Go_Ready0.transform.FindChild("FXUI_magicButton");
            var Tracks = m_reading_btn_effect.FindChild("Amination_Plane02");
            Tracks.localScale = new Vector3(Tracks.localScale.x, Tracks.localScale.y * Constants.Screen_Scale, Tracks.localScale.z);
        }
        // Scale zero hides the progress effect until the next updateReadyTime tick sets its x
        // scale.
        m_reading_btn_effect.localScale = Vector3.zero;

        if (!m_Have_Set_Order)
        {
            m_Have_Set_Order = true;
            m_reading_btn_effect.SetMaterialRenderQueue_Sort(1);
        }

    }

    /// <summary>
    /// In ready mode, tapping a card already in the bar opens the remove page if its state is 3 and
    /// otherwise takes the card back out. Tapping a card not in the bar adds it if it is unlocked
    /// and the bar holds fewer than five. Outside ready mode the upgrade page opens.
    /// </summary>
    public void SelectCard(CoreEvent<MagicCard> info)
    {
        //点击卡片后依然有需求操作的主动收回底部栏
        ToHide();

        int _id = info.Data.id;
        if (m_isCardReading)
        {
            if (m_ReadCardList.ContainsKey(_id) && m_ReadCardList[_id] != null)
            {
                if (DataMgr.Instance.Judge_Card_State(DataMgr.CCastleGuid, _id, 3))
                {
                    UIMgr.Instance.OpenWithObj(EUIPage.UI_MagicRemove, info.Data);
                }
                else
                {
                    // The removed copy is handed to Delete_GameObj with a target 100 units above
                    // its current position before it is dropped from the lists, and its grid card
                    // gets its full colour back.
                    m_ReadCardList[_id].gameObject.AddComponent<Delete_GameObj>().Init(0.35f, 0.3f, new Vector3(m_ReadCardList[_id].transform.localPosition.x, m_ReadCardList[_id].transform.localPosition.y + 100, m_ReadCardList[_id].transform.localPosition.z));
                    Remove_From_Ready(_id);
                    if (m_Show_Card.ContainsKey(_id)) Set_Card_Color(m_Show_Card[_id], true);
                }

            }
            else
            {
                //检测
                if (!DataMgr.Instance.Judge_Card_Unlocked(DataMgr.CCastleGuid, _id))
                {
                    UIMgr.Instance.AddMainUINotifyWithCamera(I18N.T("magic_name_49"));
                    return;
                }
                //添加部署
                if (m_ReadCardList.Count >= 5)
                {
                    UIMgr.Instance.AddMainUINotifyWithCamera(I18N.T("magic_prompt_15"));
                    return;
                }
                Transform go = m_Show_Card[_id].InstantiateObj(transform.position, transform.rotation);
                if (info.Data.card_State == 3)
                {
                    Add_Ready_Effect(go.transform);
                }
                go.name = info.Data.id.ToString();

                //准备状态遮罩消除
                Transform highLight = go.transform.FindChild("HighBox");
                if (highLight)
                {
                    BoxCollider boxColl = go.transform.GetComponent<BoxCollider>();
                    if (boxColl)
                    {
                        // Shrinks the copy's collider a hundredfold along with removing the
                        // highlight.
                        boxColl.size /= 100;
                    }
                    highLight.DestroyImmediateObj();
                }

                go.GetComponent<UICardsItem>().UpdateInfos(m_Show_Card[_id].GetComponent<UICardsItem>().m_cardinfo);
                go.SetGridChild(m_ReadyCard_all, 0.75f * Constants.Screen_Scale, true);
                // The copy starts at the grid card's world position so the MoveTo tween visibly
                // flies it into the bar.
                go.position = m_Show_Card[_id].transform.position;
                //添加点击卡牌飞入动画
                Vector3 _vec = Get_ReadyCard_POs(m_ReadCardList.Count);
                iTween.MoveTo(go.gameObject, _vec, 0.5f);

                if (m_ReadCardList.ContainsKey(_id))
                {
                    m_ReadCardList[_id] = go;
                }
                else
                {
                    m_ReadCardList.Add(_id, go);
                }
                //检测，防止重复添加
                Lsit_additem(m_ReadCard_sortLsit, _id);
                Set_Card_Color(m_Show_Card[_id], false);
            }
            // Recomputes the total preparation time after every add or remove so the ready button
            // shows the current sum.
            count_readyTime();
        }
        else
        {
            // Outside ready mode a tap only opens the upgrade page for that card.
            UIMgr.Instance.OpenWithObj(EUIPage.UI_CardsUpGrade, info.Data);
        }

    }

    void Btn_returnFunc(GameObject go)
    {
        Close();
    }

    #endregion
    /// <summary>
    /// 将要点击时的事件处理
    /// </summary>
    void TweenerComplete()
    {
        ClickTip();
    }

    #region 动画

    //显示动画
    void ToShow()
    {
		// Slides the category panel to _endX over 0.5 s; y is fixed at -209 in both directions.
		classification.DOLocalMove(new Vector3(_endX,-209,0),0.5f);
		_IsReturn=true;
    }

    //隐藏动画
    void ToHide()
    {
		if(_IsReturn){
			classification.DOLocalMove(new Vector3(_startX,-209,0),0.5f);
			_IsReturn=false;
		}
    }
    //点击的时候执行
    void ClickTip()
    {
        // Toggles the category panel based on _IsReturn.
        if (_IsReturn)
        {
            ToHide();
        }
        else
        {
            ToShow();
        }
    }

   
    /// <summary>
    /// 准备坐标
    /// </summary>
    float SetStartPos()
    {
        // Places the panel at the screen's right edge in world space, then reads that back as a
        // local position so the width offsets below are in panel units.
        pos = Director.Instance.ScreenToWorldPoint(CameraType.MainUiCamera, new Vector3(Screen.width, 0));
        classification.position = new Vector3(pos.x, 0, 0);
        pos = classification.localPosition;
        UIPanel panel = classification.GetComponent<UIPanel>();
        //设置放到最右边的坐标
        classification.localPosition = new Vector3(pos.x + panel.width, -209, 0);

        // Example: a local x of 500 with a panel width of 400 puts the panel at 900, so _startX is
        // 868 (hidden) and _endX is 868 - 400 + 30 = 498 (shown).
        _startX = classification.localPosition.x - 32;
        _endX = _startX - panel.width + 30;

        return _startX;
    }

    #endregion
    void OnClick_SendReady()
    {
        // Sends the bar's card ids in their bar order; the reply comes back through
        // EventReady_Success.
        NetMgr.Instance.UINetMagicMsg.SendMagic_Skill_prepareRequest(m_ReadCard_sortLsit);
    }

    void SendReady_Success(CoreEvent<List<int>> e)
    {
        //设置颜色
        for (int i = 0; i < m_ReadCard_sortLsit.Count; i++)
        {
            // Cards that were sent get their full colour back in the grid.
            if (m_Show_Card.ContainsKey(m_ReadCard_sortLsit[i])) Set_Card_Color(m_Show_Card[m_ReadCard_sortLsit[i]], true);
        }
        // Uses the same remaining-time formula as InitReadItem, read after the server reply has
        // updated the castle's magic info.
        time_count = (int)(DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].prepare_left_time - (Time.time - DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].gameRunTime));
        Set_Btn_Ready0_State(false);
        InvokeRepeating("updateReadyTime", 1, 1);
        m_Go_Ready0.gameObject.SetActive(true);
        m_Btn_Ready0.isEnabled = false;
        m_Btn_Ready1.gameObject.SetActive(false);

        // Moves the sent cards to state 2; Update_Card_State leaves a card already in state 3
        // unchanged.
        Update_Card_State(e.Data, 2);
        Set_FAX_RendQ();
    }

    void UpGradeCard_Success(CoreEvent<MagicCard> info)
    {
        // Refreshes the grid card first, then moves the card between lists and stores it in
        // DataMgr.
        m_Show_Card[info.Data.id].GetComponent<UICardsItem>().UpdateInfo(info.Data, true);
        //位置更新
        Update_UnLock(info.Data);
        DataMgr.Instance.UpdateMagicinfo(info.Data);
    }

    void Show_Effect_Ready(CoreEvent<List<int>> e)
    {
        // Setting time_count to 0 makes the next updateReadyTime tick take its finishing branch.
        time_count = 0;
        Update_Card_State(e.Data, 3);//准备
        ReadyPanel_Add_Ready_Effect(e.Data);
    }

    /// <summary>
    /// 删除准备的卡牌，此时段内，操作无效
    /// </summary>
    /// <param name="e"></param>
    void Delete_AlReady_Card(CoreEvent<Int32> e)
    {
        // Touch input is blocked for 1.5 s while the card is removed.
        UIMgr.Instance.BlockingScreenTouch(1.5f);
        m_Effect_cardDelete.SetActive(false);
        // The effect is switched off, moved to the card, and switched on again so it replays from
        // the start at the new place. The indexer expects the id to be in m_ReadCardList.
        m_Effect_cardDelete.transform.position = m_ReadCardList[e.Data].transform.position;
        m_Effect_cardDelete.SetActive(true);
        m_ReadCardList[e.Data].DestroyObj();
        Remove_From_Ready(e.Data);
        List<System.Int32> _ids = new List<int>();
        _ids.Add(e.Data);
        // The removed card returns to state 1, and the remaining bar cards slide into their new
        // slots 0.3 s later.
        Update_Card_State(_ids, 1);
        Invoke("UpdateGridReposition", 0.3f);
    }


    /// <summary>
    /// 将卡牌分类成已解锁和未解锁
    /// </summary>
    public void Fill_Card_List()
    {
        // The unlocked list is rebuilt only when this castle has unlocked cards; otherwise it
        // keeps whatever it held.
        if (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards.Count > 0)
        {
            m_Unlock_Card.Clear();
            foreach (MagicCard card in DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards.Values)
            {
                card.MagicType = int.Parse(ConfigMgr.Instance.getValue(card.id, "type2", "magic_skill"));
                m_Unlock_Card.Add(card);
            }
        }

        m_Locked_Card.Clear();
        Log.DTag("卡牌总数", "----{0}", m_TotalCards_id.Count);
        for (int i = 0; i < m_TotalCards_id.Count; i++)
        {
            // Every configured id that is not unlocked becomes a new placeholder card with level 0
            // and state 0. int.Parse throws if the "type2" config value is not numeric.
            if (!DataMgr.Instance.Judge_Card_Unlocked(DataMgr.CCastleGuid, m_TotalCards_id[i]))
            {
                MagicCard _tempCard = new MagicCard();
                _tempCard.id = m_TotalCards_id[i];
                _tempCard.level = 0;
                _tempCard.card_State = 0;
                _tempCard.MagicType = int.Parse(ConfigMgr.Instance.getValue(m_TotalCards_id[i], "type2", "magic_skill"));
                m_Locked_Card.Add(_tempCard);
            }
        }
        Log.DTag("MagicCard", "解锁{0}未解锁{1}", m_Unlock_Card.Count, m_Locked_Card.Count);
    }

    /// <summary>
    /// 对解锁和未解锁数据进行剥离到剥离出（备战与助战）
    /// </summary>
    public void GetMagicDevide()
    {
        // Cards with MagicType 1 go to the war lists and 2 to the assistant lists; any other type
        // appears only under the full filter. Each pair is cleared and refilled only when its
        // source list is non-empty.
        if (m_Unlock_Card.Count > 0)
        {
            m_UnlockWar_Card.Clear();
            m_UnlockAssistant_Card.Clear();
            for (int i = 0; i < m_Unlock_Card.Count; i++)
            {
                if (m_Unlock_Card[i].MagicType == 1)
                {
                    m_UnlockWar_Card.Add(m_Unlock_Card[i]);
                }
                else if (m_Unlock_Card[i].MagicType == 2)
                {
                    m_UnlockAssistant_Card.Add(m_Unlock_Card[i]);
                }
            }
        }
        if (m_Locked_Card.Count > 0)
        {
            m_LockWar_Card.Clear();
            m_LockAssistant_Card.Clear();
            for (int i = 0; i < m_Locked_Card.Count; i++)
            {
                if (m_Locked_Card[i].MagicType == 1)
                {
                    m_LockWar_Card.Add(m_Locked_Card[i]);
                }
                else if (m_Locked_Card[i].MagicType == 2)
                {
                    m_LockAssistant_Card.Add(m_Locked_Card[i]);
                }
            }
        }
    }

    /// <summary>
    /// 读取配置表数据
    /// </summary>
    public void Read_Cardinfo_from_Table()
    {
        // Loads config data into every card in all six lists before sorting, since the sort order
        // depends on MagicCard's own comparison.
        for (int i = 0; i < m_Unlock_Card.Count; i++)
        {
            m_Unlock_Card[i].Add_Table_info();
        }
        for (int i = 0; i < m_Locked_Card.Count; i++)
        {
            m_Locked_Card[i].Add_Table_info();
        }
        for (int i = 0; i < m_UnlockWar_Card.Count; i++)
        {
            m_UnlockWar_Card[i].Add_Table_info();
        }
        for (int i = 0; i < m_LockWar_Card.Count; i++)
        {
            m_LockWar_Card[i].Add_Table_info();
        }
        for (int i = 0; i < m_UnlockAssistant_Card.Count; i++)
        {
            m_UnlockAssistant_Card[i].Add_Table_info();
        }
        for (int i = 0; i < m_LockAssistant_Card.Count; i++)
        {
            m_LockAssistant_Card[i].Add_Table_info();
        }
        // Each list is sorted in place with MagicCard's default comparer, and only when it holds
        // more than one card.
        if (m_Unlock_Card.Count > 1)
        {
            m_Unlock_Card.Sort();
        }
        if (m_Locked_Card.Count > 1)
        {
            m_Locked_Card.Sort();
        }
        if (m_UnlockWar_Card.Count > 1)
        {
            m_UnlockWar_Card.Sort();
        }
        if (m_UnlockAssistant_Card.Count > 1)
        {
            m_UnlockAssistant_Card.Sort();
        }
        if (m_LockAssistant_Card.Count > 1)
        {
            m_LockAssistant_Card.Sort();
        }
        if (m_LockWar_Card.Count > 1)
        {
            m_LockWar_Card.Sort();
        }
    }
    /// <summary>
    /// 获取所有卡牌ID
    /// </summary>
    public void Get_All_Cardid()
    {
        // The id list is loaded only once; on later calls a non-empty list is reused as is. Each
        // table key is parsed as an int id.
        if (m_TotalCards_id.Count == 0)
        {
            Dictionary<string, Dictionary<string, string>> _tempDic = ConfigMgr.Instance.getTable("magic_skill");
            if (_tempDic.Count > 0)
            {
                foreach (KeyValuePair<string, Dictionary<string, string>> item in _tempDic)
                {
                    m_TotalCards_id.Add(int.Parse(item.Key));
                }
            }
        }
    }

    /// <summary>
    /// 生成可视区域ShowItem
    /// </summary>
    public void Clone_ShowItem()
    {
        // Four rows of three slots cover indexes 0 to 11, the range that InitShowItem(0, 11)
        // fills.
        for (int i = 0; i < 4; i++)
        {
            Transform go = m_SearchItem.InstantiateObj();
            go.name = string.Format("SearchItem{0}", i);
            go.SetGridChild(m_MagicCard_all, true);
            m_showitem_list.Add(go);
        }
        Vector3 tempVec = m_MagicCard_all.transform.localPosition;
        // cellHeight is multiplied in place, so this method relies on being run once per panel.
        m_Grid_Card.cellHeight *= Constants.Screen_Scale;
        m_Grid_Card.Reposition();
        // The grid's local position is saved before Reposition and restored afterwards.
        m_MagicCard_all.transform.localPosition = tempVec;
    }

    /// <summary>
    /// 生成不可视区域
    /// </summary>
    public void Late_Clone_ShowItem()
    {
        // Rows needed = ceiling of card count / 3; for example, 14 cards give 4 full rows plus 1,
        // so 5 rows, and only row 4 is added here.
        int needLines = m_TotalCards_id.Count / 3;
        int otherLinsNum = m_TotalCards_id.Count % 3;
        if (otherLinsNum > 0)
        {
            needLines++;
        }
        // With four or fewer rows needed, the rows and slots made in InitFields already hold every
        // card.
        if (needLines > 4)
        {
            for (int i = 4; i < needLines; i++)
            {
                Transform go = m_SearchItem.InstantiateObj();
                go.name = string.Format("SearchItem{0}", i);
                go.SetGridChild(m_MagicCard_all, true);
                m_showitem_list.Add(go);
            }
            //更新计算数据显示item
            InitShowItem(12, m_TotalCards_id.Count, m_Unlock_Card, m_Locked_Card);
            m_Grid_Card.repositionNow = true;
            m_Grid_Card.Reposition();
        }
    }
    /// <summary>
    /// 更新解锁卡牌
    /// </summary>
    void Update_UnLock(MagicCard info)
    {
        // Level 1 means the card has just been unlocked: it moves from the locked list to the
        // unlocked list with state 1. Any other level is an upgrade of an unlocked card.
        if (info.level == 1)
        {
            bool IsFindCard = false;
            for (int i = 0; i < m_Locked_Card.Count; i++)
            {
                if (m_Locked_Card[i].id == info.id)
                {
                    IsFindCard = true;
                    //解锁的卡牌
                    m_Locked_Card[i].level = info.level;
                    m_Locked_Card[i].card_State = 1;
                    m_Locked_Card[i].Add_Table_info();
                    EventMgr.Instance.DispatchEvent<MagicCard>(new CoreEvent<MagicCard>(EventID.EventkingdomUpdateMagic_InfoItem, m_Locked_Card[i]));
                    m_Unlock_Card.Add(m_Locked_Card[i]);
                    if (DataMgr.Instance.Judge_Card_Unlocked(DataMgr.CCastleGuid, info.id))
                    {
                        DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[info.id] = m_Locked_Card[i];
                    }
                    else
                    {
                        Log.E("卡牌在解锁列表里面没有找到");
                    }

                    // Removing from the list while looping is followed by break, so the loop never
                    // continues over the shifted indexes.
                    m_Locked_Card.Remove(m_Locked_Card[i]);
                    break;
                }
            }
            if (!IsFindCard)
            {
                Log.E("没有找到需要解锁的卡牌{0}", info.id);
            }
        }
        else
        {
            //升级的卡牌
            bool IsFindCard = false;
            for (int i = 0; i < m_Unlock_Card.Count; i++)
            {
                if (m_Unlock_Card[i].id == info.id)
                {
                    IsFindCard = true;
                    m_Unlock_Card[i].level = info.level;
                    m_Unlock_Card[i].Add_Table_info();
                    if (DataMgr.Instance.Judge_Card_Unlocked(DataMgr.CCastleGuid, info.id))
                    {
                        DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[info.id] = m_Unlock_Card[i];
                    }
                    else
                    {
                        Log.E("卡牌在解锁列表里面没有找到");
                    }
                    EventMgr.Instance.DispatchEvent<MagicCard>(new CoreEvent<MagicCard>(EventID.EventkingdomUpdateMagic_InfoItem, m_Unlock_Card[i]));
                    break;
                }
            }
            if (!IsFindCard)
            {
                Log.E("没有找到需要升级的卡牌{0}", info.id);
            }
        }
        // Both lists are sorted again before UpdateAllCard so slots are reassigned in the new
        // order.
        m_Unlock_Card.Sort();
        m_Locked_Card.Sort();
        UpdateAllCard();
    }


    //更新所有的卡牌
    void UpdateAllCard()
    {
        // Rebuilds the category lists, re-places unlocked cards of states 0 to 3, then places
        // locked cards after them.
        GetMagicDevide();
        Update_UnlockCard_Pos(3, 0);
        Update_lockCard_Pos();

    }

    /// <summary>
    /// 更新卡牌状态及位置
    /// </summary>
    /// <param name="_ids">卡牌ID</param>
    /// <param name="_State">目标状态</param>
    void Update_Card_State(List<int> _ids, int _State)
    {
        // Sets the given state on each matching unlocked card, except that a card already in state
        // 3 is not moved back to 2. Ids not found are logged and skipped.
        bool IsFindCard = false;
        for (int i = 0; i < _ids.Count; i++)
        {
            IsFindCard = false;
            for (int j = 0; j < m_Unlock_Card.Count; j++)
            {
                if (m_Unlock_Card[j].id == _ids[i])
                {
                    IsFindCard = true;
                    if (m_Unlock_Card[j].card_State == 3 && _State == 2)
                    {
                        break;
                    }
                    //解锁的卡牌
                    m_Unlock_Card[j].card_State = _State;
                    m_Unlock_Card[j].Add_Table_info();
                    break;
                }
            }
            if (!IsFindCard)
            {
                Log.E("卡牌{0}不在已经解锁的列表里面", _ids[i]);
            }
        }
        m_Unlock_Card.Sort();
        // Only cards in a state range are re-placed: target 3 covers states 2 to 3, target 2
        // covers 1 to 2, and target 1 covers 1 to 3. Any other target re-places nothing.
        switch (_State)
        {
            case 3:
                {
                    Update_UnlockCard_Pos(3, 2);
                }
                break;
            case 2:
                {
                    Update_UnlockCard_Pos(2, 1);
                }
                break;
            case 1:
                {
                    Update_UnlockCard_Pos(3, 1);
                }
                break;
        }
    }

    /// <summary>
    /// The slot counter increases for every card, including ones outside the state range, so
    /// skipped cards keep their slots and the re-placed ones take their sorted index.
    /// </summary>
    void Update_UnlockCard_Pos(int fState, int tState)
    {
        List<MagicCard> temp_cards = new List<MagicCard>();
        if (magicType == MagicSkillType.Nomoral)
        {
            temp_cards = m_Unlock_Card;
        }
        else if (magicType == MagicSkillType.War)
        {
            temp_cards = m_UnlockWar_Card;
        }
        else if (magicType == MagicSkillType.Assistant)
        {
            temp_cards = m_UnlockAssistant_Card;
        }
        int _cur_numCount = 0;
        for (int i = 0; i < temp_cards.Count; i++)
        {
            if (temp_cards[i].card_State <= fState && temp_cards[i].card_State >= tState)
            {
                UpdateshowItem(temp_cards[i], _cur_numCount, m_Show_Card[temp_cards[i].id]);
            }
            _cur_numCount++;
        }
    }

    void Update_lockCard_Pos()
    {
        List<MagicCard> temp_cards = new List<MagicCard>();
        List<MagicCard> temp_UnLockCards = new List<MagicCard>();
        if (magicType == MagicSkillType.Nomoral)
        {
            temp_cards = m_Locked_Card;
            temp_UnLockCards = m_Unlock_Card;
        }
        else if (magicType == MagicSkillType.War)
        {
            temp_cards = m_LockWar_Card;
            temp_UnLockCards = m_UnlockWar_Card;
        }
        else if (magicType == MagicSkillType.Assistant)
        {
            temp_cards = m_LockAssistant_Card;
            temp_UnLockCards = m_UnlockAssistant_Card;
        }
        // Locked cards start right after the unlocked ones; for example, 7 unlocked cards put the
        // first locked card in slot 7, which is row 2, "item1".
        int _cur_numCount = temp_UnLockCards.Count;
        Log.ETag("MagicCard", "卡牌类{0}未解锁卡牌数{1}", magicType, temp_cards.Count);
        Log.ETag("MagicCard", "卡牌类{0}更新未解锁卡牌起始位置{1}", magicType, temp_UnLockCards.Count);
        for (int i = 0; i < temp_cards.Count; i++)
        {
            UpdateshowItem(temp_cards[i], _cur_numCount, m_Show_Card[temp_cards[i].id]);
            _cur_numCount++;
        }
    }

    /*更新标志为ShowItem*/
    void UpdateshowItem(MagicCard _cardInfo, int _num, Transform _go)
    {

        // Slot n maps to row n / 3 and child "item" + n % 3; for example, slot 7 is row 2, item1.
        // The row list must already hold that row.
        Transform _Item = m_showitem_list[(_num) / 3].transform.FindChild("item" + (_num) % 3);
        //位置处理
        Set_Card_Pos_Scale(_go, _Item);
        Update_Item(_cardInfo, _Item, _num);
    }

    /*加载基本卡牌*/
    void fillshowItem(MagicCard _cardInfo, int _num)
    {
        // Unlike UpdateshowItem, this makes a new card clone and registers it in m_Show_Card.
        // Dictionary.Add throws if the id is already present, so each card is filled once per
        // rebuild.
        Transform _Item = m_showitem_list[(_num) / 3].transform.FindChild("item" + (_num) % 3);
        _Item.gameObject.SetActive(true);
        Transform _go = mCardsItem.InstantiateObj(transform.position, transform.rotation);
        _go.gameObject.AddComponent<UICardsItem>().Init(_cardInfo);
        _go.name = _cardInfo.id.ToString();
        //位置处理
        Set_Card_Pos_Scale(_go, _Item);
        m_Show_Card.Add(_cardInfo.id, _go);

        Update_Item(_cardInfo, _Item, _num);
    }

    /*销毁ShowItem*/
    void DestroyshowItem()
    {
        // Rows are destroyed from last to first, and the list is then cleared so the next build
        // indexes rows from 0.
        for (int i = m_showitem_list.Count - 1; i >= 0; i--)
        {
            m_showitem_list[i].DestroyObj();
        }
        m_showitem_list.Clear();
    }

    /// <summary>
    /// 在类型筛选时刷新ShowItem
    /// </summary>
    /// <param name="Count"></param>
    /// <param name="UnLockCards"></param>
    /// <param name="LockedCards"></param>
    public void TypeChange_ShowItem(int Count, List<MagicCard> UnLockCards, List<MagicCard> LockedCards)
    {
        // Rows = ceiling of Count / 3, built from 0 since AftrtToggle_change removed the old rows.
        // All slots are filled at once instead of in the delayed two-step path used at startup.
        int needLines = Count / 3;

        int otherLinsNum = Count % 3;
        if (otherLinsNum > 0)
        {
            needLines++;
        }
        for (int i = 0; i < needLines; i++)
        {

            Transform go = m_SearchItem.InstantiateObj();
            go.name = string.Format("SearchItem{0}", i);
            go.SetGridChild(m_MagicCard_all, true);
            m_showitem_list.Add(go);
        }
        //更新计算数据显示item
        m_Grid_Card.repositionNow = true;
        m_Grid_Card.Reposition();
        Log.ETag("MagicCard", "类型切换生成SearchItem{0}", m_showitem_list.Count - 1);
        InitShowItem(0, Count, UnLockCards, LockedCards);
    }

    /*更新数据*/
    void Update_Item(MagicCard _cardInfo, Transform _item, int num)
    {
        // Progress is the number of card items owned against the item count the card's next level
        // needs.
        int _getItem_count = ItemMgr.Instance.GetHaveCountByItemID_CardItem(_cardInfo.id);
        //塔等级达到解锁条件
        if (_cardInfo.isTowerLevel_R || _cardInfo.card_State > 0)  //因为解锁后isTowerLevel_R 是false ，造成显示错误。
        {
            _item.FindChild("lbl_UnlockLV").gameObject.SetActive(false);
            Transform pro = _item.transform.FindChild("ProgressBarItem");
            // In ready mode the progress bar is not switched on here; Set_Card_To_Ready handles
            // it.
            if (!m_isCardReading) pro.gameObject.SetActive(true);
            if (pro)
            {

                // Capped at 1 when enough items are owned; for example, 3 of 10 gives 0.3 and 12
                // of 10 gives 1.
                if (_getItem_count >= _cardInfo.item)
                {
                    pro.GetComponent<UISlider>().value = 1;
                }
                else
                {
                    pro.GetComponent<UISlider>().value = (float)_getItem_count / (float)_cardInfo.item;
                }
                pro.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("{0}/{1}", _getItem_count, _cardInfo.item);

                // A card is shown as upgradable (green bar, up arrow, animation) only when it has
                // enough items and the player's MagicDust is at least the card's Stars.
                if (_getItem_count >= _cardInfo.item && (DataMgr.Instance.UserData.MagicDust >= _cardInfo.Stars))
                {
                    getElement<UISprite>(pro, "pic_ProgressBar").spriteName = "Green_00000";
                    getChild(pro, "pic_up").gameObject.SetActive(true);
                    //播放进度条闪光动画;
                    getElement<UISpriteAnimation>(pro, "pic_ProgressBar").enabled = true;
                }
                else
                {
                    getElement<UISprite>(pro, "pic_ProgressBar").spriteName = "Blue_00000";
                    getChild(pro, "pic_up").gameObject.SetActive(false);
                    getElement<UISpriteAnimation>(pro, "pic_ProgressBar").enabled = false;
                }
                pro.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("{0}/{1}", _getItem_count, _cardInfo.item);
                Log.I("MagicCard", "<color=yellow>{0}卡牌升级需要*****{1}</color>", _cardInfo.id, _cardInfo.item);
            }
        }
        else
        {
            //塔等级不达到
            _item.FindChild("ProgressBarItem").gameObject.SetActive(false);
            _item.transform.FindChild("lbl_UnlockLV").gameObject.SetActive(true);
            // Below the tower level, the unlock label shows the required tower_level through the
            // magic_name_5 format.
            _item.FindChild("lbl_UnlockLV").GetComponent<UILabel>().text = string.Format(I18N.T("magic_name_5"), _cardInfo.tower_level);
        }
        _item.FindChild("time/lbl_cont").GetComponent<UILabel>().text = UIUsefulTool.FormatTimeStr(_cardInfo.wait_time);

        // The slot's ready effect is shown for state 3 and hidden otherwise; effects are kept in
        // m_Effect_Ready by slot number.
        if (_cardInfo.card_State == 3)//准备
        {
            Set_Ready_Effect(num, _item);
        }
        else
        {
            if (m_Effect_Ready.Count > num)
            {
                m_Effect_Ready[num].SetActive(false);
            }
        }
    }
    /// <summary>
    /// 卡牌数量变化时，刷新卡牌UI
    /// </summary>
    /// <param name="e"></param>
    void Update_Card_count_E(CoreEvent<Int32> e)
    {
        // Ids without a grid card in the current view are ignored.
        if (m_Show_Card.ContainsKey(e.Data)) Update_Card_count(m_Show_Card[e.Data], e.Data);
    }
    /// <summary>
    /// 卡牌数量变化时，刷新卡牌UI
    /// </summary>
    /// <param name="cardGo"></param>
    /// <param name="id"></param>
    void Update_Card_count(Transform cardGo, int id)
    {
        int _card_id = 0;

        if (DataMgr.Instance.Dic_MagicSkill_Info.ContainsKey(id))
        {
            // The magic_exp config key is id × 1000 plus the stored value for that id; for
            // example, id 12 with value 3 gives 12003, and an id with no entry gives 12000.
            _card_id = id * 1000 + DataMgr.Instance.Dic_MagicSkill_Info[id];
        }
        else
        {
            _card_id = id * 1000;
        }
        int _TempCount = int.Parse(ConfigMgr.Instance.getValue(_card_id, "tower_level", "magic_exp"));
        // The bar is updated only when the required tower_level is not above the highest magic
        // building level. The card's parent transform is used as its slot.
        if (_TempCount <= DataMgr.CurCastleInfo.BuildData.GetHighestLvByBuildType(BuildingType.btype_magic))
        {
            Transform _Item = cardGo.parent;
            Transform pro = _Item.transform.FindChild("ProgressBarItem");
            int _getItem_count = ItemMgr.Instance.GetHaveCountByItemID_CardItem(id);
            int _TempCounts = int.Parse(ConfigMgr.Instance.getValue(_card_id, "item", "magic_exp"));
            if (_getItem_count >= _TempCounts)
            {
                pro.GetComponent<UISlider>().value = 1;
            }
            else
            {
                pro.GetComponent<UISlider>().value = (float)_getItem_count / (float)_TempCounts;
            }

            pro.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("{0}/{1}", _getItem_count, _TempCounts);
        }
    }

    /*设置准备状态*/
    void Set_Card_To_Ready(bool isReady)
    {
        int _curCount = 0;
        // Uses the unlocked list of the active filter; since unlocked cards take the first slots,
        // index i is also their slot number.
        List<MagicCard> temp_cards = magicType == MagicSkillType.War ? m_UnlockWar_Card : (magicType == MagicSkillType.Assistant ? m_UnlockAssistant_Card : m_Unlock_Card);
        for (int i = 0; i < temp_cards.Count; i++)
        {
            Set_Card_War_State(temp_cards[i].wait_time, _curCount, isReady, temp_cards[i].isTowerLevel_R);
            _curCount++;
        }
    }
    /// <summary>
    /// Ready mode shows the wait-time label instead of the progress bar; leaving it brings back
    /// either the bar or the unlock label depending on isShowBar.
    /// </summary>
    void Set_Card_War_State(int _time, int _num, bool isready, bool isShowBar)
    {
        Transform _Item = m_showitem_list[(_num) / 3].transform.FindChild("item" + (_num) % 3);
        if (isready)
        {
            _Item.transform.FindChild("ProgressBarItem").gameObject.SetActive(false);
            _Item.transform.FindChild("lbl_UnlockLV").gameObject.SetActive(false);
            _Item.transform.FindChild("time").gameObject.SetActive(true);
            _time.Convert_time(_Item.FindChild("time/lbl_cont").GetComponent<UILabel>());
        }
        else
        {
            _Item.transform.FindChild("time").gameObject.SetActive(false);
            if (isShowBar)
            {
                _Item.transform.FindChild("ProgressBarItem").gameObject.SetActive(true);
                _Item.transform.FindChild("lbl_UnlockLV").gameObject.SetActive(false);
            }
            else
            {
                _Item.transform.FindChild("ProgressBarItem").gameObject.SetActive(false);
                _Item.transform.FindChild("lbl_UnlockLV").gameObject.SetActive(true);
            }
        }
    }

    /*更新准备栏Grid*/
    void UpdateGridReposition()
    {
        // Tweens each bar card over 1 s to the slot given by its index in the sort list, closing
        // the gap left by a removed card.
        for (int i = 0; i < m_ReadCard_sortLsit.Count; i++)
        {
            Vector3 _vec = Get_ReadyCard_POs(i);
            iTween.MoveTo(m_ReadCardList[m_ReadCard_sortLsit[i]].gameObject, _vec, 1f);
        }
    }

    /*准备按钮面板显隐*/
    void Show_Ready_Panel(float _time)
    {
        // The card panel re-anchors 0.3 s later in Set_CardPanel, which also shows the ready
        // button panel.
        Invoke("Set_CardPanel", 0.3f);
        m_Btn_Ready1.gameObject.SetActive(false);
        // The bar height is read once from its sprite; a value of 0 means it has not been measured
        // yet.
        if (Ready_BG_Height == 0)
        {
            Ready_BG_Height = m_ReadyCard_all.GetComponent<UISprite>().height;
        }
        // The bar moves up by its height from wherever it is, so shows and hides must alternate or
        // the offset builds up.
        float _temp_y = m_ReadyCard_all.localPosition.y + Ready_BG_Height;
        if (_time > 0)
        {
            TweenPosition.Begin(m_ReadyCard_all.gameObject, _time, new Vector3(0, _temp_y, 0));
        }
        else
        {
            m_ReadyCard_all.transform.localPosition = new Vector3(0, _temp_y, 0);
        }
    }
    void Set_Btn_Ready0_State(bool _state)
    {
        if (_state)
        {
            m_Btn0_lbl.text = I18N.T("magic_btn_6");
            m_Btn0_spr.spriteName = "Back_fashita_Xia";
        }
        else
        {
            m_Btn0_lbl.text = I18N.T("mass_25");
            m_Btn0_spr.spriteName = "Back_fashita_Xia1";
        }
    }
    void Hide_Ready_Panel()
    {        
        // Cancels a Set_CardPanel still pending from a quick show, so the panel is not re-anchored
        // upward after the bar has started going down.
        CancelInvoke("Set_CardPanel");
        Invoke("Enabel_Btn1", 0.3f);
        m_Go_Ready0.gameObject.SetActive(false);
        if (Ready_BG_Height == 0)
        {
            Ready_BG_Height = m_ReadyCard_all.GetComponent<UISprite>().height;
        }
        float _temp_y = m_ReadyCard_all.localPosition.y - Ready_BG_Height;
        TweenPosition.Begin(m_ReadyCard_all.gameObject, 0.3f, new Vector3(0, _temp_y, 0));
        m_CardPanel.bottomAnchor.Set(m_Ready0_BG, 1, 0);
        m_Grid_Card.Reposition();
        m_Grid_Card.enabled = true;
    }
    void Set_CardPanel()
    {
        m_CardPanel.bottomAnchor.Set(m_Ready0_BG, 1, Ready_BG_Height);
        Enabel_Btn0();
    }

    void Enabel_Btn0()
    {
        m_Go_Ready0.gameObject.SetActive(true);
    }

    void Enabel_Btn1()
    {
        m_Btn_Ready1.gameObject.SetActive(true);
    }

    /// <summary>
    /// Cards already in the ready bar are drawn at 0.4 alpha in the grid; the other branch sets
    /// their default colour back.
    /// </summary>
    void Set_Card_Color(Transform _card, bool isWhite)
    {
        if (isWhite)
        {
            _card.GetComponent<UIButton>().defaultColor = new Color(255, 255, 255, 255);
        }
        else
        {
            _card.GetComponent<UIButton>().defaultColor = new Color(1, 1, 1, 0.4f);
        }
    }

    void updateReadyTime()
    {
        time_count--;
        // When the countdown ends, the button effect is reset, the labels are cleared, the bar is
        // lowered, and the repeating call cancels itself.
        if (time_count <= 0)
        {
            m_reading_btn_effect.localScale = new Vector3(0, 1, 1);
            readyTime = 0;
            m_lbl_Ready.text = "0:0";
            Enable_Btn_Ready();
            m_Go_Ready0.gameObject.SetActive(false);
            m_Btn_Ready1.gameObject.SetActive(true);
            Hide_Ready_Panel();
            CancelInvoke("updateReadyTime");
            Set_Btn_Ready0_State(true);

        }
        else if (time_count > 0)
        {
            // Progress = 1 - remaining / total; for example, 30 s left of 120 gives an x scale of
            // 0.75.
            m_reading_btn_effect.localScale = new Vector3((1 - (float)time_count / (float)DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].prepare_total_time), 1, 1);
            time_count.Convert_time(m_lbl_Ready);
        }
    }

    /// <summary>
    /// Sums wait_time over bar cards in state 1 only, so cards already sent or ready add nothing.
    /// OnClickReady0 sends the bar only when this sum is above 0.
    /// </summary>
    void count_readyTime()
    {
        m_Btn_Ready0.isEnabled = false;
        readyTime = 0;
        if (m_ReadCard_sortLsit.Count == 0)
        {
            m_lbl_Ready.text = "0:0";
            Enable_Btn_Ready();
            return;
        }
        for (int i = 0; i < m_ReadCard_sortLsit.Count; i++)
        {
            if (m_ReadCard_sortLsit[i] != 0 && DataMgr.Instance.Judge_Card_State(DataMgr.CCastleGuid, m_ReadCard_sortLsit[i], 1))
            {
                readyTime += DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[m_ReadCard_sortLsit[i]].wait_time;

            }
        }

        if (readyTime > 0)
        {
            readyTime.Convert_time(m_lbl_Ready);
        }
        else
        {
            m_lbl_Ready.text = "0:0";
            Enable_Btn_Ready();
        }
        // The button is disabled at the start of this method and re-enabled 0.5 s later in the
        // non-empty path.
        Invoke("Enable_Btn_Ready", 0.5f);
    }

    void Enable_Btn_Ready()
    {
        m_Btn_Ready0.isEnabled = true;
    }

    /// <summary>
    /// Adds item only if it is not already in the list; this linear search is used for the sort
    /// list of at most five ids.
    /// </summary>
    void Lsit_additem(List<int> list, int item)
    {
        bool Is_new = true;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == item)
            {
                Is_new = false;
                break;
            }
        }
        if (Is_new)
        {
            list.Add(item);
        }
    }

    void Show_Time_bar(GameObject go, bool _ispressed)
    {
        if (_ispressed)
        {
            // The label starts at scale 0 and iTween grows it to 1 over 0.25 s.
            m_lbl_Time.transform.localScale = Vector3.zero;
            m_lbl_Time.gameObject.SetActive(true);
            _time_out = DataMgr.CurCastleInfo.Res_magic.ToFullNeedSeconds_Magic();

            Vector3 _toScale = new Vector3(1, 1, 1);
            Hashtable hash = new Hashtable();
            hash.Add("scale", _toScale);
            hash.Add("loopType", "Once");
            hash.Add("time", 0.25f);
            iTween.ScaleTo(m_lbl_Time.gameObject, hash);
            // The first tick runs at once and decrements, so the label starts one second below
            // ToFullNeedSeconds_Magic's value.
            InvokeRepeating("updateMagicTime", 0, 1);
        }
        else
        {
            CancelInvoke("updateMagicTime");
            m_lbl_Time.gameObject.SetActive(false);
        }
    }

    void updateMagicTime()
    {
        _time_out--;
        // At zero the timer stops, and the label is written once more showing the zero time.
        if (_time_out <= 0)
        {
            _time_out = 0;
            CancelInvoke("updateMagicTime");
            m_lbl_Time.text = string.Format("{0} {1}", I18N.T("magic_name_4"), UIUsefulTool.FormatTimeStr(_time_out));
        }
        else if (_time_out > 0)
        {
            m_lbl_Time.text = string.Format("{0} {1}", I18N.T("magic_name_4"), UIUsefulTool.FormatTimeStr(_time_out));
        }
    }

    void Update_Magic_Exp(CoreEvent<bool> info)
    {
        InitMagicExp();
    }

    /// <summary>
    /// Removes the id from both bar structures, then re-lays out only children whose numeric names
    /// are still in m_ReadCardList. This skips the removed copy while its delete animation is
    /// playing.
    /// </summary>
    void Remove_From_Ready(int id)
    {
        m_ReadCardList.Remove(id);
        m_ReadCard_sortLsit.Remove(id);
        UICardsItem[] _itmes = m_ReadyCard_all.GetComponentsInChildren<UICardsItem>();
        int _curCount = 0;
        for (int i = 0; i < _itmes.Length; i++)
        {
            if (m_ReadCardList.ContainsKey(int.Parse(_itmes[i].name)))
            {
                Vector3 _temp_vec = _itmes[i].transform.localPosition;
                float _temp_Scale = (m_ReadyCard_all.GetComponent<UIWidget>().width / 640f);
                // x = (-254 + k × 127) × width / 640. A 640-wide bar gives -254, -127, 0, 127,
                // 254, and a 960-wide bar scales these by 1.5.
                _itmes[i].transform.localPosition = new Vector3((-254 + _curCount * 127) * _temp_Scale, _temp_vec.y, _temp_vec.z);
                _curCount++;
            }
        }
    }

    /// <summary>
    /// 开始准备再发送
    /// </summary>
    void OnClickReady0()
    {
        //点击卡片后依然有需求操作的主动收回底部栏
        ToHide();

        // Leaves ready mode: the bar is sent if it has idle wait time, otherwise the bar is just
        // lowered, and the grid slots return to their normal display.
        m_isCardReading = false;
        if (readyTime > 0)
        {
            OnClick_SendReady();
        }
        else
        {
            Hide_Ready_Panel();
        }
        Set_Card_To_Ready(m_isCardReading);
    }

    void OnClickReady1()
    {
        //点击卡片后依然有需求操作的主动收回底部栏
        ToHide();

        // Enters ready mode: the bar slides up over 0.3 s, and the unlocked slots switch to
        // showing wait time.
        m_isCardReading = true;
        Show_Ready_Panel(0.3f);
        Set_Card_To_Ready(m_isCardReading);
    }

    void OnClosePanel()
    {
        Close();
    }

    void Set_Ready_Effect(int num, Transform _item)
    {
        // A new effect is appended only when the list is shorter than num + 1. Its index equals
        // num only when slots are reached in increasing order without gaps, as in the placement
        // loops.
        if (m_Effect_Ready.Count <= num)
        {
            Transform _go = m_Effect_038.InstantiateObj(transform.position, transform.rotation);
            _go.SetGridChild(_item, 0.324f, new Vector3(0, 18, 0), true);
            m_Effect_Ready.Add(_go);

            _go.GetComponent<UISpriteAnimation>().PixSnap = false;
        }
        else
        {
            m_Effect_Ready[num].SetActive(true);
        }
    }

    /// <summary>
    /// Effect for ready-bar copies, placed at a different offset and scale from the grid slot
    /// effect.
    /// </summary>
    void Add_Ready_Effect(Transform _parent)
    {
        Transform _go = m_Effect_038.InstantiateObj(transform.position, transform.rotation);
        _go.SetGridChild(_parent, 0.34f, new Vector3(8.29f, 0, 0), true);

        _go.GetComponent<UISpriteAnimation>().PixSnap = false;
    }


    void ReadyPanel_Add_Ready_Effect(List<System.Int32> _ids)
    {
        Transform temp_Parent = null;
        Transform temp_eff = null;
        for (int i = 0; i < _ids.Count; i++)
        {
            // Bar cards are found by name because each copy is named with its card id when it is
            // created.
            temp_Parent = m_ReadyCard_all.FindChild(_ids[i].ToString());
            if (temp_Parent != null)
            {
                temp_eff = temp_Parent.FindChild("FX_UI038(Clone)");
                if (temp_eff == null)
                {
                    Add_Ready_Effect(temp_Parent);
                }
            }
            else
            {
                Log.E("卡牌{0}在准备栏中不存在", _ids[i]);
            }
        }
    }

    void Set_Card_Pos_Scale(Transform _go, Transform _Parent)
    {
        // Each grid card is placed in its slot at scale 1 with a fixed offset of (-5, 18).
        _go.SetGridChild(_Parent, 1f, new Vector3(-5, 18, 0), true);
    }

    /// <summary>
    /// 获得准备界面上卡牌的坐标
    /// </summary>
    /// <param name="_num"></param>
    /// <returns></returns>
    Vector3 Get_ReadyCard_POs(int _num)
    {
        // World-space slot position: offset = 127 × scale × (n - 2) × 0.001757469 along x. With
        // scale 1, slot 0 is about 0.446 left of m_cardposition and slot 4 is the same distance
        // right.
        return m_cardposition.position + (new Vector3(Cell_Ready_Weight * Constants.Screen_Scale, 0, 0) * (_num - 2) * 0.001757469f);
    }

    /// <summary>
    /// 显示或者隐藏UI_Kingdom的模型
    /// </summary>
    void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
        {
            UIMgr.Instance.Show(EUIPage.UI_Kingdom);
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
        }
        else
        {
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
            UIMgr.Instance.Hide(EUIPage.UI_Kingdom);
        }
    }

    void OnBarChange(UIScrollBar _bar)
    {
        // The scroll hint disappears once the bar passes 0.97, meaning the list is at or near its
        // end.
        if (_bar.value > 0.97f)
        {
            m_Tips.SetActive(false);
        }
        else
        {
            m_Tips.SetActive(true);
        }
    }
}
