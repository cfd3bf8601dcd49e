/*
 * Shows a friends screen made of three foldable tabs, each a child Tab_n of TabGrid with its own
 * itemGrid. Tab_0 holds friend applicants, Tab_1 holds players whose FriendType is 1, and Tab_2
 * holds alliance members taken from the league list. Rows are clones of the MemberItem template
 * named by UserId, so later events can find and destroy them by that name. fillContent builds the
 * panel from cached UserData dictionaries and asks the server for alliance members, while the
 * handlers added in addEventListener insert, delete and restyle rows as notifications arrive.
 * OnlineNum_1 and OnlineNum_2 hold the online counts shown as online/total in each tab's lbl_num.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// The handlers below dereference MemTabGrid, m_Mem_ScrollView and MemberItem, so they rely on
/// fillContent having run first.
/// </summary>
public class UIPrivateFriends : UIBase
{
    Transform MemTabGrid;//tab内容面板
    /// <summary>
    /// Shared by every row's UIDragScrollView, so dragging any row scrolls the whole list;
    /// m_MemList_ScrollView is read from the same path.
    /// </summary>
    UIScrollView m_Mem_ScrollView;
    /// <summary>
    /// The UIGrid component on the same object as MemTabGrid, used to reposition the tabs after one
    /// changes height.
    /// </summary>
    UIGrid _MemTabGrid;
    /// <summary>
    /// Template row. Its button captions are localised once in ShowKey, and every row in every tab
    /// is a clone of it.
    /// </summary>
    Transform MemberItem;
    UIScrollView m_MemList_ScrollView;
    UIButton _closeButton;
    Transform MemOperPopup; //点击玩家列表弹出对话框
    UIButton MemBtn_Btn_Out;
    UIButton MemBtn_Btn_Chat;
    UIButton MemBtn_Btn_EnterInfo;
    /// <summary>
    /// The player the popup was last opened for. Get_Out, GoPrivateChat, DoEnterPlayerInfo and
    /// Delete_Member_Update all act on it.
    /// </summary>
    privateFriendData _CurFriendData;
    UserGameData UserData;
    UILabel PopTitle;
    /// <summary>
    /// Online count for Tab_1. It is raised while filling from the friend dictionary and moved by
    /// OnLineNumUp and Delete_Member_Update.
    /// </summary>
    int OnlineNum_1;
    /// <summary>
    /// Online count for Tab_2, the alliance tab, raised by UpadateMemberPanel and moved the same
    /// way.
    /// </summary>
    int OnlineNum_2;


    public UIPrivateFriends()
    {


    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The prefab is fetched through AssetsMgr and handed to onLoadRes.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "PrivateFriendsUI");
    }

    /// <summary>
    /// Order matters here. MemberItem must be found before ShowKey writes the template's button
    /// captions, and Init_Member_Panel must run before InitFriendPanel because it assigns
    /// MemTabGrid and m_Mem_ScrollView, which the row builders use.
    /// </summary>
    protected override void fillContent()
    {
        _closeButton = getElement<UIButton>("Top/BuildFin/Btn_Return");
        UIEventListener.Get(_closeButton).onClick = delegate()
        {
            Close();
        };
        UserData = DataMgr.Instance.UserData;
        MemberItem = getChild("AllMain/MemItem");
        ShowKey();
            
        //如果不再联盟，不请求任何数据
        if (DataMgr.Instance.LeagueData.SelfLeagueID!=0)
        {
            // Alliance rows are not built here. They appear only when EID_Set_Member_Panel fires
            // with true and OnSetMemberPanel runs UpadateMemberPanel.
            NetMgr.Instance.UINetAlliaceMsg.Get_LeagueMember_List_Request(DataMgr.Instance.LeagueData.SelfLeagueID, 1);      
        }
        Init_Member_Panel();
        InitFriendPanel();

    }

    /// <summary>
    /// Writes the localised captions for the title, the three tab headers and the applicant
    /// buttons.
    /// </summary>
    void ShowKey()
    {
        UILabel Key = getElement<UILabel>("Top/BuildFin/lbl_Title");
        Key.text = I18N.T("chat_24");//好友

        Key = getElement<UILabel>("AllMain/MumberPanel/ScrollView/TabGrid/Tab_1/lbl_rank");
        Key.text = I18N.T("chat_25");//互为好友

        Key = getElement<UILabel>("AllMain/MumberPanel/ScrollView/TabGrid/Tab_2/lbl_rank");
        Key.text = I18N.T("chat_26");//联盟好友

        Key = getElement<UILabel>("AllMain/MumberPanel/ScrollView/TabGrid/Tab_0/lbl_rank");
        Key.text = I18N.T("chat_28");//好友申请

        // These two captions are set on the template, so every cloned applicant row inherits the
        // agree and refuse labels.
        Key = getElement<UILabel>(MemberItem, "ApplyBtns/Btn_Gre/Label");
        Key.text = I18N.T("alliance_5");

        Key = getElement<UILabel>(MemberItem, "ApplyBtns/Btn_ref/Label");
        Key.text = I18N.T("alliance_6");

        Key = getElement<UILabel>("AllMain/MumberPanel/ScrollView/TabGrid/Tab_2/lbl_num");
        // Tab_2's count starts as the union_72 text followed by 0, until UpadateMemberPanel writes
        // the real online/total.
        Key.text = string.Format("{0}0", I18N.T("union_72"));

    }

    /// <summary>
    /// Each listener here has a matching removal in removeEventListener. Both the handler and the
    /// generic type must match for the removal to take effect.
    /// </summary>
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Delete_PrivateMember_Update, Delete_Member_Update);//删除好友后更新
        EventMgr.Instance.AddEventListener<privateFriendData>(ECoreEventType.EID_Friend_State_Ntf, Friend_State_Ntf);//好友状态变化
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Delete_Apply_Update, Delete_ApplyFriend_Nty);//删除自己的好友请求
        EventMgr.Instance.AddEventListener<privateFriendData>(ECoreEventType.EID_Add_ApplyFriend_Nty, Add_ApplyFriend_Nty);//添加自己的好友请求
        EventMgr.Instance.AddEventListener<privateFriendData>(ECoreEventType.EID_Add_PrivateFriend_Nty, Add_PrivateFriend_Nty);//添加好友
        EventMgr.Instance.AddEventListener<privateFriendData>(ECoreEventType.EID_Delete_Friend_Nty, Delete_Friend_Nty);//删除好友
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Set_Member_Panel, OnSetMemberPanel);//获取盟友列表成功 
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Delete_PrivateMember_Update, Delete_Member_Update);//删除好友后更新
        EventMgr.Instance.RemoveEventListener<privateFriendData>(ECoreEventType.EID_Friend_State_Ntf, Friend_State_Ntf);//好友状态变化
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Delete_Apply_Update, Delete_ApplyFriend_Nty);//删除自己的好友请求
        EventMgr.Instance.RemoveEventListener<privateFriendData>(ECoreEventType.EID_Add_ApplyFriend_Nty, Add_ApplyFriend_Nty);//添加自己的好友请求
        EventMgr.Instance.RemoveEventListener<privateFriendData>(ECoreEventType.EID_Add_PrivateFriend_Nty, Add_PrivateFriend_Nty);//添加好友
        EventMgr.Instance.RemoveEventListener<privateFriendData>(ECoreEventType.EID_Delete_Friend_Nty, Delete_Friend_Nty);//删除好友
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Set_Member_Panel, OnSetMemberPanel);//获取盟友列表成功 

    }

    /// <summary>
    /// A new applicant notification appends one row to Tab_0.
    /// </summary>
    void Add_ApplyFriend_Nty(CoreEvent<privateFriendData> e)
    {
        privateFriendData info = e.Data;
        CreatApplyItem(info);
    }

    /// <summary>
    /// A new friend notification appends a row and opens its tab.
    /// </summary>
    void Add_PrivateFriend_Nty(CoreEvent<privateFriendData> e)
    {
        privateFriendData info = e.Data;
        CreatPrivateFriendItem(info);
    }

    /// <summary>
    /// A removed friend is found by its FriendType tab and UserId row name.
    /// </summary>
    void Delete_Friend_Nty(CoreEvent<privateFriendData> e)
    {
        privateFriendData info = e.Data;
        DelectFriendItem(info);
    }

    /// <summary>
    /// A status change only updates the counter, the label and the row text; no row is added or
    /// removed.
    /// </summary>
    void Friend_State_Ntf(CoreEvent<privateFriendData> e)
    {
        UpData_Member_Online(e.Data);
    }

    void Delete_ApplyFriend_Nty(CoreEvent<int> e)
    {
        // e.Data is the applicant's UserId, which is the row's name in Tab_0. A missing row is
        // ignored.
        Transform Grid = getChild(MemTabGrid.transform, string.Format("Tab_{0}/infoPanel/itemGrid", 0));
        Transform DelectObj = Grid.FindChild(e.Data.ToString());
        if (DelectObj != null)
        {
            // DestroyImmediate rather than Destroy means the row is already gone when the refresh
            // below reads childCount.
            GameObject.DestroyImmediate(DelectObj.gameObject);
        }
        // When the static AFoldWidget.De_UpdataItem delegate is set, it runs instead of
        // UpdatePanel.
        if (AFoldWidget.De_UpdataItem != null)
        {
            AFoldWidget.De_UpdataItem();
        }
        else
        {
            UpdatePanel(0, e.Data);
        }
    }

    void InitFriendPanel()
    {
        // All three grids are emptied before refilling, so calling this twice does not duplicate
        // rows.
        ClearMemberPanel(MemTabGrid);
        //申请列表暂时取消滚动条
        m_Mem_ScrollView.transform.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        m_Mem_ScrollView.transform.localPosition = Vector3.zero;

        //更新申请者列表
        UpadateApplyerMemberPanel();
        UpdataPrivateFriendPanel();
    }

    void OnSetMemberPanel(CoreEvent<bool> e)
    {
        // Only a true payload rebuilds the alliance tab.
        if (e.Data == true)
        {
            UpadateMemberPanel();
        }
    }
    /// <summary>
    /// Removes every row from Tab_0 through Tab_2 at once, so childCount reads zero right after.
    /// </summary>
    void ClearMemberPanel(Transform tabPanel)
    {
        Transform temGrid = null;
        for (int rank = 0; rank < 3; rank++)
        {
            temGrid = getChild(tabPanel, string.Format("Tab_{0}/infoPanel/itemGrid", rank));
            temGrid.RemoveAllChildImmediate();
        }
    }

    void DelectFriendItem(privateFriendData Info)
    {
        // Info.FriendType picks the tab and Info.UserId the row name. UpdatePanel then refreshes
        // that tab's count, arrow and height.
        Transform Grid = getChild(MemTabGrid.transform, string.Format("Tab_{0}/infoPanel/itemGrid", Info.FriendType));
        Transform DelectObj= Grid.FindChild(Info.UserId.ToString());
        if (DelectObj != null)
        {
            GameObject.DestroyImmediate(DelectObj.gameObject);
        }
        UpdatePanel(Info.FriendType,Info.UserId);
    }

    void Init_Member_Panel()
    {
        // Looks up the scroll view, the tab container and the popup. Every other method expects
        // these fields to be set.
        m_Mem_ScrollView = getChild("AllMain/MumberPanel/ScrollView").GetComponent<UIScrollView>();
        MemTabGrid = getChild("AllMain/MumberPanel/ScrollView/TabGrid");
        _MemTabGrid = getElement<UIGrid>("AllMain/MumberPanel/ScrollView/TabGrid");

        UIToggle temToggle = null;
        m_MemList_ScrollView = getElement<UIScrollView>("AllMain/MumberPanel/ScrollView");
        for (int rank = 0; rank < 3; rank++)
        {
            temToggle = getElement<UIToggle>(MemTabGrid.transform, string.Format("Tab_{0}/Btn_Bg", rank));
            // EventDelegate binds by method name, so renaming ToggleEventFoldTab would stop it
            // being found. Parameter 0 is the toggle's GameObject and parameter 1 the tab index,
            // matching that method's signature.
            EventDelegate temEvent = new EventDelegate(this, "ToggleEventFoldTab");
            temEvent.parameters[0] = new EventDelegate.Parameter(temToggle.gameObject);
            temEvent.parameters[1] = new EventDelegate.Parameter(rank);
            temToggle.onChange.Add(temEvent);
        }

        MemOperPopup = MemOperPopup = getChild("Popup/MemberPop");
        MemBtn_Btn_Out = getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Out");
        MemBtn_Btn_Chat = getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Chat");
        MemBtn_Btn_EnterInfo = getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_EnterInfo");
        getElement<UILabel>(MemOperPopup.transform, "Grid/Btn_Out/Label").text = I18N.T("DeletFriend");//"删除好友";
        getElement<UILabel>(MemOperPopup.transform, "Grid/Btn_Chat/Label").text = I18N.T("EnterPrivateChat");//"进入聊天";
        getElement<UILabel>(MemOperPopup.transform, "Grid/Btn_EnterInfo/Label").text = I18N.T("union_operation_1"); ;//"进入全局";
        PopTitle = getElement<UILabel>(MemOperPopup.transform, "temp_BG/PosName");
        // Clicking the dark backdrop hides the popup.
        UIEventListener.Get(getElement<Transform>(MemOperPopup.transform, "BlackBg")).onClick = closePopup;

    }

    void ToggleEventFoldTab(GameObject go, int rank)
    {
        // Runs on every value change of a tab toggle, including changes made from code in the fill
        // methods.
        UIToggle temToggle = go.GetComponent<UIToggle>();
        if (temToggle.value)
        {
            //按钮旋转
            go.transform.parent.Find("btn_fold").localRotation = Quaternion.Euler(0, 0, -90);


            UIGrid temGrid = getElement<UIGrid>(go.transform.parent, "infoPanel/itemGrid");
            int Count = temGrid.transform.childCount;
            if (Count > 0)
            {

                // Expanding happens only when the grid has rows. With 3 rows the tab becomes 60 +
                // 100 * 3 = 360 high and itembg 300; 60 is the header height also used when
                // collapsed. With zero rows only the arrow turns and the panel stays hidden.
                go.transform.parent.GetComponent<UIWidget>().height = 60 + 100 * Count;
                getElement<UIWidget>(go.transform.parent, "infoPanel/itembg").height = 100 * Count;
               

                //面板打开
                getChild(go.transform.parent, "infoPanel").gameObject.SetActive(true);
                temGrid.Reposition();

            }
        }
        else
        {
            // Collapsing shrinks the tab to its 60 header, hides the rows and resets the scroll
            // view so the shorter content is not left scrolled out of view.
            go.transform.parent.GetComponent<UIWidget>().height = 60;
            //按钮旋转
            go.transform.parent.FindChild("btn_fold").localRotation = Quaternion.Euler(0, 0, 0);
            //面板关闭
            getChild(go.transform.parent, "infoPanel").gameObject.SetActive(false);
            m_Mem_ScrollView.ResetPosition();
        }
    }

    /// <summary>
    /// 更新申请者面板
    /// </summary>
    void UpadateApplyerMemberPanel()
    {
        // Every cached applicant becomes a row in Tab_0. This tab's label shows only the total,
        // not online/total.
        Dictionary<int, privateFriendData> FriendsList = DataMgr.Instance.UserData.Temp_FriendApplyList;
        privateFriendData info = null;
        foreach (var item in FriendsList)
        {
            info = item.Value;
            CreatApplyItem(info);
        }

        string labelPath = string.Format("AllMain/MumberPanel/ScrollView/TabGrid/Tab_{0}/lbl_num", 0);
        Transform temGrid = getChild(MemTabGrid.transform, string.Format("Tab_{0}/infoPanel/itemGrid", 0));
        getElement<UILabel>(labelPath).text = string.Format(I18N.T("union_72") + "{0}", temGrid.childCount);
    }

    void CreatApplyItem(privateFriendData memInfo)
    {

        // Builds an applicant row: the operate button is hidden and the agree and refuse pair is
        // shown.
        Transform memItem = MemberItem.InstantiateObj();
        // A failed clone ends quietly with no row added.
        if (!memItem)
        {
            return;
        }
        memItem.name = memInfo.UserId.ToString();

        getChild(memItem.transform, "Btn_Oper").gameObject.SetActive(false);
        getChild(memItem.transform, "ApplyBtns").gameObject.SetActive(true);
        UIButton ApplyBtn = getElement<UIButton>(memItem.transform, "ApplyBtns/Btn_Gre");
        UIButton RefuseBtn = getElement<UIButton>(memItem.transform, "ApplyBtns/Btn_ref");

        getElement<Transform>(memItem.transform, "spr_Head").SetPlayerHeadIconGroup("icon", memInfo.IconId);//头像
        getElement<UILabel>(memItem.transform, "lbl_Name").text = memInfo.Name;//名字
        // Fighting uses the format ###,###, so 1234567 shows as 1,234,567 and 0 formats as an
        // empty string.
        getElement<UILabel>(memItem.transform, "lbl_StrNum").text = string.Format(I18N.T("alliance_administration_1_1_3"), memInfo.Fighting.ToString("###,###"));//战力

        // Both closures capture memInfo. They send c2s_Allow_Friend_Request with 1 to accept or 0
        // to refuse for that UserId.
        ApplyBtn.onClick.Add(new EventDelegate(delegate()
            {
                NetMgr.Instance.UINetCastleMsg.c2s_Allow_Friend_Request(1, memInfo.UserId);
            }));
        RefuseBtn.onClick.Add(new EventDelegate(delegate()
            {
                NetMgr.Instance.UINetCastleMsg.c2s_Allow_Friend_Request(0, memInfo.UserId);
            }));

        Show_Player_Leave_Time(getElement<UILabel>(memItem.transform, "lbl_Time"), memInfo.Online);
        memItem.GetComponent<UIDragScrollView>().scrollView = m_Mem_ScrollView;

        UIUsefulTool.SetGridChild(memItem, getChild(MemTabGrid.transform, string.Format("Tab_{0}/infoPanel/itemGrid", 0)), true);
    }

    //创建一个好友
    void CreatPrivateFriendItem(privateFriendData memInfo)
    {
        // Adds one friend row from a notification into Tab_{FriendType}. Unlike the bulk fill, it
        // then opens that tab and rewrites the tab's online/total label.
        Transform memItem = MemberItem.InstantiateObj();
        memItem.name = memInfo.UserId.ToString();
        
        getElement<Transform>(memItem.transform, "spr_Head").SetPlayerHeadIconGroup("icon", memInfo.IconId);//头像
        getElement<UILabel>(memItem.transform, "lbl_Name").text = memInfo.Name;//名字
        getElement<UILabel>(memItem.transform, "lbl_StrNum").text = string.Format(I18N.T("alliance_administration_1_1_3"), memInfo.Fighting.ToString("###,###"));//战力
        Show_Player_Leave_Time(getElement<UILabel>(memItem.transform, "lbl_Time"), memInfo.Online);
        memItem.GetComponent<UIDragScrollView>().scrollView = m_Mem_ScrollView;

        UIUsefulTool.SetGridChild(memItem, getChild(MemTabGrid.transform, string.Format("Tab_{0}/infoPanel/itemGrid", memInfo.FriendType)), true);
        // An online newcomer raises the tab's counter through OnLineNumUp. An offline one only
        // reads the current counter: OnlineNum_1 for type 1, OnlineNum_2 for any other type.
        int OnLine = memInfo.Online == 1 ? OnLineNumUp(memInfo) : (memInfo.FriendType == 1 ? OnlineNum_1 : OnlineNum_2);
        UIButton btnOper = getElement<UIButton>(memItem.transform, "Btn_Oper");
        string operTex = I18N.T("alliance_administration_3_1");//"操作"
        // The operate button passes memInfo to BtnEventOperateMember through parameter 0.
        EventDelegate temEvent = new EventDelegate(this, "BtnEventOperateMember");
        temEvent.parameters[0] = new EventDelegate.Parameter(memInfo);
        btnOper.onClick.Add(temEvent);
        SetButtonEnable(btnOper, operTex);

        Transform temTab = null;
        temTab = getChild(MemTabGrid.transform, string.Format("Tab_{0}/Btn_Bg", memInfo.FriendType));
        // Setting the toggle true runs ToggleEventFoldTab. Because the row was added above, the
        // expanded height already counts it.
        temTab.GetComponent<UIToggle>().value = true;
        string labelPath = string.Format("AllMain/MumberPanel/ScrollView/TabGrid/Tab_{0}/lbl_num", memInfo.FriendType);
        Transform temGrid = getChild(MemTabGrid.transform, string.Format("Tab_{0}/infoPanel/itemGrid", memInfo.FriendType));
        //自己面板上的玩家数计算同步联盟玩家数量
        getElement<UILabel>(labelPath).text = string.Format(I18N.T("union_72") + "{0}/{1}",OnLine, temGrid.childCount);
    }

    /// <summary>
    /// 更新盟友面板
    /// </summary>
    void UpadateMemberPanel()
    {
        // Builds Tab_2 from the league member list and skips the local user. Each LeagueMemberData
        // becomes a privateFriendData through Parse, so the operate popup receives the same type
        // as friend rows, and each online member raises OnlineNum_2.
        List<LeagueMemberData> MemeData = DataMgr.Instance.LeagueData.Temp_LeagueMemberData;
        int userId = DataMgr.Instance.UserData.UserId;
        LeagueMemberData memInfo = null;
        for (int i = 0; i < MemeData.Count; i++)
        {
            memInfo = MemeData[i];
            if (memInfo.UserId == userId)//刨除自己
            {
                continue;
            }
            Transform memItem = MemberItem.InstantiateObj();
            if (!memItem)
            {
                continue;
            }
            memItem.name = memInfo.UserId.ToString();
            getElement<Transform>(memItem.transform, "spr_Head").SetPlayerHeadIconGroup("icon", memInfo.IconId);//头像
            getElement<UILabel>(memItem.transform, "lbl_Name").text = memInfo.Name;//名字
            getElement<UILabel>(memItem.transform, "lbl_StrNum").text = string.Format(I18N.T("alliance_administration_1_1_3"), memInfo.Fighting.ToString("###,###"));//战力

            UIButton btnOper = getElement<UIButton>(memItem.transform, "Btn_Oper");
            string operTex = I18N.T("alliance_administration_3_1");//"操作"
            string conditionStr = ConfigMgr.Instance.getValue(DataMgr.Instance.UserData.LeagueRank, string.Format("lv{0}", memInfo.LeagueRank), "union_operation");
            EventDelegate temEvent = new EventDelegate(this, "BtnEventOperateMember");
            privateFriendData data = new privateFriendData();
            data.Parse(memInfo);
            Show_Player_Leave_Time(getElement<UILabel>(memItem.transform, "lbl_Time"), data.Online);

            if (data.Online == 1)
                OnlineNum_2++;

            temEvent.parameters[0] = new EventDelegate.Parameter(data);
            btnOper.onClick.Add(temEvent);
            SetButtonEnable(btnOper, operTex);

            memItem.GetComponent<UIDragScrollView>().scrollView = m_Mem_ScrollView;

            // Every member goes to Tab_2, whatever FriendType Parse produced.
            UIUsefulTool.SetGridChild(memItem, getChild(MemTabGrid.transform, string.Format("Tab_{0}/infoPanel/itemGrid", 2)), true);
        }

        //----------强行显示联盟tab tag(暂时的代码)---------------
        Transform temTab = null;
        temTab = getChild(MemTabGrid.transform, string.Format("Tab_{0}/Btn_Bg", 2));
        Transform temGrid = getChild(MemTabGrid.transform, string.Format("Tab_{0}/infoPanel/itemGrid", 2));
        // The label shows the union_72 text, then online/total: 3 online out of 10 rows gives
        // 3/10. Setting the toggle false afterwards leaves the tab collapsed.
        getElement<UILabel>(temTab.parent, "lbl_num").text = string.Format("{0}{1}/{2}",I18N.T("union_72") , OnlineNum_2, temGrid.childCount);
        temTab.GetComponent<UIToggle>().value = false;
        //----------------------------------------

    }

    void BtnEventOperateMember(privateFriendData data)
    {
        // Invoked by name through EventDelegate from each row's operate button. It remembers the
        // clicked player, titles and shows the popup, and rebinds the three popup buttons to act
        // on _CurFriendData.
        _CurFriendData = data;
        PopTitle.text = _CurFriendData.Name;
        MemOperPopup.gameObject.SetActive(true);

        SetButtonClickEvent(MemBtn_Btn_Out, new EventDelegate.Callback(Get_Out));
        SetButtonClickEvent(MemBtn_Btn_Chat, new EventDelegate.Callback(GoPrivateChat));
        SetButtonClickEvent(MemBtn_Btn_EnterInfo, new EventDelegate.Callback(DoEnterPlayerInfo));
        // For alliance entries (FriendType 2) the delete button is disabled.
        if (_CurFriendData.FriendType == 2)
        {
            SetButtonDisable(MemBtn_Btn_Out);
        }
    }

    void Get_Out()
    {
        // Sends the delete request for the remembered player, with 0 as the second argument. The
        // row and the counts change only when Delete_Member_Update runs.
        NetMgr.Instance.UINetCastleMsg.c2s_Del_Friend_Request(_CurFriendData.UserId, 0);
        closePopup();
    }

    //更新在线玩家数
    int OnLineNumUp(privateFriendData info)
    {
        // Applies a status change to the counter of the entry's tab and returns the new value;
        // type 1 uses OnlineNum_1 and any other type OnlineNum_2. Example: with OnlineNum_1 = 2, a
        // type 1 friend with Online 1 gives 3, and with Online 0 gives 1. Any Online value other
        // than 0 counts as coming online.
        int Num = 0;
        if (info.FriendType == 1)
        {
            Num = OnlineNum_1;
        }
        else
        {
            Num = OnlineNum_2;
        }

        if (info.Online == 0)
        {
            Num--;
        }
        else
        {
            Num++;
        }
        if (info.FriendType == 1)
        {
            OnlineNum_1 = Num;
        }
        else
        {
            OnlineNum_2 = Num;
        }
        return Num;
    }


    void closePopup()
    {
        MemOperPopup.gameObject.SetActive(false);
    }

    void GoPrivateChat()
    {
        // Closes the chat system page and this panel before opening the private chat with the
        // remembered player's data.
        UIMgr.Instance.Close(EUIPage.UI_ChatSystem);
        Close();
        UIMgr.Instance.OpenWithObj(EUIPage.UI_PrivateChatSystem, _CurFriendData);
    }

    void DoEnterPlayerInfo()
    {
        // Hides the popup and any open private chat, then opens the player info page by UserId.
        closePopup();
        UIMgr.Instance.Close(EUIPage.UI_PrivateChatSystem);
        UIMgr.Instance.OpenWithInt(EUIPage.UI_PlayerInfo, _CurFriendData.UserId);
    }
    //更新好友面板由聊天界面获取数据
    void UpdataPrivateFriendPanel()
    {
        // Fills the friend tabs from the cached dictionary. FriendType 2 entries are skipped
        // because Tab_2 is built from the league list; other entries go to Tab_{FriendType}, and
        // each online one raises OnlineNum_1.
        Dictionary<int, privateFriendData> AllPrivateFriend = DataMgr.Instance.UserData.Temp_AllprivateFriendsData;
        try
        {
            privateFriendData info = null;
            foreach (var item in AllPrivateFriend)
            {
                info = item.Value;
                if (info.FriendType == 2)//联盟列表不填入，目前直接从联盟列表获取
                {
                    continue;
                }
                Transform memItem = memItem = MemberItem.InstantiateObj();
                if (!memItem)
                {
                    continue;
                }
                memItem.name = info.UserId.ToString();
                getElement<Transform>(memItem.transform, "spr_Head").SetPlayerHeadIconGroup("icon", info.IconId);//头像
                getElement<UILabel>(memItem.transform, "lbl_Name").text = info.Name;//名字
                getElement<UILabel>(memItem.transform, "lbl_StrNum").text = string.Format(I18N.T("alliance_administration_1_1_3"), info.Fighting.ToString("###,###"));//战力
                Show_Player_Leave_Time(getElement<UILabel>(memItem.transform, "lbl_Time"), info.Online);
                memItem.GetComponent<UIDragScrollView>().scrollView = m_Mem_ScrollView;
                if (info.Online == 1)
                    OnlineNum_1++;

                UIUsefulTool.SetGridChild(memItem, getChild(MemTabGrid.transform, string.Format("Tab_{0}/infoPanel/itemGrid", info.FriendType)), true);

                UIButton btnOper = getElement<UIButton>(memItem.transform, "Btn_Oper");
                string operTex = I18N.T("alliance_administration_3_1");//"操作"
                EventDelegate temEvent = new EventDelegate(this, "BtnEventOperateMember");
                temEvent.parameters[0] = new EventDelegate.Parameter(info);
                btnOper.onClick.Add(temEvent);
                SetButtonEnable(btnOper, operTex);
            }
            //--------------------------------------------不能默认控件是展开的(暂时的设计)
            Transform temTab = null;
            // All three toggles are then forced off, so the panel opens with every tab folded.
            int tem = 0;
            for (tem = 0; tem < 3; tem ++)
            {
                temTab = getChild(MemTabGrid.transform, string.Format("Tab_{0}/Btn_Bg", tem));
                temTab.GetComponent<UIToggle>().value = false;
            }
            string labelPath = string.Format("AllMain/MumberPanel/ScrollView/TabGrid/Tab_{0}/lbl_num", 1);
            Transform temGrid = getChild(MemTabGrid.transform, string.Format("Tab_{0}/infoPanel/itemGrid", 1));
            // Tab_1's label shows the union_72 text followed by online/total, for example 2/5.
            getElement<UILabel>(labelPath).text = string.Format(I18N.T("union_72") + "{0}/{1}", OnlineNum_1, temGrid.childCount);
            //------------------------------------------------------------------------
        }
        catch 
        {
            // Any exception ends the fill and is only logged. Rows added before it stay, and the
            // toggles may not have been forced off.
            Log.ETag("PrivateFriendsInfo","Init Temp_AllprivateFriendsData fail");
        }
    }

    void Show_Player_Leave_Time(UILabel label, int time)
    {
        // Only zero versus non-zero matters: 0 shows union_operation_9 and any other value
        // union_operation_8.
        string timeStr = string.Empty;
        string color = string.Empty;
        if (time == 0)
        {
            color = "5b5955";
            timeStr = I18N.T("union_operation_9");
        }
        else
        {
            color = "008F01";
            timeStr = I18N.T("union_operation_8");
        }
        // The text is wrapped in NGUI colour markup, [colour](text)[-], where [-] ends the colour.
        label.text = string.Format("[{0}]({1})[-]", color, timeStr);
    }

    void UpData_Member_Online(privateFriendData info)
    {
        // Handles a status change for a player already listed. The counter moves through
        // OnLineNumUp, the tab label is rewritten, and the row named by UserId gets its status
        // text redrawn.
        int OnLine = OnLineNumUp(info);

        string labelPath = string.Format("AllMain/MumberPanel/ScrollView/TabGrid/Tab_{0}/lbl_num", info.FriendType);
        Transform temGrid = getChild(MemTabGrid.transform, string.Format("Tab_{0}/infoPanel/itemGrid", info.FriendType));
        getElement<UILabel>(labelPath).text = string.Format(I18N.T("union_72") + "{0}/{1}", OnLine, temGrid.childCount);
        //更新盟友的文字
        string path = string.Format("Tab_{0}/infoPanel/itemGrid/{1}", info.FriendType, info.UserId);
        // The row must exist in Tab_{FriendType}, since the result of this lookup is used
        // directly.
        Transform memberlist = getElement<Transform>(MemTabGrid.transform, path);
        Show_Player_Leave_Time(getElement<UILabel>(memberlist.transform, "lbl_Time"), info.Online);
    }
    /// <summary>
    /// 更新当前面板玩家,不知道为什么不能直接在这个地方修改面板里的人数。所以要等移除命令后更新。
    /// </summary>
    void Delete_Member_Update(CoreEvent<bool> e)
    {
        // Acts on _CurFriendData, so it relies on BtnEventOperateMember having been run for the
        // player being deleted. An online player lowers its tab's counter before the row is
        // destroyed.
        string path = string.Format("Tab_{0}/infoPanel/itemGrid/{1}", _CurFriendData.FriendType, _CurFriendData.UserId);
        if (_CurFriendData.FriendType == 1 && _CurFriendData.Online == 1)
        {
            OnlineNum_1--;
        }
        else if (_CurFriendData.FriendType == 2 && _CurFriendData.Online == 1)
        {
            OnlineNum_2--;
        }
        // Destroyed at once so that the refresh below already sees one row fewer in childCount.
        getChild(MemTabGrid, path).DestroyImmediateObj();
        // As in Delete_ApplyFriend_Nty, AFoldWidget.De_UpdataItem replaces UpdatePanel whenever it
        // is set.
        if (AFoldWidget.De_UpdataItem != null)
        {
            AFoldWidget.De_UpdataItem();
        }
        else
        {
            UpdatePanel(_CurFriendData.FriendType, _CurFriendData.UserId);
        }
    }
    //更新字符串 UI
    void UpdatePanel(int rank, int userid)
    {
        //列表
        string path = string.Format("Tab_{0}/infoPanel/itemGrid", rank);
        // Redraws a tab after a row is removed: its count label, arrow and heights. Tab 0 shows
        // only the row total; tabs 1 and 2 show their online counter over the total.
        UIGrid grid = getElement<UIGrid>(MemTabGrid, path);
        //TAB
        path = string.Format("Tab_{0}", rank);
        UIWidget tabBg = getElement<UIWidget>(MemTabGrid, path);
        //背景条Name
        path = string.Format("Tab_{0}/infoPanel/itembg", rank);
        UIWidget widgetBg = getElement<UIWidget>(MemTabGrid, path);

        int OnLine = 0;
        if (rank == 1)
        {
            OnLine = OnlineNum_1;
        }
        else if (rank == 2)
        {
            OnLine = OnlineNum_2;
        }
        if (tabBg)
        {
            //人数显示
            path = string.Format("Tab_{0}/lbl_num", rank);
            if (rank == 0)
            {
                getElement<UILabel>(MemTabGrid, path).text = string.Format("{0}{1}", I18N.T("union_72"), grid.transform.childCount);
            }
            else
            {
                getElement<UILabel>(MemTabGrid, path).text = string.Format("{0}{1}/{2}",I18N.T("union_72"), OnLine, grid.transform.childCount);
            }
            //按钮展开折叠
            path = string.Format("Tab_{0}/btn_fold", rank);
            // The arrow points open (-90) while rows remain and rests at 0 when the tab is empty.
            getChild(MemTabGrid, path).localRotation = Quaternion.Euler(0, 0, grid.transform.childCount > 0 ? -90 : 0);
            //移除后的列表 TAB背景条
            if (grid.transform.childCount > 0)
            {
                //把面板数据更新放到下一帧发生，不然时序出bug。
                tabBg.height = Mathf.RoundToInt(grid.transform.childCount * grid.cellHeight + 60);
                // Heights follow the grid's cellHeight. With 4 rows and a cellHeight of 100, the
                // tab becomes 460 and itembg 400.
                widgetBg.height = Mathf.RoundToInt(grid.transform.childCount * grid.cellHeight);
                // Both grids are repositioned through TimerMgr after 0.1 seconds rather than at
                // once. The callback checks grid and MemTabGrid first because the panel may have
                // been destroyed by then.
                TimerMgr.Instance.AddTimer(() =>
                {
                    if (grid)
                    {
                        grid.Reposition();
                    }
                    if (MemTabGrid)
                    {
                        MemTabGrid.GetComponent<UIGrid>().Reposition();
                    }


                    return false;
                }, 0.1f, 0f, 0);
            }
            else
            {
                // An empty tab collapses to its 60 header, hides its rows panel and repositions at
                // once.
                tabBg.height = 60;
                Log.E("grid.transform.childCount  is 0");
                path = string.Format("Tab_{0}/infoPanel", rank);
                getChild(MemTabGrid, path).gameObject.SetActive(false);
                grid.Reposition();
                _MemTabGrid.Reposition();
            }
        }
        else
        {
            // When the Tab_n widget is missing, nothing is updated beyond this log line.
            Log.E("widgetBg is null");
        }

    }


}
