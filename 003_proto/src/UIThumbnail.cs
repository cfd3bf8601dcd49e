/**
 * 缩略地图UI
 * **/
using UnityEngine;
using System.Collections.Generic;

public class UIThumbnail : UIBase
{
    /// <summary>
    /// Level labels, filled by RelvInfo; entry i is positioned each frame from entry i of _tagList,
    /// so both lists must stay the same length and in the same order.
    /// </summary>
    private readonly List<Transform> _lvList = new List<Transform>();
    private readonly List<Transform> _tagList = new List<Transform>();
    private WorldMapKingdomInfo _info;
    private bool _isLeagueActive;
    /// <summary>
    /// PlayerPrefs key that records whether this page has been opened before, read and set in
    /// Set_PlayerPrefs.
    /// </summary>
    private readonly string _mHaveOpendThis = "Have_Opend_Thum5";
    private UIButton _btnRes;
    private GameObject _lvInfo;
    /// <summary>
    /// Starts true, so the first member click hides the list by calling Show_League_Info(false).
    /// </summary>
    private bool _isMemActive = true;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "ThumbnailUI");
    }
    protected override void fillContent()
    {
        _info = GetArgData<WorldMapKingdomInfo>();
        InitPage();
    }
    protected override void afterFillContent()
    {
        //首次进入
        GuideConstants.Start("1901", 91901);
    }
    
    protected override void handleLanguage()
    {
        SetButtonText("Btn_Member", "btn13");
        SetButtonText("Btn_Resource", "btn12");
        SetButtonText("Btn_league", "btn11");
    }

    public override void ClickReturnBack()
    {
        OnReturn();
    }
    /// <summary>
    /// 初始化界面数据
    /// </summary>
    public void InitPage()
    {
        Transform left = getChild("Top_left");
        UILabel[] lbl = new UILabel[left.childCount];
        string[] key = { "union_battle_29", "world_info_16", "world_info_17", "world_info_18", "world_info_19" };
        // Labels are filled only up to the shorter of the child count and the five keys; extra
        // children keep their text.
        for (int i = 0, length = lbl.Length; i < length && i < key.Length; i++)
        {
            lbl[i] = getElement<UILabel>(left.GetChild(i), "Label");
            lbl[i].text = I18N.T(key[i]);
        }
        getElement<UILabel>("Top/lbl_KingDom_name").text = string.Format("{0}#{1}", _info.kindom_name, _info._id);

        if (_info.king_name != null)
            getElement<UILabel>("Top/lbl_King_name").text = string.Format("{0}:{1}", I18N.T("country_exterior_5"),
                                                                          _info.king_name);
        else
            getElement<UILabel>("Top/lbl_King_name").text = string.Format("{0}:{1}", I18N.T("country_exterior_5"),
                                                                              I18N.T("player_guide_10"));
        getElement<UILabel>("Top/lbl_protected_time").text = string.Format(I18N.T("map_2"), I18N.T("map_3"));
        UIButton btnReturn = getElement<UIButton>("Btn_Return");
        SetButtonClickEvent(btnReturn, OnReturn);
        _btnRes = getElement<UIButton>("Btn_Resource");
        SetButtonClickEvent(_btnRes, Set_Res_Pic_State);

        UIButton btnWorldMail = getElement<UIButton>("Btn_world_mail");
        SetButtonClickEvent(btnWorldMail, Goto_World_mail);

        // 成员
        UIButton btnPlayer = getElement<UIButton>("Btn_Member");
        SetButtonClickEvent(btnPlayer, Set_Member_State);

        // 同盟
        UIButton btnLeague = getElement<UIButton>("Btn_league");
        SetButtonClickEvent(btnLeague, Set_League_State);

        // The league button is hidden when the shown kingdom is not the player's own.
        if (DataMgr.CKingID != DataMgr.Instance.UserData.KingId)
            btnLeague.gameObject.SetActive(false);

        _lvInfo = getChild("lvtags").gameObject;
        _lvInfo.SetActive(false);
        // Level labels are collected before Set_PlayerPrefs may move the map, and they stay hidden
        // until the resource overlay is turned on.
        RelvInfo();
        Set_PlayerPrefs();
    }
    /// <summary>
    /// 首次进入 定位到所在城邦位置
    /// </summary>
    private void Set_PlayerPrefs()
    {
        // A missing key reads as 0, so the first open centres the map on the current castle and
        // stores 1, and later opens instead hide the resource overlay.
        int i = PlayerPrefs.GetInt(_mHaveOpendThis);
        if (i == 1)
        {
            if (ThumbnailMgr.Instance)
                ThumbnailMgr.Instance.ResPic.SetActive(false);
            else GalveniaSDK.ReportException("ThumbnailMgr.Instance is null", "ThumbnailMgr.Instance is null", "UIThumbnail.Set_PlayerPrefs");
        }
        else
        {
            PlayerPrefs.SetInt(_mHaveOpendThis, 1);

            UserCastleInfo castle_Info = DataMgr.CurCastleInfo;
            if (castle_Info == null)
            {
                GalveniaSDK.ReportException("currentCastleInfo is null", "currentCastleInfo is null", "UIThumbnail.Set_PlayerPrefs");
                return;
            }
            if (Drag_Zoommap.Instance)
            {
                // 0.0026041667 is 1/384, so the offset is (384 - pos) / 384; a castle at x = 384
                // gives 0, and one at x = 0 gives 1.
                Drag_Zoommap.Instance.Set_Smooth_Pos(0.0026041667f * (384 - castle_Info.Pos.x), 0.0026041667f * (384 - castle_Info.Pos.y));
            }
            else GalveniaSDK.ReportException("Drag_Zoommap.Instance is null", "Drag_Zoommap.Instance is null", "UIThumbnail.Set_PlayerPrefs");
        }
    }
    /// <summary>
    /// 显示 领地 数据
    /// </summary>
    private void Set_Res_Pic_State()
    {
        // League areas are hidden first, so the league and resource overlays are never on
        // together.
        HideLeagueState();
        if (ThumbnailMgr.Instance.ResPic.activeSelf)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("map_5"), false);
            _btnRes.normalSprite = "Btn_ZiYuanDai";
            ThumbnailMgr.Instance.ResPic.SetActive(false);
            _lvInfo.SetActive(false);
        }

        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("map_7"), false);
            _btnRes.normalSprite = "Btn_ZiYuanDaihui";
            ThumbnailMgr.Instance.ResPic.SetActive(true);
            EventMgr.Instance.DispatchEvent<string>(new CoreEvent<string>(EventEnum.SetCD, "Don"));

            Transform lvInfoTags = UIMgr.Instance.SceneTagRoot.Find("lvInfotags").transform;
            // When the map is viewed from the top, the tag root is turned 180 degrees and its y
            // scale made negative; otherwise it gets rotation 0 and positive y scale.
            int a = Drag_Zoommap.isTop ? -1 : 1;
            lvInfoTags.transform.localRotation = Quaternion.Euler(lvInfoTags.localEulerAngles.x,Drag_Zoommap.isTop ? -180 : 0,lvInfoTags.localEulerAngles.z);
            lvInfoTags.transform.localScale = new Vector3(lvInfoTags.localScale.x, a * Mathf.Abs(lvInfoTags.localScale.y), lvInfoTags.localScale.z);
            // All labels are hidden so the coroutine can reveal them one at a time.
            for (int i = 0; i < _lvList.Count; i++)
            {
                Transform lv = _lvList[i].transform;
                lv.gameObject.SetActive(false);
            }
            _lvInfo.SetActive(true);
            StopCoroutine(DelayShowLvLable());
            StartCoroutine(DelayShowLvLable());
        }
    }
    private void HideResPicState()
    {
        if (ThumbnailMgr.Instance.ResPic.activeSelf)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("map_5"), false);
            _btnRes.normalSprite = "Btn_ZiYuanDai";
            ThumbnailMgr.Instance.ResPic.SetActive(false);
            _lvInfo.SetActive(false);
        }
    }

    // 延时显示Lv
    System.Collections.IEnumerator DelayShowLvLable()
    {
        while (Drag_Zoommap.isMovingTarget) yield return null;
        if (Drag_Zoommap.isTop)
        {
            // Labels appear every 0.05 s, first to last in top view and last to first otherwise;
            // six labels take about 0.3 s.
            for (int i = 0; i < _lvList.Count; i++)
            {
                yield return new WaitForSeconds(0.05f);
                Transform lv = _lvList[i].transform;
                lv.gameObject.SetActive(true);
            }
        }
        else
        {
            for (int i = _lvList.Count - 1; i >= 0; i--)
            {
                yield return new WaitForSeconds(0.05f);
                Transform lv = _lvList[i].transform;
                lv.gameObject.SetActive(true);
            }
        }
    }

    private void RelvInfo()
    {
        Transform lvInfoTags = UIMgr.Instance.SceneTagRoot.Find("lvInfotags").transform;
        lvInfoTags.gameObject.SetActive(false);
        // Looks up children named "1lv" to "6lv" under both roots and adds a pair only when the
        // label and the scene tag are both found, which keeps the two lists aligned.
        for (int i = 1; i < 7; i++)
        {
            Transform lvTran = _lvInfo.transform.Find(i + "lv");
            Transform tagTran = lvInfoTags.transform.Find(i + "lv");
            UILabel lvLable = lvTran.transform.Find("Lbl").GetComponent<UILabel>();
            if (lvLable == null || tagTran==null) continue;
            lvLable.text = string.Format(I18N.T("world_info_20"), i);
            _lvList.Add(lvTran.transform);
            _tagList.Add(tagTran);
        }
    }
    protected override void LateUpdate()
    {
        base.LateUpdate();

        // Runs every frame, so labels follow their tags while the map pans or zooms.
        for (int i = 0; i < _lvList.Count; i++)
        {
            Transform temView = _lvList[i];
            Vector3 position = WorldToUi(_tagList[i].transform.position);
            temView.transform.position = position;
        }
    }

    public Vector3 WorldToUi(Vector3 point)
    {

        // Projects through the map camera to screen space, then back through the NGUI camera into
        // UI world space; z is zeroed to keep the label on the UI plane.
        Vector3 screenPoint = Drag_Zoommap.Instance.m_camera.WorldToScreenPoint(point);
        Vector3 worldPoint = UICamera.currentCamera.ScreenToWorldPoint(screenPoint);
        worldPoint.z = 0;
        return worldPoint;
    }
    /// <summary>
    /// 世界地图按钮事件回调
    /// </summary>
    private void Goto_World_mail()
    {
        // Switching to the world map also shuts the map camera, hides the thumbnail manager and
        // closes this page.
        WorldSceneMgr.Instance.Enter_WorldMap();

        Drag_Zoommap.Instance.Close_camera();
        ThumbnailMgr.Instance.gameObject.SetActive(false);
        UIMgr.Instance.Close(EUIPage.UI_Thumbnail);
    }
    
    /// <summary>
    /// 显示或隐藏 --玩家列表
    /// </summary>
    private void Set_Member_State()
    {
        if (_isMemActive)
            ThumbnailMgr.Instance.Show_League_Info(false);
        else
            ThumbnailMgr.Instance.Show_League_Info(true);
        _isMemActive = !_isMemActive;
    }

    /// <summary>
    /// 显示或隐藏 --同盟领地列表
    /// </summary>
    private void Set_League_State()
    {
        // The resource overlay is hidden first so it never shows together with the league areas.
        HideResPicState();
        if (_isLeagueActive)
            ThumbnailMgr.Instance.Show_Area_Info(false);
        else
            ThumbnailMgr.Instance.Show_Area_Info(true);

        _isLeagueActive = !_isLeagueActive;
    }
    private void HideLeagueState()
    {
        // Only acts when league areas are shown, and resets the flag so the next league click
        // shows them again.
        if (_isLeagueActive)
        {
            ThumbnailMgr.Instance.Show_Area_Info(false);
            _isLeagueActive = false;
        }
    }
    private void OnReturn()
    {
        // Closing is delegated to ThumbnailMgr rather than calling Close on this page.
        ThumbnailMgr.Instance.Close_ThumbUI();
    }

  
}
