/*
 * Builds the alliance administration panel: Open requests the "AllianceMangerUI" asset with
 * onLoadRes as callback, and fillContent hides the alliance main page, reads the player's
 * authority list from config by league rank, and clones one button per listed number into a grid.
 * Each button click goes through ClickBtn to a handler that opens another page, shows a notice, or
 * asks for confirmation before sending a quit or disband request. Button 1 also sends an
 * apply-list request whose response turns its red dot on or off. Dispose shows the alliance main
 * page again and clears the cached transforms.
 */
using UnityEngine;
using System;
using NewCmd = proto.new_message;

//联盟管理界面
public class UIAllianceManger : UIBase
{
	private readonly string UIAssetName = "AllianceMangerUI";
    
    /*----------系统自带方法-----------*/
	public UIAllianceManger() {}

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName });
	}
	
	protected override void fillContent()
	{
        // Hides the alliance main page and offsets the main menu; Dispose undoes this with
        // Show_Hide_Page(true), so the two calls must stay paired.
        Show_Hide_Page(false);
		// Must run before InitBtn, which reads m_Btn_Item, m_GridAll and m_Authorty_list set here.
		InitFields();					//初始化内容
        InitBtn();
	}

	//--------------------------------------------


	/// <summary>
	/// 关闭
	/// </summary>
	public override void ClickReturnBack ()
	{
		// Runs the close button's own onClick delegates, so Back does exactly what tapping
		// Btn_Return does, which is OnClick_Close.
		EventDelegate.Execute(btn_close.onClick);
	}

	/// <summary>
	/// 销毁
	/// </summary>
	public override void Dispose()
	{
        // Restores the hidden pages before the base teardown.
        Show_Hide_Page(true);
        m_Btn_Item = null;
        m_GridAll = null;
		base.Dispose ();
	}

	#region 私有方法
    
    /*---------事件函数------------*/
	private void InitFields()
    {
        m_Btn_Item = getChild("Btn_item");
        m_GridAll = getChild("BtnPanel/Grid_All");

        //Btn
        getElement<UILabel>("Top/BuildFin/lbl_Title").text = I18N.T("alliance_administration");
        btn_close = getElement<UIButton>("Top/BuildFin/Btn_Return");
        SetButtonClickEvent(btn_close, OnClick_Close);

        //权限
        if (DataMgr.Instance.UserData.LeagueRank > 0)
        {
            // The rank is the config key; the value is a '|'-separated list of button numbers,
            // e.g. "1|2|11" gives three buttons named "1", "2" and "11".
            string str_aunthority = ConfigMgr.Instance.getValue(DataMgr.Instance.UserData.LeagueRank, "aunthority", "union_authority");
            m_Authorty_list = str_aunthority.Split('|');
        }
        else
        {
            // The list stays null here, so InitBtn builds no buttons.
            Log.ETag("alliance", "the league rank is 0");
        }
    }

    private void InitBtn()
    {
        // Null when the league rank is 0 or less.
        if(m_Authorty_list == null)
        {
            return;
        }

        foreach (string str in m_Authorty_list)
        {
            Transform btn = UnityEngineExtends.InstantiateObj(m_Btn_Item);
            // int.Parse throws on any non-numeric entry, including an empty one left by a trailing
            // '|'.
            SetBtnInfo(btn, int.Parse(str));
        }
        // Repositions once, after every clone has been parented to the grid.
        m_GridAll.GetComponent<UIGrid>().Reposition();

        // Depends on SetBtnInfo having named each child by its number.
        CloseNoneFunBtn();
    }

    //设置按钮信息
    private void SetBtnInfo(Transform go, int power)
    {
        // The number becomes the object name, which CloseNoneFunBtn matches on.
        go.name = power + "";
        getElement<UILabel>(go.transform, "lbl_name").text = I18N.T(string.Format("alliance_administration_{0}", power));
        getElement<UISprite>(go.transform, "spr_Flag").spriteName = ConfigMgr.Instance.getValue(string.Format("AlliAuthorityBtn_{0}", power), "name", "appkeyicon");
        // The delegate captures this call's power, so each button dispatches its own number.
        UIEventListener.Get(go.gameObject).onClick = delegate ()
        {
            ClickBtn(power);
        };

        UIUsefulTool.SetGridChild(go, m_GridAll);

        // Only the button numbered 1 sets m_RedPot and sends the apply-list request, so
        // ProcessLeagueApply and Btn_1 run only when the list contains 1.
        if(power == 1)
        {
            m_RedPot = getElement<Transform>(go.transform, "Icon_dian");

            //查询申请信息
            ReqJoinAlliancePlayer(DataMgr.Instance.LeagueData.SelfLeagueID);
        }
    }

    /// <summary>
    /// Maps a button number to its handler; numbers not listed, such as 13 to 15, only log an
    /// error.
    /// </summary>
    private void ClickBtn(int btn)
    {
        switch (btn)
        {
            case (int)ALLI_AuthorityBtn.AUTHORITY_AllianceInvitation:   //1 邀请玩家
                Btn_1();
                break;
            case (int)ALLI_AuthorityBtn.AUTHORITY_JoinAlliance:         //2 玩家加入联盟
                Btn_2();
                break;
            case (int)ALLI_AuthorityBtn.AUTHORITY_PlayerPermission:     //3 管理成员权限
                Btn_3();
                break;
            case (int)ALLI_AuthorityBtn.AUTHORITY_EditAllianceName:     //4 编辑联盟名称
                Btn_4();
                break;

            case (int)ALLI_AuthorityBtn.AUTHORITY_AllianceLanguage:     //5 联盟语言
                Btn_5();
                break;
            case (int)ALLI_AuthorityBtn.AUTHORITY_AllianceFlag:         //6 联盟旗帜
                Btn_6();
                break;
            case (int)ALLI_AuthorityBtn.AUTHORITY_AllianceName:         //7 联盟名称
                Btn_7();
                break;
            case (int)ALLI_AuthorityBtn.AUTHORITY_AllianceAnnouncement: //8 联盟公告
                Btn_8();
                break;

            case (int)ALLI_AuthorityBtn.AUTHORITY_AllianceLogsManager:  //9 联盟日志记录
                Btn_9();
                break;
            case (int)ALLI_AuthorityBtn.AUTHORITY_ImpeachmentGriveFree: //10 弹劾盟主
                Btn_10();
                break;
            case (int)ALLI_AuthorityBtn.AUTHORITY_ExitAllianc:          //11 退出联盟
                Btn_11();
                break;
            case (int)ALLI_AuthorityBtn.AUTHORITY_AllianceDestory:              //12 解散联盟
                Btn_12();
                break;
            case (int)ALLI_AuthorityBtn.AUTHORITY_AllianceBreifDesc:   //16 联盟简介 
                Btn_16();
                break;
            default:
                Log.ETag("build", "unkown eror {0}", btn);
                break;
        }
                
    }

    private void ReqJoinAlliancePlayer(int leagueid)
    {
        // The request block opened here is closed in RespJoinAlliancePlayer.
        UIMgr.Instance.OpenReqBlock();
        proto.new_message.c2s_league_apply_list_request req = new proto.new_message.c2s_league_apply_list_request();
        req.league_id = (uint)leagueid;

        byte[] msgbuf = Serialize.GetProtocolBuffer<proto.new_message.c2s_league_apply_list_request>(req);
        // RespJoinAlliancePlayer is registered as the callback for this message id.
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.message_id.MSG_ID_league_apply_list_request, msgbuf, RespJoinAlliancePlayer);
    }

    //联盟申请列表回复
    private void RespJoinAlliancePlayer(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        proto.new_message.s2c_league_apply_list_response resp = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_league_apply_list_response>(msg);

        //显示小红点
        ProcessLeagueApply(resp);
    }

    private void ProcessLeagueApply(proto.new_message.s2c_league_apply_list_response resp)
    {
        // Any pending application shows the dot; an empty list hides it.
        if(resp.apply_list.Count > 0) //非空时，发送红点显示
        {
            m_RedPot.gameObject.SetActive(true);
        }
        else
        {
            m_RedPot.gameObject.SetActive(false);
        }
    }

    //标记暂时不可用按钮
    private void CloseNoneFunBtn()
     {
        for (int i = 0; i < m_GridAll.childCount; i++)
        {
            Transform go = m_GridAll.GetChild(i);
            // Buttons 3 and 9 get a black icon; their handlers only show the "message_2" notice.
            if (go.name == "3" || go.name == "9")
            {
                getElement<UISprite>(go.transform, "spr_Flag").color = Color.black;
            }
        }
    }

    /*-----------按钮绑定回调函数-------------*/
    //成员邀请
    void Btn_1()
    {
        // Hides the dot once the player opens the invitation page.
        m_RedPot.gameObject.SetActive(false);
        UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceInvitMgr, DataMgr.Instance.LeagueData.SelfLeagueID);
    }

    //加入联盟玩家管理
    void Btn_2()
    {
        UIMgr.Instance.Open(EUIPage.UI_AllianceRequMgr);
    }

    //成员权限管理
    void Btn_3()
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"));
    }

    //编辑联盟名称
    void Btn_4()
    {
        UIMgr.Instance.Open(EUIPage.UI_AllianceEditName);
    }

    //编辑联盟语言
    void Btn_5()
    {
        UIMgr.Instance.OpenWithInt(EUIPage.UI_Alliance_Language, 1);
    }

    //编辑联盟旗帜
    void Btn_6()
    {
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Alliance_FlagManagement, DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueFlag);
    }

    //编辑联盟颜色
    void Btn_7()
    {
        UIMgr.Instance.Open(EUIPage.UI_AllianceColorSelect);
    }

    //编辑联盟公告
    void Btn_8()
    {
        UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceEditDisc, 0);
    }

    //联盟日志记录
    void Btn_9()
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"));
    }

    //弹劾盟主
    void Btn_10()
    {
        UIMgr.Instance.Open(EUIPage.UI_Alliance_Abdicate);
    }

    //退出联盟
    void Btn_11()
    {
        // SendQuitMsg is the dialog callback; it acts only on a result of 1.
        UIMgr.Instance.PopupDialog(SendQuitMsg, I18N.T("alliance_administration_11_1"), I18N.T("research_17"),I18N.T("union_177"), I18N.T("prompt_info_65"));
    }

    void SendQuitMsg(int ret)
    {
        // Any other result leaves the league untouched.
        if(ret == 1)
        {
            NetMgr.Instance.UINetAlliaceMsg.Send_RequestQuitLeague(DataMgr.Instance.UserData.UserId, DataMgr.Instance.LeagueData.SelfLeagueID);
        }
    }

    //解散联盟
    void Btn_12()
    {
        // Same title and first button text as the quit dialog; only the last two strings and the
        // callback differ.
        UIMgr.Instance.PopupDialog(SendDestoryMsg, I18N.T("alliance_administration_11_1"), I18N.T("research_17"), I18N.T("mass_28"),I18N.T("prompt_info_66"));
    }

    //联盟简介
    void Btn_16()
    {
        // Opens the same page as Btn_8, passing 1 here against 0 there.
        UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceEditDisc, 1);
    }

    //发送联盟解散消息
    private void SendDestoryMsg(int ret)
    {
        if (ret == 1)
        {
            NetMgr.Instance.UINetAlliaceMsg.Send_DestroyLeague_Request(DataMgr.Instance.UserData.UserId, DataMgr.Instance.LeagueData.SelfLeagueID);
        }     
    }

	//关闭界面
	void OnClick_Close()
	{
		Close();
	}

    /// <summary>
    /// True shows the alliance main page and clears the main menu offset; false hides the page and
    /// sets the offset.
    /// </summary>
    private void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
        {
            UIMgr.Instance.Show(EUIPage.UI_AllianceMain);
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
        }
        else
        {
            UIMgr.Instance.Hide(EUIPage.UI_AllianceMain);
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
        }
    }
	#endregion

	#region 私有字段
    /// <summary>
    /// Null until InitFields finds a positive league rank.
    /// </summary>
    string[] m_Authorty_list;        //联盟成员权限列表
    /// <summary>
    /// Template cloned once per authority entry.
    /// </summary>
    Transform m_Btn_Item;
    /// <summary>
    /// Grid that holds the clones; CloseNoneFunBtn walks its children.
    /// </summary>
    Transform m_GridAll;
    UIButton btn_close;
    /// <summary>
    /// Set only when button 1 exists.
    /// </summary>
    Transform m_RedPot;
	#endregion
}
