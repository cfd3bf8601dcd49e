/*
 * Drives the overlay UI of the kingdom map: the wild-map button bar, the coordinate readout, the
 * bookmark popups (add or edit, delete, and the tabbed list), an edge marker that points back to
 * the player's castle, and a mask shown while viewing another kingdom. Open loads the prefab, and
 * fillContent then runs InitPage to bind every widget field and button handler before any handler
 * can use them. Most behaviour is event-driven, through the listeners paired in addEventListener
 * and removeEventListener. Bookmark changes go to the server through C2S.ProtoKingdomMgr, and the
 * success events rebuild the list. Shared state links the steps: tempCollinfo joins the add popup
 * to add and share, OpenDisMark joins ShowDisMarkAndCoordTag to its per-frame coroutine, and
 * isScaledView joins the hide button to the bottom-button events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UIKingdom : UIBase
{
    /// <summary>
    /// Vertical distance in UI units that the coordinate label moves down when the view is
    /// collapsed and moves back up when it is restored; for example, y 0 becomes -160 and then 0
    /// again.
    /// </summary>
    const int CoordMove = 160;
    readonly string UIAssetName = "KingdomUI";
    GameObject wildPanel;

    UILabel mCoord;
    /// <summary>
    /// The bookmark entry the add/edit popup is currently showing; Btn_AddToCollect and
    /// Btn_ShareCollect read its kingdom, position and name.
    /// </summary>
    private CollInfo tempCollinfo;

    /// <summary>
    /// m_BtnScale toggles the collapsed view; m_BtnTroops shows the march count and is hidden when
    /// there are no marches.
    /// </summary>
    private UIButton m_BtnTroops, m_BtnScale;

    private GameObject m_Btn_AddPanel;
    private UIInput m_lbl_cName;
    private UILabel m_lbl_Pos;
    private UIToggle m_AddPane_Fav, m_AddPane_Fri, m_AddPane_Eme;
    private UIButton m_btn_Share, m_btn_Add, m_btn_Close;

    private GameObject m_CollectPanel;
    private UIButton m_CPan_Close;

    private UIGrid m_CPanGrid_All, m_CPanGrid_Fav, m_CPanGrid_Fri, m_CPanGrid_Emy;
    private Transform m_CPan_CollItem;
    /// <summary>
    /// Labels on the row template m_CPan_CollItem itself; AddCollectItem writes into them before
    /// cloning, so every clone starts with that entry's text.
    /// </summary>
    private UILabel CID, CName, CPos;

    private UIButton CBtn_Edit, CBtn_Dele;

    private GameObject m_DCollPanel;
    private UILabel m_DCollP_Name, m_DCollP_Pos, m_DCollP_ID;

    // 距离提示标
    private GameObject DisMark, DisMark_Right, DisMark_Left;

    /// <summary>
    /// Its height sets the vertical half-range the marker may move in; the horizontal half-range
    /// comes from the screen width instead.
    /// </summary>
    private UIWidget MarkRange;

    private UILabel DMNum_Right, DMNum_Left;

    private UIButton _btnSwitchCity;

    bool isRightText = false;
    /// <summary>
    /// While true, the ShowMarkAndTag coroutine keeps running; setting it false ends the loop on
    /// the next frame and hides the marker.
    /// </summary>
    public bool OpenDisMark = false;
    /// <summary>
    /// Per-frame local position and rotation that SetDisMark computes for the marker before
    /// applying them.
    /// </summary>
    Vector3 MarkMove;
    Quaternion MarkRote;
    /// <summary>
    /// sPos is the world point under the screen centre; tPos is the world position of the current
    /// castle that the marker points at.
    /// </summary>
    Vector3 sPos, tPos;
    /// <summary>
    /// Screen centre in pixels, with z holding the depth used to turn it into a world point (see
    /// ShowDisMarkAndCoordTag).
    /// </summary>
    Vector3 SCenter;
    /// <summary>
    /// Half-width and half-height of the area the marker moves in, in UI units.
    /// </summary>
    float mRangeX, mRangeY;
    /// <summary>
    /// Angle in degrees from the centre to the corner of that area; it splits the left/right edges
    /// from the top/bottom edges.
    /// </summary>
    float maxAngle;

    /// <summary>
    /// True while the button bar is hidden and the coordinate label is shifted down; each call to
    /// BtnEventScaleKingdomUI flips it.
    /// </summary>
    bool isScaledView = false;
    Transform Click;

    GameObject m_Mask_Root;
    GameObject m_MTis;
    UILabel m_lbl_kingdomid;

    UIButton btn_Del_Cancel;
    /// <summary>
    /// Index into DataMgr.Instance.CastlesInfo of the castle last moved to; Btn_CityChange steps on
    /// from it.
    /// </summary>
    int ChangedCityIndex;
    /// <summary>
    /// Target castle held across the asynchronous camera move, so OnMoveMapComplete can open its
    /// map point.
    /// </summary>
    UserCastleInfo _castle;

    /// <summary>
    /// Back/escape handling: when the add popup is open, its close button's handlers run; when no
    /// branch matches, the kingdom escape event is raised instead.
    /// </summary>
    public override void ClickReturnBack()
    {
        if (m_Btn_AddPanel.active)
        {
            EventDelegate.Execute(m_btn_Close.onClick);
        }
        else if (transform == m_DCollPanel.active)
        {
            EventDelegate.Execute(btn_Del_Cancel.onClick);
        }
        else if (transform == m_CollectPanel.active)
        {
            EventDelegate.Execute(m_CPan_Close.onClick);
        }
        else EventSysteam.KingDomdRaiseClickEscape();
    }

    public override void Open(UIData uidata,object data=null)
    {
        base.Open(uidata, data);
        // Loads the UI prefab asynchronously from the "ui.ab" bundle; onLoadRes receives it.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    /// <summary>
    /// Every listener added here has a matching removal in removeEventListener with the same
    /// delegate, so handlers do not outlive the page.
    /// </summary>
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<bool>(
            EventConst.KingdomRaiseInit,
            OnRefreshUIView
        );

        EventMgr.Instance.AddEventListener<bool>(
            SocialityConst.KingDom_Army_Listing_Update,
            OnRefreshTrooplistBtn
        );

        EventMgr.Instance.AddEventListener<CollInfo>(
          EventConst.KindomUI_Open_AddCollPanel,
          OnOpenAddPanel);

        EventMgr.Instance.AddEventListener<int>(
            EventConst.KindomUI_AddCollSuccess,
            AddSuccess);

        EventMgr.Instance.AddEventListener<int>(
            EventConst.KindomUI_RequestCollSuccess,
            RequestCollSuccess);

        EventMgr.Instance.AddEventListener<int>(
            EventConst.KindomUI_DeleteCollSuccess,
            DeleteSuccess);

        EventMgr.Instance.AddEventListener<bool>(
            EventConst.KindomUI_ShowDisMarkAndCoordTag,
            OnShowDisMarkAndCoordTag);

        EventMgr.Instance.AddEventListener<List<league_coord_data>>(
            EventConst.KindomUI_OpenThumbnail,
            OpenThumbnail_Event);

        EventMgr.Instance.AddEventListener<bool>(
            EventConst.KindomUI_RefreshDisMark,
            OnRefreshDisMark
            );
        // Both scale events go to the same handler, which only restores a collapsed view.
        EventMgr.Instance.AddEventListener<int>(
          EventConst.BtnScale,
          OnPressBottomBtn);
        EventMgr.Instance.AddEventListener<int>(
            EventConst.BtnScale2,
            OnPressBottomBtn);
        EventMgr.Instance.AddEventListener<int>(
            EventConst.UIKingdom_Show_Mask,
            Show_Other_Kingdom_Mask);
    }

    protected override void fillContent()
    {
        InitPage();
        OpenKindomWildUIView();
    }


    /// <summary>
    /// Must mirror addEventListener exactly; a missing removal would leave this page receiving
    /// events after it closes.
    /// </summary>
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(
           EventConst.KingdomRaiseInit,
           OnRefreshUIView
       );

        EventMgr.Instance.RemoveEventListener<bool>(SocialityConst.KingDom_Army_Listing_Update, OnRefreshTrooplistBtn);

        EventMgr.Instance.RemoveEventListener<CollInfo>(
          EventConst.KindomUI_Open_AddCollPanel,
          OnOpenAddPanel);

        EventMgr.Instance.RemoveEventListener<int>(
            EventConst.KindomUI_AddCollSuccess,
            AddSuccess);

        EventMgr.Instance.RemoveEventListener<int>(
            EventConst.KindomUI_RequestCollSuccess,
            RequestCollSuccess);

        EventMgr.Instance.RemoveEventListener<int>(
            EventConst.KindomUI_DeleteCollSuccess,
            DeleteSuccess);

        EventMgr.Instance.RemoveEventListener<bool>(
            EventConst.KindomUI_ShowDisMarkAndCoordTag,
            OnShowDisMarkAndCoordTag);

        EventMgr.Instance.RemoveEventListener<List<league_coord_data>>(
            EventConst.KindomUI_OpenThumbnail,
            OpenThumbnail_Event);

        EventMgr.Instance.RemoveEventListener<bool>(
            EventConst.KindomUI_RefreshDisMark,
            OnRefreshDisMark
            );
        EventMgr.Instance.RemoveEventListener<int>(
          EventConst.BtnScale,
          OnPressBottomBtn);
        EventMgr.Instance.RemoveEventListener<int>(
            EventConst.BtnScale2,
            OnPressBottomBtn);
        EventMgr.Instance.RemoveEventListener<int>(
            EventConst.UIKingdom_Show_Mask,
            Show_Other_Kingdom_Mask);
    }

    /// <summary>
    /// Values 1 and 2 restore the full view only when it is currently collapsed; other values, or
    /// an uncollapsed view, do nothing. Btn_AllianCity dispatches value 2 itself.
    /// </summary>
    void OnPressBottomBtn(CoreEvent<int> e)
    {
        if (e.Data == 1 || e.Data == 2)
        {
            if (isScaledView)
            {
                BtnEventScaleKingdomUI();

            }
        }
    }

    /// <summary>
    /// Runs when the name input is submitted: the sensitive-word filter result replaces the input
    /// text and is assigned to cName on temp, which is taken from tempCollinfo.
    /// </summary>
    void OnChanged()
    {
        CollInfo temp = tempCollinfo;
        string name=UIUsefulTool.FilterSensitiveWord(m_lbl_cName.value);
        m_lbl_cName.value = name;
        temp.cName = name;
    }


    #region 初始化
    /// <summary>
    /// Binds every widget by its hierarchy path and wires all button handlers, so it has to run
    /// before any other method here touches these fields.
    /// </summary>
    private void InitPage()
    {
        wildPanel = getChild("Wild").gameObject;

        m_Btn_AddPanel = getChild("AddPop").gameObject;
        m_lbl_cName = this.getElement<UIInput>(m_Btn_AddPanel.transform, "Info/InputName");

        m_lbl_cName.onSubmit.Add(new EventDelegate(OnChanged));

        m_lbl_Pos = this.getElement<UILabel>(m_Btn_AddPanel.transform, "Info/lbl_Pos");
        m_AddPane_Fav = this.getElement<UIToggle>(m_Btn_AddPanel.transform, "Info/btn_Favorit");
        m_AddPane_Fri = this.getElement<UIToggle>(m_Btn_AddPanel.transform, "Info/btn_Friend");
        m_AddPane_Eme = this.getElement<UIToggle>(m_Btn_AddPanel.transform, "Info/btn_Eneny");
        m_btn_Share = this.getElement<UIButton>(m_Btn_AddPanel.transform, "Info/btn_Share");
        m_btn_Add = this.getElement<UIButton>(m_Btn_AddPanel.transform, "Info/btn_Add");
        m_btn_Close = this.getElement<UIButton>(m_Btn_AddPanel.transform, "Black_Bg");

        _btnSwitchCity = this.getElement<UIButton>("Wild/Btns/Btn_SwitchCity");
        m_BtnTroops = this.getElement<UIButton>("Wild/Btns/Btn_Troop");
        m_BtnScale = this.getElement<UIButton>("Wild/Btn_Hide");

        m_DCollPanel = getChild("DelPop").gameObject;
        m_DCollP_Name = this.getElement<UILabel>(m_DCollPanel.transform, "Bg/Info/InputName/Label");
        m_DCollP_Pos = this.getElement<UILabel>(m_DCollPanel.transform, "Bg/Info/lbl_Pos");
        m_DCollP_ID = this.getElement<UILabel>(m_DCollPanel.transform, "Bg/Info/lbl_ID");

        m_CollectPanel = getChild("CollectPop").gameObject;
        m_CPan_Close = this.getElement<UIButton>(m_CollectPanel.transform, "Title/btn_Close");

        m_CPanGrid_All = this.getElement<UIGrid>(m_CollectPanel.transform, "InfoView/ScrollView/Grid_All");
        m_CPanGrid_Fav = this.getElement<UIGrid>(m_CollectPanel.transform, "InfoView/ScrollView/Grid_Fav");
        m_CPanGrid_Fri = this.getElement<UIGrid>(m_CollectPanel.transform, "InfoView/ScrollView/Grid_Fri");
        m_CPanGrid_Emy = this.getElement<UIGrid>(m_CollectPanel.transform, "InfoView/ScrollView/Grid_Emy");
        // Hidden row template; AddCollectItem clones it for each list entry.
        m_CPan_CollItem = m_CollectPanel.transform.FindChild("SearchItem");

        CID = this.getElement<UILabel>(m_CPan_CollItem.transform, "lbl_ID");
        CName = this.getElement<UILabel>(m_CPan_CollItem.transform, "lbl_Name");
        CPos = this.getElement<UILabel>(m_CPan_CollItem.transform, "lbl_Pos");
        CBtn_Edit = this.getElement<UIButton>(m_CPan_CollItem.transform, "btn_Edit");
        CBtn_Dele = this.getElement<UIButton>(m_CPan_CollItem.transform, "btn_Delt");

        DisMark = getChild("Wild/DisMark").gameObject;
        MarkRange = this.getElement<UIWidget>("Wild/MarkRange");

        DisMark_Right = getChild(DisMark.transform, "rightText").gameObject;
        this.getElement<UILabel>(DisMark_Right.transform, "lbl_Name").text = I18N.T("world_info_13");
        DisMark_Left = getChild(DisMark.transform, "leftText").gameObject;
        this.getElement<UILabel>(DisMark_Left.transform, "lbl_Name").text = I18N.T("world_info_13");
        
        DMNum_Right = this.getElement<UILabel>(DisMark_Right.transform, "lbl_Num");
        DMNum_Left = this.getElement<UILabel>(DisMark_Left.transform, "lbl_Num");
        mCoord = this.getElement<UILabel>("Wild/Coord");

        btn_Del_Cancel = m_DCollPanel.transform.FindChild("Bg/Info/btn_Can").GetComponent<UIButton>();
        // Clicking the distance marker moves the camera back to the current castle, as the mask's
        // return button also does.
        SetButtonClickEvent(DisMark.GetComponent<UIButton>(), CameraBackToCity);

        m_Mask_Root = getChild("MaskRoot").gameObject;
        SetButtonClickEvent(this.getElement<UIButton>(m_Mask_Root.transform, "Return/Black"), CameraBackToCity);
        this.getElement<UILabel>(m_Mask_Root.transform, "Return/Black/Label").text = I18N.T("country_exterior_6");
        m_Mask_Root.SetActive(false);

        m_MTis = getChild("Tips").gameObject;
        this.getElement<UILabel>(m_MTis.transform, "Black1/Label").text = I18N.T("country_exterior_9");
        m_lbl_kingdomid = this.getElement<UILabel>(m_MTis.transform, "Black2/Label");
        m_MTis.SetActive(false);

        SetButtonClickEvent(m_btn_Share, Btn_ShareCollect);
        SetButtonClickEvent(m_btn_Add, Btn_AddToCollect);
        SetButtonClickEvent(m_btn_Close, CloseACollPanel);
        SetButtonClickEvent(m_CPan_Close, CloseCollectPanel);
        
        SetButtonClickEvent(m_BtnTroops, BtnEventShowTroopList);
        SetButtonClickEvent(m_BtnScale, BtnEventScaleKingdomUI);

        // The coordinate label's click area opens the kingdom search popup.
        Click = getChild("Wild/Coord/Click");
        UIEventListener.Get(Click).onClick = Btn_OpenSearchPanel;

        SetButtonClickEvent(this.getElement<UIButton>("Wild/Btns/Btn_SwitchCity"), Btn_SwitchCity);
        SetButtonClickEvent(this.getElement<UIButton>("Wild/Btns/Btn_CityChange"), Btn_CityChange);
        SetButtonClickEvent(this.getElement<UIButton>("Wild/Btns/Btn_WorldMap"), Btn_WroldMap);
        SetButtonClickEvent(this.getElement<UIButton>("Wild/Btns/Btn_AllianCity"), Btn_AllianCity);
        SetButtonClickEvent(this.getElement<UIButton>("Wild/Btns/Btn_Search"), Btn_MagicRange);
        SetButtonClickEvent(this.getElement<UIButton>("Wild/Btns/Btn_Favorites"), ShowCollectPanel);
        SetButtonClickEvent(this.getElement<UIButton>("Wild/Btns/Btn_KingdomMap"), Btn_OpenThumbnail);
        SetButtonClickEvent(this.getElement<UIButton>("Wild/Btns/Btn_Find"), Btn_OpenFind);

        ShowKey();

        // Each tab toggle of the list panel gets its own handler, including toggles on inactive
        // objects.
        UIToggle[] toggles = m_CollectPanel.GetComponentsInChildren<UIToggle>(true);

        for (int i = 0; i < toggles.Length; i++)
        {
            // Copied into a loop-local so that each closure captures its own toggle rather than a
            // shared loop variable.
            UIToggle toggles1 = toggles[i];
            EventDelegate eventDelegate = new EventDelegate(delegate
            {
                // Acts only when a tab turns on: any empty-page overlay is closed first and is
                // then reopened if the grid this tab activates has no rows.
                if (toggles1.value)
                {
                    UIMgr.Instance.Close(EUIPage.UI_Empty);

                    // The first object in the toggle's activate list is that tab's grid; its child
                    // count is the number of rows on the tab.
                    int count = toggles1.GetComponent<UIToggledObjects>()
                        .activate[0].transform.childCount;

                    if (count <= 0)
                    {
                        DataMgr.Instance.whetherOpenSpacePage(0, "record_info", true, -150);
                    }
                }
            });
            toggles1.onChange.Add(eventDelegate);
        }
    }

    protected override void handleLanguage()
    {
        base.handleLanguage();
        SetButtonText("Wild/Btns/Btn_CityChange", "btn1");
        SetButtonText("Wild/Btns/Btn_WorldMap", "btn2");
        SetButtonText("Wild/Btns/Btn_AllianCity", "btn3");
        SetButtonText("Wild/Btns/Btn_Search", "btn4");
        SetButtonText("Wild/Btn_Hide", "btn5");
        SetButtonText("Wild/Btns/Btn_Find", "btn8");
        SetButtonText("Wild/Btns/Btn_Favorites", "btn9");
        SetButtonText("Wild/Btns/Btn_KingdomMap", "btn10");
        SetButtonText("Wild/Btns/Btn_SwitchCity", "btn1_1");
    }

    /// <summary>
    /// Runs every frame: the switch-city button is enabled only while GetCastleCount(0) is above 1,
    /// so a count of 1 disables it and 2 enables it. The property is assigned only when it changes.
    /// </summary>
    protected override void LateUpdate()
    {
        base.LateUpdate();

        if (_btnSwitchCity)
        {
            int count = DataMgr.Instance.GetCastleCount(0);
            bool val = (count > 1);
            if (_btnSwitchCity.isEnabled != val)
            {
                _btnSwitchCity.isEnabled = val;
            }
        }
    }

    /// <summary>
    /// Fills the static labels of the add popup, the delete popup and the list panel with localized
    /// text, including the Edit and Delete labels on the row template.
    /// </summary>
    private void ShowKey()
    {
        UILabel lbl = this.getElement<UILabel>(m_Btn_AddPanel.transform, "temp_BG/PosName");
        lbl.text = I18N.T("record_info_3");

        lbl = this.getElement<UILabel>(m_Btn_AddPanel.transform, "Info/Label");
        lbl.text = I18N.T("record_info_4");

        lbl = this.getElement<UILabel>(m_Btn_AddPanel.transform, "Info/btn_Friend/Label");
        lbl.text = I18N.T("record_info_5");

        lbl = this.getElement<UILabel>(m_Btn_AddPanel.transform, "Info/btn_Eneny/Label");
        lbl.text = I18N.T("record_info_6");

        lbl = this.getElement<UILabel>(m_Btn_AddPanel.transform, "Info/btn_Favorit/Label");
        lbl.text = I18N.T("record_info_3");

        lbl = this.getElement<UILabel>(m_Btn_AddPanel.transform, "Info/btn_Share/Label");
        lbl.text = I18N.T("record_info_7");

        lbl = this.getElement<UILabel>(m_Btn_AddPanel.transform, "Info/btn_Add/Label");
        lbl.text = I18N.T("record_info_8");

        lbl = this.getElement<UILabel>("DelPop/Bg/Info/Label");
        lbl.text = I18N.T("record_info_14");

        lbl = this.getElement<UILabel>("DelPop/Bg/temp_BG/PosName");
        lbl.text = I18N.T("record_info_13");

        lbl = this.getElement<UILabel>("DelPop/Bg/Info/btn_Del/Label");
        lbl.text = I18N.T("record_info_11");

        lbl = this.getElement<UILabel>("DelPop/Bg/Info/btn_Can/Label");
        lbl.text = I18N.T("research_btn_2");

        this.getElement<UILabel>(m_CollectPanel.transform, "Title/lbl_Title").text = I18N.T("record_info_3");
        this.getElement<UILabel>(m_CollectPanel.transform, "Btn_All/Label").text = I18N.T("record_info_9");
        this.getElement<UILabel>(m_CollectPanel.transform, "Btn_All/Btn_All_enable/Label").text = I18N.T("record_info_9");
        this.getElement<UILabel>(m_CollectPanel.transform, "Btn_Fav/Label").text = I18N.T("record_info_3");
        this.getElement<UILabel>(m_CollectPanel.transform, "Btn_Fav/Btn_Pos_enable/Label").text = I18N.T("record_info_3");
        this.getElement<UILabel>(m_CollectPanel.transform, "Btn_Fri/Label").text = I18N.T("record_info_5");
        this.getElement<UILabel>(m_CollectPanel.transform, "Btn_Fri/Btn_Friend_enable/Label").text = I18N.T("record_info_5");
        this.getElement<UILabel>(m_CollectPanel.transform, "Btn_Emy/Label").text = I18N.T("record_info_6");
        this.getElement<UILabel>(m_CollectPanel.transform, "Btn_Emy/Btn_Enemy_enable/Label").text = I18N.T("record_info_6");

        this.getElement<UILabel>(CBtn_Edit.transform, "Label").text = I18N.T("record_info_10");
        this.getElement<UILabel>(CBtn_Dele.transform, "Label").text = I18N.T("record_info_11");
    }

    /// <summary>
    /// The button bar is shown only in the kingdom scene and hidden in any other scene; the troop
    /// button is refreshed whenever the bar is shown.
    /// </summary>
    private void OpenKindomWildUIView()
    {
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
        {
            if (!wildPanel.activeSelf)
                wildPanel.SetActive(true);

            RefreshTrooplistBtn();
        }
        else
            wildPanel.SetActive(false);
    }
    #endregion

    #region 主界面布局
    /// <summary>
    /// Besides refreshing the bar, it finds the current castle's index so that Btn_CityChange steps
    /// on from it; if no entry matches, the previous index is kept.
    /// </summary>
    void OnRefreshUIView(CoreEvent<bool> e)
    {
        OpenKindomWildUIView();
        List<UserCastleInfo> list = DataMgr.Instance.CastlesInfo;
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].GUID == DataMgr.CCastleGuid)
            {
                ChangedCityIndex = i;
                break;
            }
        }
    }

    /// <summary>
    /// Does nothing while the bar is hidden. When there are marches, the troop button shows their
    /// count (3 marches shows "3"); with none, the button is hidden.
    /// </summary>
    private void RefreshTrooplistBtn()
    {
        if (wildPanel && wildPanel.activeSelf)
        {
            int num = DataMgr.Instance.AllMarchInfos.Count;
            if (num > 0)
            {
                if (m_BtnTroops)
                {
                    m_BtnTroops.gameObject.SetActive(true);

                    UILabel lbl = this.getElement<UILabel>(m_BtnTroops.transform, "lbl_Num");
                    if (lbl)
                    {
                        lbl.text = num.ToString();
                    }
                }
                else {
                    Log.ETag("march", "m_BtnTroops is null");
                }
            }
            else if (m_BtnTroops)
                m_BtnTroops.gameObject.SetActive(false);
            else {
                Log.ETag("march", "m_BtnTroops is null");
            }
        }
    }

    private void OnRefreshTrooplistBtn(CoreEvent<bool> e)
    {
        RefreshTrooplistBtn();
    }

    private void BtnEventShowTroopList()
    {
        UIMgr.Instance.Open(EUIPage.UI_marchList);
    }

    #endregion

    #region Open_AddCollPanel

    /// <summary>
    /// Entry from the map: _changeT is false, so the type toggles keep their current state.
    /// </summary>
    void OnOpenAddPanel(CoreEvent<CollInfo> e)
    {
        OpenAddPanel(e.Data, false);
    }

    /// <summary>
    /// Fills the add/edit popup from cInfo and builds its position text; for example, kingdom 5 at
    /// (120, 340) gives "K:5 X:120 Y:340".
    /// </summary>
    private void OpenAddPanel(CollInfo cInfo, bool _changeT)
    {
        tempCollinfo = cInfo;
        tempCollinfo.cPos = "K:" + cInfo.kingid + " X:" + cInfo.PosId.x + " Y:" + cInfo.PosId.y;
        m_lbl_cName.value = UIUsefulTool.FilterSensitiveWord(tempCollinfo.cName);
        m_lbl_Pos.text = tempCollinfo.cPos;

        // When editing from the list panel, the visible Friend or Enemy tab preselects the
        // matching type. On any other tab, the toggles stay as CloseACollPanel left them, with
        // Favourite on.
        if (_changeT)
        {
            if (m_CPanGrid_Fri.gameObject.activeSelf)
            {
                m_AddPane_Fav.Set(false);
                m_AddPane_Fri.Set(true);
                m_AddPane_Eme.Set(false);
            }
            else if (m_CPanGrid_Emy.gameObject.activeSelf)
            {
                m_AddPane_Fav.Set(false);
                m_AddPane_Fri.Set(false);
                m_AddPane_Eme.Set(true);
            }
        }
        UIUsefulTool.WindowJump(m_Btn_AddPanel);

        // Routes input to the front UI camera so the popup gets the clicks; CloseACollPanel
        // switches it back.
        GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
    }

    /// <summary>
    /// Resets the type toggles to Favourite, so the next opening starts from that default.
    /// </summary>
    private void CloseACollPanel()
    {
        m_AddPane_Fav.Set(true);
        m_AddPane_Fri.Set(false);
        m_AddPane_Eme.Set(false);

        m_Btn_AddPanel.SetActive(false);
        GameMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
    }
    #endregion

    #region Request&Delete_Coll

    /// <summary>
    /// Takes the type from the first toggle that is on. If none is on, cType keeps its earlier
    /// value.
    /// </summary>
    private void Btn_AddToCollect()
    {
        if (m_AddPane_Fav.value)
            tempCollinfo.cType = CollectType.Favourite;
        else if (m_AddPane_Fri.value)
            tempCollinfo.cType = CollectType.Friend;
        else if (m_AddPane_Eme.value)
            tempCollinfo.cType = CollectType.Enemy;

        tempCollinfo.cName = UIUsefulTool.FilterSensitiveWord(m_lbl_cName.value);

        // When the list panel is open, the entry is an edit: its ID is kept and the request uses
        // operation 3. From the map, ID is reset to 0 and operation 1 adds a new entry.
        if (m_CollectPanel.gameObject.activeSelf)
        {
            //是在面板中添加
            C2S.ProtoKingdomMgr.SendMapCollectRequest(tempCollinfo, 3);
        }
        else
        {
            //在地图中添加
            tempCollinfo.ID = 0;
            C2S.ProtoKingdomMgr.SendMapCollectRequest(tempCollinfo, 1);
        }
        CloseACollPanel();
    }

    /// <summary>
    /// After a successful add, a notice is shown and the list is reopened and requested again, even
    /// if it was closed.
    /// </summary>
    void AddSuccess(CoreEvent<int> num)
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("record_info_12"));
        ShowCollectPanel();
    }

    /// <summary>
    /// Deleting asks for confirmation first; an ID that is no longer in CollListInfo is only
    /// logged.
    /// </summary>
    private void BtnEventDeleteColl(int cItemID)
    {
        if (DataMgr.Instance.CollListInfo.ContainsKey(cItemID))
        {
            ShowDeltPanel(DataMgr.Instance.CollListInfo[cItemID]);
        }
        else
        {
            Log.E("===========未找到原始收藏信息，删除失败！===========");
        }
    }

    private void BtnEventEditColl(int cItemID)
    {
        if (DataMgr.Instance.CollListInfo.ContainsKey(cItemID))
        {
            OpenAddPanel(DataMgr.Instance.CollListInfo[cItemID], true);
        }
        else
        {
            Log.E("===========未找到原始收藏信息，编辑失败！===========");
        }
    }

    /// <summary>
    /// Moves the map to the bookmarked kingdom and position, then closes the list.
    /// </summary>
    private void BtnGoToColl(int cItemID)
    {
        if (DataMgr.Instance.CollListInfo.ContainsKey(cItemID))
        {
            UnityEngineExtends.Click_Btn_GotoTar(DataMgr.Instance.CollListInfo[cItemID].kingid,
                DataMgr.Instance.CollListInfo[cItemID].PosId);
            CloseCollectPanel();
        }
        else
        {
            Log.E("===========未找到原始收藏信息，编辑失败！===========");
        }
    }

    /// <summary>
    /// The delete and cancel buttons are reused for every entry, so their onClick lists are cleared
    /// before they are rebound; otherwise earlier bindings would also run.
    /// </summary>
    private void ShowDeltPanel(CollInfo cinfo)
    {
        m_DCollP_Name.text = cinfo.cName;
        m_DCollP_Pos.text = cinfo.cPos;
        m_DCollP_ID.text = cinfo.ID.ToString();
        EventDelegate eventdelete = null;
        UIButton btn_del = m_DCollPanel.transform.FindChild("Bg/Info/btn_Del").GetComponent<UIButton>();
        if (btn_del != null)
        {
            btn_del.onClick.Clear();
            // The handler is bound by method name with the entry ID as its argument; renaming
            // DeleteCollItem would break this binding without a compile error.
            eventdelete = new EventDelegate(this, "DeleteCollItem");
            eventdelete.parameters[0] = new EventDelegate.Parameter(cinfo.ID);
            btn_del.onClick.Add(eventdelete);
        }
        btn_del = m_DCollPanel.transform.FindChild("Bg/Info/btn_Can").GetComponent<UIButton>();
        if (btn_del != null)
        {
            btn_del.onClick.Clear();
            eventdelete = new EventDelegate(this, "CloseDeltPanel");
            btn_del.onClick.Add(eventdelete);
        }
        m_DCollPanel.SetActive(true);

        GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
    }

    private void CloseDeltPanel()
    {
        m_DCollPanel.SetActive(false);
        GameMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
    }

    /// <summary>
    /// Sends delete operation 2; the id must still be a key in CollListInfo, because the indexer is
    /// used directly. The local entry is removed only when DeleteSuccess arrives.
    /// </summary>
    private void DeleteCollItem(int id)
    {
        CloseDeltPanel();
        C2S.ProtoKingdomMgr.SendMapCollectRequest(DataMgr.Instance.CollListInfo[id], 2);
    }

    /// <summary>
    /// Drops the confirmed entry from the local dictionary, if it is still there, and then rebuilds
    /// the list.
    /// </summary>
    private void DeleteSuccess(CoreEvent<int> num)
    {
        if (DataMgr.Instance.CollListInfo.ContainsKey(num.Data))
        {
            DataMgr.Instance.CollListInfo.Remove(num.Data);
        }
        ShowCollectPanel();
    }

    #endregion

    #region 填充收藏列表

    /// <summary>
    /// Called when the server's list reply arrives. The empty-page overlay shows only when there
    /// are no entries; repositionNow makes each grid lay out its new rows on its next update.
    /// </summary>
    void FillCollectGrid()
    {
        if (DataMgr.Instance.CollListInfo.Count > 0)
        {
            UIMgr.Instance.Close(EUIPage.UI_Empty);
        }
        else
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "record_info", true, -150);
        }

        foreach (KeyValuePair<int, CollInfo> cInfo in DataMgr.Instance.CollListInfo)
        {
            AddCollectItem(cInfo.Value);
        }
        m_CPanGrid_All.repositionNow = true;
        m_CPanGrid_Fav.repositionNow = true;
        m_CPanGrid_Fri.repositionNow = true;
        m_CPanGrid_Emy.repositionNow = true;
    }

    /// <summary>
    /// Each entry yields two rows: one in the All grid and a second in the grid for its type. The
    /// template labels are written first, so both clones carry the ID, name and position.
    /// </summary>
    private void AddCollectItem(CollInfo cInfo)
    {
        CID.text = cInfo.ID.ToString();
        CName.text = cInfo.cName;
        switch (cInfo.cType)
        {
            case CollectType.Enemy:
                // Name colour by type: red for Enemy, green for Friend, dark brown for Favourite;
                // any other type keeps the template's previous colour.
                CName.color = Color.red;
                break;
            case CollectType.Friend:
                CName.color = Color.green;
                break;
            case CollectType.Favourite:
                CName.color = new Color(0.21176471f, 0.10980392f, 0.0f, 1f);
                break;
        }
        // NGUI markup: the hex code colours the position, "[-]" ends the colour and "[u]"
        // underlines it; for example, "[u][4485ff]K:5 X:120 Y:340[-][/u]".
        string _cPos = string.Format("[{0}]{1}[-]",
            "4485ff",
            cInfo.cPos);

        CPos.text = string.Format("[u]{0}[/u]", _cPos);

        Transform item = m_CPan_CollItem.InstantiateObj();
        // Only the All-grid row is recorded on the entry.
        cInfo.collObj = item;

        UIButton btndelt = item.FindChild("btn_Delt").GetComponent<UIButton>();
        // Buttons are bound by method name with the entry ID as a parameter, so the handlers look
        // the entry up in CollListInfo when clicked.
        EventDelegate btndeltevent = new EventDelegate(this, "BtnEventDeleteColl");
        btndeltevent.parameters[0] = new EventDelegate.Parameter(cInfo.ID);
        btndelt.onClick.Add(btndeltevent);
        this.getElement<UILabel>(btndelt.transform, "Label").text = I18N.T("record_info_11");

        btndelt = item.FindChild("btn_Edit").GetComponent<UIButton>();
        btndeltevent = new EventDelegate(this, "BtnEventEditColl");
        btndeltevent.parameters[0] = new EventDelegate.Parameter(cInfo.ID);
        btndelt.onClick.Add(btndeltevent);
        this.getElement<UILabel>(btndelt.transform, "Label").text = I18N.T("record_info_10");

        UIButton btnGoTo = item.GetComponent<UIButton>();
        btndeltevent = new EventDelegate(this, "BtnGoToColl");
        btndeltevent.parameters[0] = new EventDelegate.Parameter(cInfo.ID);
        btnGoTo.onClick.Add(btndeltevent);

        UIUsefulTool.SetGridChild(item, m_CPanGrid_All.transform);

        // The second row gets the same three bindings; its button labels come from the template,
        // which ShowKey has already localized.
        Transform item2 = m_CPan_CollItem.InstantiateObj();
        btndelt = item2.FindChild("btn_Delt").GetComponent<UIButton>();
        btndeltevent = new EventDelegate(this, "BtnEventDeleteColl");
        btndeltevent.parameters[0] = new EventDelegate.Parameter(cInfo.ID);
        btndelt.onClick.Add(btndeltevent);
        btndelt = item2.FindChild("btn_Edit").GetComponent<UIButton>();
        btndeltevent = new EventDelegate(this, "BtnEventEditColl");
        btndeltevent.parameters[0] = new EventDelegate.Parameter(cInfo.ID);
        btndelt.onClick.Add(btndeltevent);
        btnGoTo = item2.GetComponent<UIButton>();
        btndeltevent = new EventDelegate(this, "BtnGoToColl");
        btndeltevent.parameters[0] = new EventDelegate.Parameter(cInfo.ID);
        btnGoTo.onClick.Add(btndeltevent);

        // Sets the icon on both rows and places the second row into the grid matching the entry's
        // type.
        switch (cInfo.cType)
        {
            case CollectType.Favourite:
                this.getElement<UISprite>(item.transform, "spr_Pic").spriteName = "Spr_ShouCang_ShouCang";
                this.getElement<UISprite>(item2, "spr_Pic").spriteName = "Spr_ShouCang_ShouCang";
                UIUsefulTool.SetGridChild(item2, m_CPanGrid_Fav.transform);
                break;
            case CollectType.Friend:
                this.getElement<UISprite>(item.transform, "spr_Pic").spriteName = "Spr_ShouCang_HaoYou";
                this.getElement<UISprite>(item2, "spr_Pic").spriteName = "Spr_ShouCang_HaoYou";
                UIUsefulTool.SetGridChild(item2, m_CPanGrid_Fri.transform);
                break;
            case CollectType.Enemy:
                this.getElement<UISprite>(item.transform, "spr_Pic").spriteName = "Spr_ShouCang_DiRen";
                this.getElement<UISprite>(item2, "spr_Pic").spriteName = "Spr_ShouCang_DiRen";
                UIUsefulTool.SetGridChild(item2, m_CPanGrid_Emy.transform);
                break;
        }
    }

    /// <summary>
    /// Opens the chat share page with a position flag built from tempCollinfo. The content is the
    /// name followed by "^", the custom text repeats "K:x X:y Y:z", and the popup then closes.
    /// </summary>
    private void Btn_ShareCollect()
    {
        ChatSytemData.ChatFlag flag = new ChatSytemData.ChatFlag();
        flag.flagType = ChatFlagType.SharePosition;
        flag.arg = new ChatSytemData.SharePosition()
        {
            king = tempCollinfo.kingid,
            x = tempCollinfo.PosId.x,
            y = tempCollinfo.PosId.y
        };
        flag.flagContent = string.Format("{0}^", tempCollinfo.cName);

        flag.customContent = string.Format("K:{0} X:{1} Y:{2}",
            tempCollinfo.kingid,
            tempCollinfo.PosId.x,
            tempCollinfo.PosId.y);

        UIMgr.Instance.OpenWithObj(EUIPage.UI_ChatShare, flag);
        CloseACollPanel();
    }

    #region 世界地图

    private void Btn_OpenSearchPanel()
    {
        UIMgr.Instance.Open(EUIPage.UI_KingdomSearchPop);
    }

    /// <summary>
    /// Switches to the world map: the kingdom camera is turned off and the main menu offset before
    /// this page is hidden and the world scene is entered.
    /// </summary>
    private void Btn_WroldMap()
    {
        Log.I("kingdom", "Btn_WroldMap");
        Director.Instance.SetCameraEnable(CameraType.KingdomCamera, false);
        UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
        UIMgr.Instance.Hide(EUIPage.UI_Kingdom);

        WorldSceneMgr.Instance.Enter_WorldMap();
    }

    #endregion

    #region 缩略图
    /// <summary>
    /// In a league and viewing the player's own kingdom, league coordinates are requested first;
    /// the reply comes back as KindomUI_OpenThumbnail, which opens the thumbnail with league tags.
    /// In every other case it opens at once, without tags.
    /// </summary>
    private void Btn_OpenThumbnail()
    {
        if (DataMgr.Instance.LeagueData.SelfLeagueID != 0 && DataMgr.CKingID == DataMgr.Instance.UserData.KingId)
        {
            C2S.ProtoKingdomMgr.league_coord_request(DataMgr.Instance.LeagueData.SelfLeagueID);
        }
        else
        {
            OpenThumbnail();
        }
    }

    #endregion

    #region 寻宝

    private void Btn_OpenFind()
    {
        UIMgr.Instance.Open(EUIPage.UI_FindResource);
    }

    #endregion

    /// <summary>
    /// Hides the kingdom camera and overview pages before handing control to the thumbnail manager.
    /// </summary>
    private void OpenThumbnail()
    {
        Log.I("kingdom", "OpenThumbnail");
        Director.Instance.SetCameraEnable(CameraType.KingdomCamera, false);
        UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
        UIMgr.Instance.Hide(EUIPage.UI_Kingdom);
        UIMgr.Instance.Hide(EUIPage.UI_Over_View);        

        ThumbnailMgr.Instance.GoTo_Thumbnail();
    }

    void OpenThumbnail_Event(CoreEvent<List<league_coord_data>> e)
    {
        OpenThumbnail();

        // Tags are added after the thumbnail has opened.
        ThumbnailMgr.Instance.InitLeagueTag(e.Data);
    }

    void RequestCollSuccess(CoreEvent<int> num)
    {
        FillCollectGrid();
    }

    #region 收藏界面的打开关闭

    /// <summary>
    /// 打开收藏列表
    /// </summary>
    private void ShowCollectPanel()
    {
        ResetCollectPanel();
        m_CollectPanel.SetActive(true);

        C2S.ProtoKingdomMgr.SendGetMapCollectInfo(true);

        UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
    }

    /// <summary>
    /// 关闭收藏列表
    /// </summary>
    private void CloseCollectPanel()
    {
        // Closes any empty-page overlay and removes all rows, so the next opening starts from
        // empty grids.
        m_CollectPanel.SetActive(false);
        UIMgr.Instance.Close(EUIPage.UI_Empty);
        ResetCollectPanel();

        UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
    }

    private void ResetCollectPanel()
    {
        m_CPanGrid_All.transform.RemoveAllChild();
        m_CPanGrid_Fav.transform.RemoveAllChild();
        m_CPanGrid_Fri.transform.RemoveAllChild();
        m_CPanGrid_Emy.transform.RemoveAllChild();
    }
    #endregion

    #endregion

    #region 按扭操作

    /// <summary>
    /// 缩小窗口
    /// </summary>
    void BtnEventScaleKingdomUI()
    {
        // The collapse and restore branches mirror each other: the sprite swaps, the main-menu
        // offset and bar visibility flip, and the coordinate label moves by CoordMove down and
        // back up. Alternating calls therefore return everything to its starting place.
        Transform coordT = getChild("Wild/Coord");

        if (!isScaledView)
        {
            m_BtnScale.normalSprite = "Btn_Map_XianShi";
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
            // m_PageUI is checked because the prefab may already be destroyed; in that case only
            // an error is logged.
            if (m_PageUI)
            {
                getChild("Wild/Btns").gameObject.SetActive(false);
            }
            else
            {
                Log.ETag("assets", "预制已经被销毁,{0}", UIAssetName);
            }

            if (coordT)
            {
                coordT.localPosition = new Vector3(
                    coordT.localPosition.x,
                    coordT.localPosition.y - CoordMove, coordT.localPosition.z);
            }
            isScaledView = true;
        }
        else
        {
            m_BtnScale.normalSprite = "Btn_Map_YinCang";
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
            if (m_PageUI)
            {
                getChild("Wild/Btns").gameObject.SetActive(true);
            }
            else
                Log.ETag("assets", "预制已经被销毁,{0}", UIAssetName);

            if (coordT)
            {
                coordT.localPosition = new Vector3(
                    coordT.localPosition.x,
                    coordT.localPosition.y + CoordMove, coordT.localPosition.z);
            }
            isScaledView = false;
        }
    }
    #endregion
    #region DisMark操作
    /// <summary>
    /// Recomputes the target from the current castle while the marker is active, so the arrow
    /// follows a castle that has moved.
    /// </summary>
    void OnRefreshDisMark(CoreEvent<bool> e)
    {
        if (OpenDisMark)
        {
            tPos = KindomSceneMgr.Instance.GetLandPositionByXY(DataMgr.CurCastleInfo.Pos);
        }
    }

    /// <summary>
    /// 山河地图显示距离标
    /// </summary>
    void OnShowDisMarkAndCoordTag(CoreEvent<bool> e)
    {
        ShowDisMarkAndCoordTag(e.Data);
    }

    /// <summary>
    /// 山河地图显示距离标
    /// </summary>
    void ShowDisMarkAndCoordTag(bool isshow)
    {
        OpenDisMark = isshow;
        if (!isshow)
            return;

        // Half-extents of the marker area: with Screen_Weight 1280 the half-width is
        // (1280-144)*0.5 = 568, and a MarkRange height of 640 gives 320. maxAngle is atan2(320,
        // 568), about 29.4 degrees.
        mRangeX = (Constants.Screen_Weight - 144) * 0.5f;
        mRangeY = MarkRange.height / 2;
        maxAngle = Mathf.Atan2(mRangeY, mRangeX) * Mathf.Rad2Deg;

        tPos = KindomSceneMgr.Instance.GetLandPositionByXY(DataMgr.CurCastleInfo.Pos);

		Camera mCamera = Director.Instance.GetCamera(CameraType.KingdomCamera);

		Transform CameraTrans = mCamera.transform;
        // Depth for the screen centre: for a camera pitched down by eulerAngles.x, the ray travels
        // (height-150)/sin(pitch) to drop to world height 150. A camera at y 650 pitched 30
        // degrees gives 500/0.5 = 1000.
        SCenter.Set(Screen.width * 0.5f, Screen.height * 0.5f,
            (CameraTrans.position.y - 150) / Mathf.Sin(CameraTrans.eulerAngles.x * Mathf.Deg2Rad));

        StartCoroutine(ShowMarkAndTag());
    }

    /// <summary>
    /// Each frame it updates the coordinate text from the camera drag; the marker and distance
    /// appear only in the player's own kingdom and are hidden in any other.
    /// </summary>
    IEnumerator ShowMarkAndTag()
    {
        while (OpenDisMark)
        {
            mCoord.text = KindomSceneMgr.Instance.m_CameraDrag.coord;
            if (DataMgr.CKingID == DataMgr.Instance.UserData.KingId)
            {
                SetDisMark();
                SetMarkNum();
            }
            else
                DisMark.SetActive(false);
            yield return null;
        }
        DisMark.SetActive(false);
    }

    /// <summary>
    /// Hides the marker while the castle is on screen. Otherwise it pins the marker to the edge the
    /// target lies beyond and rotates it to the target's screen angle.
    /// </summary>
    void SetDisMark()
    {
        sPos = Director.Instance.ScreenToWorldPoint(CameraType.KingdomCamera, SCenter);

		Camera mCamera = Director.Instance.GetCamera(CameraType.KingdomCamera);
		if (UIUsefulTool.IsInScreenRange(mCamera, tPos)) {
			DisMark.SetActive (false);
			return;
		}

		float angle = UIUsefulTool.CalauteAngle(Vector3.zero,UIUsefulTool.GetScreenPos(mCamera,tPos));

        // Inside plus or minus maxAngle the marker sits on the right or left edge, and its height
        // scales with the angle; for example, 14.7 degrees with maxAngle 29.4 puts it at y =
        // 320*0.5 = 160 on the right.
        if (angle >= -maxAngle && angle <= maxAngle)
        {
            if (tPos.x >= sPos.x)
            {
                isRightText = true;
                MarkRote = Quaternion.Euler(0, 0, angle);
                if (angle >= 0)
                {
                    MarkMove.Set(mRangeX, mRangeY * (angle / maxAngle), 0);
                }
                else
                {
                    MarkMove.Set(mRangeX, -mRangeY * (angle / -maxAngle), 0);
                }
            }
            else
            {
                isRightText = false;
                // On the left side the rotation gains -180 degrees so the arrow points left, and
                // the left text block is used.
                MarkRote = Quaternion.Euler(0, 0, angle - 180);
                if (angle >= 0)
                {
                    MarkMove.Set(-mRangeX, mRangeY * (angle / -maxAngle), 0);
                }
                else
                {
                    MarkMove.Set(-mRangeX, -mRangeY * (angle / maxAngle), 0);
                }
            }
        }
        else
        {
            // Beyond maxAngle the marker sits on the top edge (target further along z) or the
            // bottom edge. x scales with the angle's distance from 90; for example, 60 degrees
            // gives 568*(30/60.6), about 281, at the top.
            if (tPos.z >= sPos.z)
            {
                if (angle >= maxAngle)
                {
                    isRightText = true;
                    MarkRote = Quaternion.Euler(0, 0, angle);
                    MarkMove.Set(mRangeX * (90 - angle) / (90 - maxAngle), mRangeY, 0);
                }
                else
                {
                    isRightText = false;
                    MarkRote = Quaternion.Euler(0, 0, angle - 180);
                    MarkMove.Set(-mRangeX * (90 + angle) / (90 - maxAngle), mRangeY, 0);
                }
            }
            else
            {
                if (angle >= maxAngle)
                {
                    isRightText = false;
                    MarkRote = Quaternion.Euler(0, 0, angle - 180);
                    MarkMove.Set(-mRangeX * (90 - angle) / (90 - maxAngle), -mRangeY, 0);
                }
                else
                {
                    isRightText = true;
                    MarkRote = Quaternion.Euler(0, 0, angle);
                    MarkMove.Set(mRangeX * (90 + angle) / (90 - maxAngle), -mRangeY, 0);
                }
            }
        }
        DisMark.transform.localRotation = MarkRote;
        DisMark.transform.localPosition = MarkMove;

        if (!DisMark.activeInHierarchy)
            DisMark.SetActive(true);
        // Exactly one of the two text blocks is visible, chosen by the side the arrow points to.
        DisMark_Right.SetActive(isRightText);
        DisMark_Left.SetActive(!isRightText);
    }

    void SetMarkNum()
    {
        // Both labels get the same distance, so whichever is visible is correct.
        int num = UIUsefulTool.GetKilometreBetweenPos(tPos, sPos);

        DMNum_Right.text = num.ToString();
        DMNum_Left.text = num.ToString();
    }


    /// <summary>
    /// Closes any touch panel, then moves the camera to the current castle's kingdom and position.
    /// </summary>
    void CameraBackToCity()
    {
        UIMgr.Instance.CloseUITouchPanel();
        UserCastleInfo room = DataMgr.CurCastleInfo;
        KindomSceneMgr.Instance.GotoTargetPosition(room.KingID, room.Pos, false);
    }
    #endregion

    #region 切换城池

    /// <summary>
    /// Steps to the next castle in Normal state, wrapping around; with 3 castles, index 2 wraps to
    /// 0, and if castle 0 is not Normal it moves on to 1.
    /// </summary>
    void Btn_CityChange()
    {
        if (UIMgr.Instance.isTouchPanelOpen)
        {
            UIMgr.Instance.CloseUITouchPanel();
            KindomSceneMgr.Instance.OffLandTwinkle();
        }
        List<UserCastleInfo> list = DataMgr.Instance.CastlesInfo;
        do
        {
            if (ChangedCityIndex >= list.Count - 1)
            {
                ChangedCityIndex = 0;
            }
            else
            {
                ++ChangedCityIndex;
            }
        } while (list[ChangedCityIndex].State != CastleState.Normal);
        _castle = list[ChangedCityIndex];
        // Registered before the camera move starts, so the completion event cannot be missed;
        // OnMoveMapComplete removes it again, making it a one-shot.
        EventMgr.Instance.AddEventListener<bool>
        (
            EventConst.GotoPosCompleted,
            OnMoveMapComplete
        );
        KindomSceneMgr.Instance.ChangeCityPosView(list[ChangedCityIndex].GUID, 0);
    }

    /// <summary>
    /// Removes itself first so later camera moves do not reopen this castle, then clicks the target
    /// castle's map point.
    /// </summary>
    void OnMoveMapComplete(CoreEvent<bool> arg)
    {
        EventMgr.Instance.RemoveEventListener<bool>
        (
            EventConst.GotoPosCompleted,
            OnMoveMapComplete
        );

        KindomSceneMgr.Instance.ClickMapPoint(_castle.Pos, string.Empty);
    }

    /// <summary>
    /// Waits until the camera stops moving, then retries clicking the castle's map point once per
    /// frame until ClickMapPoint returns true.
    /// </summary>
    IEnumerator ShowPop(UserCastleInfo castle)
    {
        while (CameraDrag.Instance.isCameraMoving)
        {
            yield return null;
        }

        while (!KindomSceneMgr.Instance.ClickMapPoint(castle.Pos))
        {
            yield return null;
        }
    }

    #endregion

    #region 切换主城
    /// <summary>
    /// Cycles the castle slot held in the last two digits of CastleId. For example, CastleId 1203
    /// with 3 castles wraps to slot 1 and gives 1201, and 1202 gives 1203. The request is sent only
    /// when the result differs from the current castle; with a single castle, a notice is shown
    /// instead.
    /// </summary>
    void Btn_SwitchCity()
    {
        int count = DataMgr.Instance.GetCastleCount(0);
        if (count == 1)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("aaaa"));
        }
        else
        {
            UserCastleInfo castle = DataMgr.CurCastleInfo;
            int id = castle.CastleId % 100;
            if (id == count)
            {
                id = 1;
            }
            else
            {
                id++;
            }
            int guid = castle.CastleId / 100 * 100 + id;
            if (guid != DataMgr.CCastleGuid)
            {
                NetMgr.Instance.UINetCastleMsg.Send_Switch_City_Request(guid, false);
            }
        }
    }

    #endregion

    #region 联盟城市
    /// <summary>
    /// 联盟城市
    /// </summary>
    private void Btn_AllianCity()
    {
        switch (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State)
        {
            case 1:
                UnityEngineExtends.Click_Btn_GotoTar(DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_KindID,
                    DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_Pos);
                break;
            case 2:
                UIMgr.Instance.AddMainUINotify(I18N.T("world_info_12"));
                break;
            default:
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EventConst.BtnScale, 2));
                break;
        }
    }
    #endregion

    #region 技能射击范围
    /// <summary>
    /// Hands the skill-range display over to the kingdom scene manager.
    /// </summary>
    void Btn_MagicRange()
    {
        KindomSceneMgr.Instance.Set_SkillCasting_distance_State();
    }
    #endregion

    #region 显示黑色遮罩根节点
    /// <summary>
    /// Viewing the player's own kingdom hides the mask. For any other kingdom, the mask and a tip
    /// naming DataMgr.CKingID appear; the tip hides after 2 seconds, and touches are blocked for
    /// the same 2 seconds.
    /// </summary>
    void Show_Other_Kingdom_Mask(CoreEvent<int> e)
    {
        if (e.Data == DataMgr.Instance.UserData.KingId)
        {
            m_Mask_Root.SetActive(false);
        }
        else
        {
            m_Mask_Root.SetActive(true);
            m_MTis.SetActive(true);
            m_lbl_kingdomid.text = string.Format("#{0}", DataMgr.CKingID);
            Invoke("Hide_Tips", 2f);
            UIMgr.Instance.BlockingScreenTouch(2f);
        }
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it stops the tip from hiding without a compile
    /// error.
    /// </summary>
    void Hide_Tips()
    {
        m_MTis.SetActive(false);
    }
    #endregion
}
