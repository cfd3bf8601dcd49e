/*
 * Handles the castle move panel on the kingdom map, where a player places their own castle or an
 * alliance castle on a cell. The int argument decides which of three layouts is built: the
 * alliance layout, the player move layout or the plain build layout. Each layout wires its buttons
 * to actions that open other pages or send a request for the current drag cell, and then close
 * this page. Events from elsewhere report the drag cell, its movability and a successful move.
 * Those events update the buttons and tip through Set_Button_State, which changes nothing until a
 * top button has been clicked.
 */
using UnityEngine;

public class UITouchPanel_Moved : UIBase
{
    int m_Type;//0 玩家城堡    
    int m_State = 0;//玩家移城状态

    /// <summary>
    /// Holds the top and bottom button rows. Move_Btn slides it, and every button lookup in the
    /// player layouts is relative to it.
    /// </summary>
    GameObject m_TweenPos = null;
    /// <summary>
    /// Either the PlayerBuild or the AllianceBuild root, chosen in InitFields. The tip label and
    /// the effect position in Release_10029_Success are both taken from it.
    /// </summary>
    Transform m_move_UI = null;
    UIButton m_Btn_Prop;
    /// <summary>
    /// Only Inti_Player_Move assigns it, so it stays null in the alliance and plain build layouts,
    /// and Set_Button_State then skips the spell rules.
    /// </summary>
    UIButton m_Btn_Magic;
    UILabel _lblTip;
	private readonly string UIAssetName = "TouchPanel_MovedUI";
    /// <summary>
    /// Starts at 1, which makes Set_Button_State return without changes. Click_Top_Button sets it
    /// to 2, and after that button and tip updates take effect.
    /// </summary>
    int m_TypeJi = 1;
    public UITouchPanel_Moved()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<bool>(EventTypeGuide.TouchTransfer_GuideMask_Event_2, Release_10029_Success);
        EventMgr.Instance.AddEventListener<Vctor2>(EventTypeGuide.Set_Player_Build_Pos_Event, Set_Player_Build_Pos_Event);
        EventMgr.Instance.AddEventListener<bool>(EventTypeGuide.Set_Button_State_Event, Set_Button_State_Event);
        EventMgr.Instance.AddEventListener<bool>(EventTypeGuide.TouchPanel_MovedUI_Close_Event, Close_UIPage);
    }

    protected override void fillContent()
    {
        // The previous drag cell is reset to -1 each time the panel fills.
        KindomSceneMgr.Instance.m_CameraDrag.pre_movex = -1;
        KindomSceneMgr.Instance.m_CameraDrag.pre_movey = -1;
        // The layout type must be stored before InitFields, which branches on it. It is also
        // mirrored to the scene manager.
        m_Type = GetArgData<int>();
        KindomSceneMgr.Instance.Move_Castle_Model = m_Type;
        InitFields();
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(EventTypeGuide.TouchTransfer_GuideMask_Event_2, Release_10029_Success);
        EventMgr.Instance.RemoveEventListener<Vctor2>(EventTypeGuide.Set_Player_Build_Pos_Event, Set_Player_Build_Pos_Event);
        EventMgr.Instance.RemoveEventListener<bool>(EventTypeGuide.Set_Button_State_Event, Set_Button_State_Event);
        EventMgr.Instance.RemoveEventListener<bool>(EventTypeGuide.TouchPanel_MovedUI_Close_Event, Close_UIPage);
    }

    /// <summary>
    /// 游戏机面内容
    /// </summary>
    private void InitFields()
    {
        m_TweenPos = getChild("PlayerBuild/Btn_Panel/Tweenpos").gameObject;
        
        // Types 1 and 4 use the alliance layout and create the alliance move model. Types 2, 3, 6
        // and 7 use the player move layout. Any other value, such as 0, gets the plain build
        // layout.
        if (m_Type == 1 || m_Type == 4)
        {
            Init_League();
            KindomSceneMgr.Instance.Creat_Alliance_Move_Model();
        }
        else if (m_Type == 2 || m_Type == 3 || m_Type == 6 ||m_Type == 7 )
        {//个人地图编辑中 收藏地图编辑中  联盟移城建造中
            Inti_Player_Move();
        }
        else
        {//普通模式
            Init_Player_Build();
        }
        // The tip label is looked up under whichever root the branch assigned to m_move_UI, so
        // this must follow the Init call.
        _lblTip = getElement<UILabel>(m_move_UI, "lbl_Tip");
        _lblTip.text = I18N.T("map_tips_01");
    }

    void Inti_Player_Move()
    {
        m_move_UI = getChild("PlayerBuild");

        //button name_state地块信息 
        UIButton Btn_Info = getElement<UIButton>(m_TweenPos.transform, "Top/Btn_Cancel");
        getElement<UILabel>(Btn_Info.transform, "lbl_Name").text = I18N.T("research_btn_2");
        SetButtonClickEvent(Btn_Info, Close_Page);

        //button 前往王国
        UIButton Btn_Move = getElement<UIButton>(m_TweenPos.transform, "Top/Btn_Move");
        getElement<UILabel>(Btn_Move.transform, "lbl_Name").text = I18N.T("btn_world_1");
        SetButtonClickEvent(Btn_Move, Click_Top_Button, 0);

        //button 联盟聚拢
        UIButton Btn_Mass = getElement<UIButton>(m_TweenPos.transform, "Top/Btn_Mass");
        getElement<UILabel>(Btn_Mass.transform, "lbl_Name").text = I18N.T("btn_world_26");
        SetButtonClickEvent(Btn_Mass, Click_Top_Button, 1);
        // Gathering is disabled when the player has no league or the league castle state is not 1.
        if (DataMgr.Instance.UserData.LeagueId == 0 || DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State != 1)
        {
            Btn_Mass.isEnabled = false;
        }

        // _lblTip is not yet assigned at this point, so SetTipText does nothing here; InitFields
        // sets the same text afterwards.
        SetTipText(I18N.T("map_tips_01"));

        //button 返回
        UIButton Btn_Back = getElement<UIButton>(m_TweenPos.transform, "bottom/Btn_Back");
        getElement<UILabel>(Btn_Back.transform, "lbl_Name").text = I18N.T("magic_name_17");
        // Back passes -1 to Move_Btn, reversing the +1 slide done by Click_Top_Button.
        SetButtonClickEvent<int>(Btn_Back, Move_Btn, -1);

        //button 咒文移城
        m_Btn_Magic = getElement<UIButton>(m_TweenPos.transform, "bottom/Btn_Spell");
        getElement<UILabel>(m_Btn_Magic.transform, "lbl_Name").text = I18N.T("btn_city_10");
        SetButtonClickEvent(m_Btn_Magic, Magic_Move);

        //button 道具移城
        m_Btn_Prop = getElement<UIButton>(m_TweenPos.transform, "bottom/Btn_Prop");
        getElement<UILabel>(m_Btn_Prop.transform, "lbl_Name").text = I18N.T("item_info_1");
        SetButtonClickEvent(m_Btn_Prop, Open_PropPanel);

        Set_Sprite_Scale(m_move_UI.FindChild("sprite"));
        Set_Player_Build_Pos(new Vctor2(KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly));
        m_move_UI.gameObject.SetActive(true);
    }

    void Init_Player_Build()
    {
        m_move_UI = getChild("PlayerBuild");

        //button name_state地块信息 
        UIButton Btn_Info = getElement<UIButton>(m_TweenPos.transform, "Top/Btn_Cancel");
        getElement<UILabel>(Btn_Info.transform, "lbl_Name").text = I18N.T("research_btn_2");
        SetButtonClickEvent(Btn_Info, Close_Page);
        // The two remaining top buttons are placed at x -50 and 50, with the gather button hidden
        // below.
        Btn_Info.transform.localPosition = new Vector3(-50, 0, 0);

        //button 移城控制台
        m_Btn_Prop = getElement<UIButton>(m_TweenPos.transform, "Top/Btn_Move");
        getElement<UILabel>(m_Btn_Prop.transform, "lbl_Name").text = I18N.T("btn_world_21");
        m_Btn_Prop.transform.GetComponent<UISprite>().spriteName = "btn_world_21";
        SetButtonClickEvent(m_Btn_Prop, Open_UI_RaceSelect);
        m_Btn_Prop.transform.localPosition = new Vector3(50, 0, 0);


        m_TweenPos.transform.FindChild("Top/Btn_Mass").gameObject.SetActive(false);

        Set_Sprite_Scale(m_move_UI.FindChild("sprite"));
        // m_TypeJi is still 1 here, so this call leaves the buttons as they are.
        Set_Button_State(KindomSceneMgr.Instance.can_move_castle);
        Set_Player_Build_Pos(new Vctor2(KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly));
        m_move_UI.gameObject.SetActive(true);
    }

    /// <summary>
    /// 点击右上角叉关闭
    /// </summary>
    public override void ClickReturnBack()
    {
        Close_Page();
    }

    void Init_League()
    {
        m_move_UI = getChild("AllianceBuild");
        m_Btn_Prop = getElement<UIButton>(m_move_UI, "Btn_Prop");
        UIButton Btn_Info = getElement<UIButton>(m_move_UI, "Btn_Cancel");
        getElement<UILabel>(Btn_Info.transform, "lbl_Name").text = I18N.T("research_btn_2");
        // Type 1 opens the item move panel. Type 4 turns the same button into the
        // create-alliance-castle action, with its own label and sprite.
        if (m_Type == 1)
        {
            getElement<UILabel>(m_Btn_Prop.transform, "lbl_Name").text = I18N.T("item_info_1");
            SetButtonClickEvent(m_Btn_Prop, Open_PropPanel);
        }
        else
        {
            getElement<UILabel>(m_Btn_Prop.transform, "lbl_Name").text = I18N.T("btn_world_23");
            m_Btn_Prop.transform.GetComponent<UISprite>().spriteName = "btn_world_3";
            SetButtonClickEvent(m_Btn_Prop, BtnCreat_AllianceCastle);
        }

        SetButtonClickEvent(Btn_Info, Close_Page);

        Set_Button_State(KindomSceneMgr.Instance.can_move_castle);
        Set_Player_Build_Pos(new Vctor2(KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly));
        m_move_UI.gameObject.SetActive(true);
    }

    private void Set_Sprite_Scale(Transform _Transform)
    {
        UISprite _sprite = _Transform.GetComponent<UISprite>();
        DataMgr.CurCastleInfo.SetCastleFace(_sprite);
    }

    void Set_Player_Build_Pos(Vctor2 _vec)
    {
        // Only types 1 and 4 refresh the alliance castle model position from the scene manager;
        // other types do nothing.
        if (m_Type == 1 || m_Type == 4)
        {//联盟移城或联盟地标
            KindomSceneMgr.Instance.Update_Allian_Castel_Model_Pos();
        }
    }

    void Set_Player_Build_Pos_Event(CoreEvent<Vctor2> e)
    {
        Set_Player_Build_Pos(e.Data);
    }

    /// <summary>
    /// 自己城堡移动按钮专用
    /// </summary>
    void Magic_Move()
    {
        // Click_Top_Button sets m_State. 0 requests the plain transition spell and any other value
        // the mass transition, both at the current drag cell.
        if (m_State == 0)
        {            
            NetMgr.Instance.UINetMagicMsg.Skill_release_Request((int)MagicType_Id.transition,  DataMgr.CCastleGuid, KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly);
        }
        else
        {//集结咒文
            NetMgr.Instance.UINetMagicMsg.Skill_release_Request((int)MagicType_Id.Mass_transition, DataMgr.CCastleGuid, KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly);
        }
    }

    /// <summary>
    /// 自己移城或联盟移城专用按钮
    /// </summary>
    void Open_PropPanel()
    {
        // Type and state are packed into a Vctor2 as the argument for the move-castle page, and
        // then this page closes.
        Vctor2 vec = new Vctor2(m_Type, m_State);
        UIMgr.Instance.OpenWithObj(EUIPage.UI_MoveCastel, vec);
        Close_Page();
    }

    //玩家进入种族选择页面
    void Open_UI_RaceSelect()
    {
        UIMgr.Instance.OpenWithInt(EUIPage.UI_RaceSelect, (int)CastleCreateUIType.PlayerMovePos);
        Close_Page();
    }

    void Close_Page()
    {
        Close();
    }
    void Close_UIPage(CoreEvent<bool> e)
    { 
        Close_Page();
    }

    /// <summary>
    /// 玩家移城成功后的行为
    /// </summary>
    /// <param name="e"></param>
    void Release_10029_Success(CoreEvent<bool> e)
    {
        // Turning the effect off, moving it to the panel root and turning it on again shows it at
        // the panel's position.
        KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName9].SetActive(false);
        KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName9].transform.position = m_move_UI.transform.position;
        KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName9].SetActive(true);
        Close_Page();
    }
    void Set_Button_State_Event(CoreEvent<bool> e)
    {//领取城堡半径事件
        // The incoming flag is combined with the world boss check, so a cell inside the boss range
        // counts as not movable.
        Set_Button_State(e.Data && !HasWorldBossRoundX(DataMgr.Instance.BossDistanceLimit));
    }

    //是否存在世界BOSS X公里范围内
    private bool HasWorldBossRoundX(int x)
    {
        // With no world boss state response there is no boss position, and the result is false.
        if (TickMgr.Instance != null && TickMgr.Instance.WorldBossStateResponse == null)
        {
            return false;
        }

        // The drag cell and the boss cell are both converted from grid coordinates to real
        // positions. The result is true when their distance is below x.
        int x1 = KindomSceneMgr.Instance.m_CameraDrag.lx;
        int y1 = KindomSceneMgr.Instance.m_CameraDrag.ly;
        int x2 = TickMgr.Instance.WorldBossStateResponse.gridX;
        int y2 = TickMgr.Instance.WorldBossStateResponse.gridY;
        CellOrd ord1 = new CellOrd(new Vctor2(x1, y1));
        CellOrd ord2 = new CellOrd(new Vctor2(x2, y2));
        CellReal real1 = ord1.GetReal();
        CellReal real2 = ord2.GetReal();
        float distance = real1.Distance(real2);
        return distance < x;
    }

    private void SetTipText(string tipTxt)
    {
        // Skips the write when the label is missing or already shows this text.
        if (_lblTip && _lblTip.text != tipTxt)
        {
            _lblTip.text = tipTxt;
        }
    }

    void Set_Button_State(bool _state)
    {
        if (m_TypeJi == 1)
        {
            return;
        }
        
        // In gather mode (m_State 1), the spell is enabled only for types 6 and 7 with a movable
        // cell. In normal mode it is enabled only for types 2 and 7 with a movable cell. Otherwise
        // it is disabled, and the tip says whether the boss range or the region is the cause.
        if (m_Btn_Magic != null)
        {
            if (m_State == 1)
            {//集结判断
                if (m_Type == 6 || m_Type == 7)
                {//联盟移城模式
                    if (_state)
                    {
                        m_Btn_Magic.isEnabled = true;
                        SetTipText(I18N.T("map_tips_01"));
                    }
                    else
                    {
                        m_Btn_Magic.isEnabled = false;
                        SetTipText( I18N.T("map_tips_02"));
                    }
                }
                else
                {
                    m_Btn_Magic.isEnabled = false;
                    SetTipText(I18N.T("map_tips_02"));   // 移城联盟领土才能使用集结移城咒文
                }
            }
            else
            {//普通判断
                if (m_Type == 2 || m_Type == 7)
                {//竞技场 联盟移城
                    if (_state)
                    {
                        m_Btn_Magic.isEnabled = true;
                        SetTipText(I18N.T("map_tips_01"));
                    }
                    else
                    {
                        if (HasWorldBossRoundX(DataMgr.Instance.BossDistanceLimit))
                        {
                            SetTipText(I18N.T("map_tips_03"));    // 世界BOSS攻击范围内不可移城
                        }
                        else
                        {
                            SetTipText(I18N.T("map_tips_04"));   // 绿色区域内才能移动城堡
                        }
                        m_Btn_Magic.isEnabled = false;
                    } 
                }
                else
                {
                    if (HasWorldBossRoundX(DataMgr.Instance.BossDistanceLimit))
                    {
                        SetTipText(I18N.T("map_tips_03"));
                    }
                    else
                    {
                        SetTipText(I18N.T("map_tips_04"));
                    }
                    m_Btn_Magic.isEnabled = false;
                }
            }
        }
        // The prop or move button follows the flag directly in every mode that gets past the
        // m_TypeJi check.
        m_Btn_Prop.isEnabled = _state;
    }

    void BtnCreat_AllianceCastle()
    {
        NetMgr.Instance.NetMsgAllianceCastle.Creat_League_Castle_Request(KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly); 
        Close_Page();
    }

    void Click_Top_Button(int _state)
    {
        // Setting m_TypeJi to 2 lets the Set_Button_State call below, and all later ones, take
        // effect.
        m_TypeJi = 2;
        m_State = _state;//发送到服务器的移城类型
        KindomSceneMgr.Instance.m_State_Move_Mass = _state;//在移城buff 移动时具体显示集结或淡化
        // The scene is refreshed with the new mode before can_move_castle is read for the button
        // state.
        KindomSceneMgr.Instance.Update_After_Get_Data();
        Set_Button_State(KindomSceneMgr.Instance.can_move_castle);
        Move_Btn(1);
    }

    void Move_Btn(int _type)
    {
        // The offset is 77.4 * 0.001757469, about 0.136 world units on y per step. _type 1 raises
        // the panel and -1 lowers it back, over 0.3 seconds.
        Vector3 target_pos = m_TweenPos.transform.position + new Vector3(0, 77.4f, 0) * 0.001757469f * _type;
        iTween.MoveTo(m_TweenPos, target_pos, 0.3f);
    }
}
