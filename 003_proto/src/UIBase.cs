/*
 * Base behaviour for a UI page. Open stores the page's UIData and argument and hooks the escape
 * key. A subclass then loads assets and passes them to onLoadRes. onLoadRes runs Init, which
 * attaches the first loaded object and calls the subclass hooks in a fixed order, then collects
 * the page's UIPanels, registers their depths with UIMgr, sorts them and schedules AfterFill. Each
 * LateUpdate reapplies panel sorting orders and shows or hides the FxPaths objects depending on
 * which page is front-most. Dispose and OnDestroy remove the listeners; the hasDispose flag stops
 * OnDestroy repeating that removal after Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class UIBase : MonoBehaviour
{
    /// <summary>
    /// Created in Init from m_PageUI; until then getChild and getElement log an error and return
    /// null.
    /// </summary>
    private GameObjectFinder _finder;
    /// <summary>
    /// Every SetButtonClickEvent, SetButtonPressEvent and SetToggleValueChangeEvent overload
    /// forwards to this helper.
    /// </summary>
    private readonly GameObjectEvent _event = new GameObjectEvent();
    /// <summary>
    /// Root object of the loaded page: null before Init and after Dispose, and most helpers below
    /// check it first.
    /// </summary>
    protected GameObject m_PageUI = null;
    private UIData _uiData;
    /// <summary>
    /// Argument given to Open; Show replaces it only when passed a non-null value.
    /// </summary>
    private object _argData;
    /// <summary>
    /// All UIPanels under the page, inactive ones included, sorted by ascending depth in onLoadRes;
    /// a panel's index here decides its sortingOrder in Sort.
    /// </summary>
    private List<UIPanel> _panels;

    /// <summary>
    /// Default for Pages: when the front-most page is one of these, CanShowPs returns true and
    /// MaxIsFull returns false.
    /// </summary>
    private EUIPage[] _pages = new[]
    {
        EUIPage.UI_Notify,
        EUIPage.UI_NotifyEx,
        EUIPage.UI_System_Margin,
        EUIPage.UI_Explain_Tips,
    };

    /// <summary>
    /// Returns null, after logging, while UIData or its UIGo is unset, which is the case until Init
    /// assigns UIGo.
    /// </summary>
    protected UnityEngine.Transform SelfTrans
    {
        get
        {
            Transform ans = null;
            if (_uiData == null)
            {
                Log.ETag("ui", "m_uiData is null");
            }
            else if (_uiData.UIGo == null)
            {
                Log.ETag("ui", "m_uiData.UIGo is null");
            }
            else
            {
                ans = _uiData.UIGo.transform;
            }

            return ans;
        }
    }


    /// <summary>
    /// Compares exact runtime types, so an argument whose type derives from the given type gives
    /// false; no argument also gives false.
    /// </summary>
    protected bool IsArgType(Type type)
    {
        bool ret = false;
        if (_argData == null)
        {
            return ret;
        }

        ret = _argData.GetType() == type;

        return ret;
    }

    protected bool HasArg()
    {
        return _argData != null;
    }

    protected object GetArgData()
    {
        return _argData;
    }

    /// <summary>
    /// Converts through Convert.ChangeType. On failure the exception is logged and default(T) is
    /// returned, which is also the result when there is no argument, so the return value alone
    /// cannot tell these cases apart.
    /// </summary>
    protected T GetArgData<T>()
    {
        var t = default(T);
        if (_argData == null)
        {
            Log.ETag("ui", "GetArgData _argData is null");
        }
        else
        {
            try
            {
                t = (T) Convert.ChangeType(_argData, typeof (T));
            }
            catch (Exception e)
            {
                Log.ETag("ui", "GetArgData exception {0}", e.Message + " " + e.StackTrace);
            }
        }

        return t;
    }

    /// <summary>
    /// When false, SortOrder returns at once and panel sortingOrder values are left as they are.
    /// </summary>
    protected virtual bool UseSortOrder { get; set; }

    /// <summary>
    /// Child paths that ShowPs toggles every LateUpdate; null or empty turns that off.
    /// </summary>
    protected virtual string[] FxPaths { get; set; }

    protected virtual EUIPage[] Pages
    {
        get { return _pages; }
        set { _pages = value; }
    }

    /// <summary>
    /// Per-entry filter for ShowPs: it receives the FxPaths index, and false hides that entry even
    /// when the page may show effects; null lets every entry through.
    /// </summary>
    protected virtual Func<int, bool> Func { get; set; }

    /// <summary>
    /// Offset added to each panel's index in Sort, so with the default of 1 and three panels the
    /// orders become 1, 2 and 3.
    /// </summary>
    protected virtual int Step
    {
        get { return 1; }
    }

    private UIButton Btn_Charge;
    protected UILabel BtnChargeLabel;

    /// <summary>
    /// Assigning a button activates it and shows the gold amount on its child label. Under
    /// VersionMgr.IsVerifyVersion its BoxCollider is removed so it takes no clicks; otherwise a
    /// click goes to BtnGold_View. Assigning null only stores null.
    /// </summary>
    protected UIButton BtnCharge
    {
        get { return Btn_Charge; }
        set
        {
            Btn_Charge = value;
            if (Btn_Charge != null)
            {
                if (VersionMgr.IsVerifyVersion)
                {
                    Btn_Charge.gameObject.SetActive(true);
                    BtnChargeLabel = Btn_Charge.GetComponentInChildren<UILabel>();
                    UpdateChargeLabel();
                    var collider = Btn_Charge.GetComponent<BoxCollider>();
                    if (collider)
                    {
                        collider.DestroyComponent();
                    }
                }
                else
                {
                    Btn_Charge.gameObject.SetActive(true);
                    BtnChargeLabel = Btn_Charge.GetComponentInChildren<UILabel>();
                    UpdateChargeLabel();
                    SetButtonClickEvent(Btn_Charge, BtnGold_View);
                }
            }
        }
    }

    private void UpdateChargeLabel()
    {
        if (BtnChargeLabel)
        {
            // "N0" adds group separators and drops decimals under the current culture, e.g.
            // 1234567 shows as 1,234,567 under en-US.
            BtnChargeLabel.text = DataMgr.Instance.UserData.Gold.ToString("N0");
        }
    }

    void BtnGold_View()
    {
        // Clicks are ignored while a guide is running whose current ID is listed in
        // GuideConstants.Skips.
        if (GuideMgr.Instance.IsGuideing && GuideConstants.Skips.Contains(GuideMgr.Instance.CurrentGuideID))
        {
            return;
        }

        UIMgr.Instance.Open_UI_Charge_Gift_List();
    }

    /// <summary>
    /// Only gos[0] is used. A null list, an empty list or a null first entry is logged and nothing
    /// runs. The object is attached only while m_PageUI is null, so a later call just reruns the
    /// hooks. An exception from any hook is logged and the hooks after it are skipped, but it is
    /// not rethrown, so onLoadRes carries on.
    /// </summary>
    private void Init(List<GameObject> gos)
    {
        if (gos == null)
        {
            Log.ETag("ui", "UIBase Init gos is null page {0}", _uiData.PageID);
        }
        else if (gos.Count == 0)
        {
            Log.ETag("ui", "UIBase Init gos.Count is zero page {0}", _uiData.PageID);
        }
        else if (gos[0] == null)
        {
            Log.ETag("ui", "UIBase Init gos[0] is null page {0}", _uiData.PageID);
        }
        else
        {
            if (m_PageUI == null)
            {
                m_PageUI = gos[0];
                if (!m_PageUI.activeSelf)
                    m_PageUI.SetActive(true);
                // Setting parent keeps the world position, so scale and local position are reset
                // afterwards to sit exactly at the container root.
                m_PageUI.transform.parent = GameMgr.Instance.GetRoot(_uiData.Container);
                m_PageUI.transform.localScale = Vector3.one;
                m_PageUI.transform.localPosition = Vector3.zero;
                m_PageUI.name = _uiData.UIName;
                // SelfTrans and the panel collection in onLoadRes read UIGo, so it must be set
                // here.
                _uiData.UIGo = m_PageUI;
                _uiData.IsInit = true;
            }

            try
            {
                Log.V("ui", "begin RegisterNetEventListener page {0}", _uiData.PageID);
                RegisterNetEventListener();
                Log.V("ui", "end RegisterNetEventListener page {0}", _uiData.PageID);

                Log.V("ui", "begin fillContent page {0}", _uiData.PageID);
                // The finder has to exist before fillContent, because getChild and getElement go
                // through it.
                _finder = new GameObjectFinder(m_PageUI);
                fillContent();
                Log.V("ui", "end fillContent page {0}", _uiData.PageID);

                Log.V("ui", "begin RegisterUiEventListener page {0}", _uiData.PageID);
                RegisterUiEventListener();
                Log.V("ui", "end RegisterUiEventListener page {0}", _uiData.PageID);

                Log.V("ui", "begin addEventListener page {0}", _uiData.PageID);
                // Subscribes the four core events just before the subclass's own listeners;
                // BeforeRemoveEventListener removes the same delegates.
                BeforeAddEventListener();
                addEventListener();
                Log.V("ui", "end addEventListener page {0}", _uiData.PageID);

                Log.V("ui", "begin handleLanguage page {0}", _uiData.PageID);
                handleLanguage();
                Log.V("ui", "end handleLanguage page {0}", _uiData.PageID);
            }
            catch (Exception e)
            {
                Log.ETag("ui", "UIBase Init has exception msg {0} stacktrace {1}", e.Message, e.StackTrace);
            }
        }
    }

    protected virtual void OnNoLeagueNtf()
    {
    }

    protected virtual void UserLeagueDataChanged(UserLeagueContext context)
    {
    }

    protected virtual void UserGameDataChanged(UserGameContext context)
    {
    }

    protected virtual void ServerRespNtf(ProtoBuf.IExtensible arg)
    {
    }

    protected virtual void DataChanged(DataPropertyType arg)
    {
    }

    private void BeforeAddEventListener()
    {
        EventMgr.Instance.AddEventListener<UserLeagueContext>(ECoreEventType.EID_UserLeagueDataChanged,
            OnUserLeagueDataChanged);
        EventMgr.Instance.AddEventListener<UserGameContext>(ECoreEventType.EID_UserGameDataChanged,
            OnUserGameDataChanged);
        EventMgr.Instance.AddEventListener<DataPropertyType>(ECoreEventType.EID_DataChanged,
            OnDataChanged);
        EventMgr.Instance.AddEventListener<ProtoBuf.IExtensible>(ECoreEventType.EID_ServerRespNtf,
            OnServerRespNtf);
    }

    private void BeforeRemoveEventListener()
    {
        EventMgr.Instance.RemoveEventListener<UserLeagueContext>(ECoreEventType.EID_UserLeagueDataChanged,
            OnUserLeagueDataChanged);
        EventMgr.Instance.RemoveEventListener<UserGameContext>(ECoreEventType.EID_UserGameDataChanged,
            OnUserGameDataChanged);
        EventMgr.Instance.RemoveEventListener<DataPropertyType>(ECoreEventType.EID_DataChanged,
            OnDataChanged);
        EventMgr.Instance.RemoveEventListener<ProtoBuf.IExtensible>(ECoreEventType.EID_ServerRespNtf,
            OnServerRespNtf);
    }

    private void OnServerRespNtf(CoreEvent<ProtoBuf.IExtensible> arg)
    {
        ServerRespNtf(arg.Data);
    }

    private void OnDataChanged(CoreEvent<DataPropertyType> arg)
    {
        DataChanged(arg.Data);
    }

    /// <summary>
    /// Events that fail CheckSelf are dropped. For the Gold attribute, the charge label is
    /// refreshed before the subclass hook runs.
    /// </summary>
    private void OnUserGameDataChanged(CoreEvent<UserGameContext> arg)
    {
        if (arg.Data.CheckSelf())
        {
            switch (arg.Data.Att)
            {
                case UserGameDataAtt.Gold:
                    UpdateChargeLabel();
                    break;
            }
            UserGameDataChanged(arg.Data);
        }
    }

    private void OnUserLeagueDataChanged(CoreEvent<UserLeagueContext> arg)
    {
        // While the user's LeagueId is 0, OnNoLeagueNtf runs instead of the data hook, whatever
        // the event's data.
        if (DataMgr.Instance.UserData.LeagueId == 0)
        {
            OnNoLeagueNtf();
        }
        else if (arg.Data.IsSelf())
        {
            UserLeagueDataChanged(arg.Data);
        }
    }

    /// <summary>
    /// Pages with the listed names get no block. For others, a copy of ScreenBlock's first child is
    /// given widget depth -1, so it draws behind the page's widgets, and Unity's built-in UI layer
    /// 5, then attached under the page object.
    /// </summary>
    private void AddBlock(GameObject uiObj)
    {
        if (uiObj.name == "SceneTagItem" || uiObj.name == "UIMainMenu" || uiObj.name == "UIKingdom"
            || uiObj.name == "UITouchPanel" || uiObj.name == "UIRaceSelect" || uiObj.name == "UIPopUp"
            || uiObj.name == "UICardsUpGrade" || uiObj.name == "UIMagicCards" || uiObj.name == "UIThumbnail"
            || uiObj.name == "UIMoreMenu" || uiObj.name == "UITaskEnter" || uiObj.name == "UINotify"
            || uiObj.name == "UIEmpty")
        {
            return;
        }

        if (UIMgr.Instance.ScreenBlock != null)
        {
            Transform trans = UnityEngineExtends.InstantiateObj(UIMgr.Instance.ScreenBlock.transform.GetChild(0));
            trans.GetComponent<UIWidget>().depth = -1;
            trans.gameObject.layer = 5;
            UIUsefulTool.SetGridChild(trans, uiObj.transform, true);
        }
    }

    /// <summary>
    /// Only stores the data and hooks escape; loading is left to the override, which must call this
    /// first because RegisterClickEscape reads _uiData.
    /// </summary>
    public virtual void Open(UIData uidata, object data = null)
    {
        _uiData = uidata;
        _argData = data;
        RegisterClickEscape(true);
    }

    /// <summary>
    /// A null or empty list only logs a load failure. Otherwise the order is Init, panel
    /// collection, depth renumbering in OnLoadSuccess, a sort by the new depths, SortOrder, and
    /// finally AfterFill after 0.1 seconds. Exceptions are logged, with the page ID when one is
    /// known.
    /// </summary>
    protected virtual void onLoadRes(List<GameObject> gos)
    {
        if (gos == null || gos.Count == 0)
        {
            OnUILoadFail(_uiData);
        }
        else
        {
            try
            {
                Log.I("ui", "begin init page {0}", _uiData.PageID);
                Init(gos);
                Log.I("ui", "end init page {0}", _uiData.PageID);

                // The true argument includes inactive panels; this relies on Init having set UIGo.
                _panels = new List<UIPanel>(_uiData.UIGo.GetComponentsInChildren<UIPanel>(true));

                Log.I("ui", "begin OnLoadSuccess page {0}", _uiData.PageID);
                OnLoadSuccess(_uiData);

                Log.I("ui", "begin Sort page {0}", _uiData.PageID);
                // Sorting comes after OnLoadSuccess because that call changes the panel depths.
                _panels.Sort((panel1, panel2) => panel1.depth.CompareTo(panel2.depth));

                Log.I("ui", "begin SortOrder page {0}", _uiData.PageID);
                SortOrder();

                Log.I("ui", "begin AfterFill page {0}", _uiData.PageID);
                // Invoke looks the method up by name, so renaming AfterFill would stop it from
                // ever running.
                Invoke("AfterFill", 0.1f);
            }
            catch (Exception e)
            {
                if (_uiData == null)
                {
                    Log.ETag("ui", "page has exception msg {0} stacktrace {1}", e.Message, e.StackTrace);
                }
                else
                {
                    Log.ETag("ui", "page {0} has exception msg {1} stacktrace {2}", _uiData.PageID, e.Message,
                        e.StackTrace);
                }
            }
        }
    }

    /// <summary>
    /// True only when the front-most page is in Pages; a null or empty Pages gives false.
    /// </summary>
    protected virtual bool CanShowPs()
    {
        if (Pages == null || Pages.Length == 0)
        {
            return false;
        }

        var mostFrontPage = UIMgr.Instance.GetFrontEuiPage();
        return Pages.Contains(mostFrontPage);
    }

    /// <summary>
    /// Runs each frame once the page is loaded, so sorting and effect visibility follow pages
    /// opened or closed above this one.
    /// </summary>
    protected virtual void LateUpdate()
    {
        if (m_PageUI == null)
        {
            return;
        }

        SortOrder();
        ShowPs();
    }

    /// <summary>
    /// If this page is front-most, every entry that Func allows is shown; otherwise CanShowPs
    /// decides for all entries. For example, with the default Pages and UI_Notify in front, a lower
    /// page keeps its effects, while any page not in Pages at the front hides them. Shown entries
    /// get their particle order set every frame.
    /// </summary>
    private void ShowPs()
    {
        if (FxPaths != null && FxPaths.Length > 0)
        {
            if (!UIMgr.Instance)
            {
                return;
            }

            var mostFrontPage = UIMgr.Instance.GetFrontEuiPage();
            var isSelf = _uiData.PageID == mostFrontPage;
            var canShowPs = CanShowPs();
            // Same as isSelf || canShowPs.
            var allCanShow = isSelf ? true : canShowPs;
            for (int i = 0, len = FxPaths.Length; i < len; i++)
            {
                var child = getChild(FxPaths[i]);
                if (allCanShow && (Func == null || Func(i)))
                {
                    if (child && !child.gameObject.activeSelf)
                    {
                        Log.DTag("ps", "ShowPs true fx {0} page {1} MostFrontPage {2} canShowPs {3}", FxPaths[i],
                            _uiData.PageID, mostFrontPage, canShowPs);
                        child.gameObject.SetActive(true);
                    }

                    SetParicleSystemSortOrder(child, 99);
                }
                else
                {
                    if (child && child.gameObject.activeSelf)
                    {
                        Log.DTag("ps", "ShowPs false fx {0} page {1} MostFrontPage {2} canShowPs {3}", FxPaths[i],
                            _uiData.PageID, mostFrontPage, canShowPs);
                        child.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The topmost page numbers its panels upward; any other page resets them to 0 so they do not
    /// draw over the page above.
    /// </summary>
    private void SortOrder()
    {
        if (!UseSortOrder)
        {
            return;
        }

        if (IsMax())
        {
            Sort();
        }
        else
        {
            ResetSort();
        }
    }

    private void Sort()
    {
        if (_panels != null)
        {
            for (int i = 0, len = _panels.Count; i < len; i++)
            {
                if (_panels[i].sortingOrder != i + 1)
                    _panels[i].sortingOrder = i + Step;
            }
        }
    }

    /// <summary>
    /// Writes only where the value differs from 0.
    /// </summary>
    private void ResetSort()
    {
        if (_panels != null)
        {
            for (int i = 0, len = _panels.Count; i < len; i++)
            {
                if (_panels[i].sortingOrder != 0)
                    _panels[i].sortingOrder = 0;
            }
        }
    }

    private void OnUILoadFail(UIData e)
    {
        if (e != null) Log.ETag("ui", "OnUILoadFail {0}", e.PageID);
    }

    /// <summary>
    /// Rebases the page's panel depths from UIMgr's current panel depth and records the returned
    /// list under the page ID.
    /// </summary>
    private void OnLoadSuccess(UIData e)
    {
        if (e != null)
        {
            var lst = e.UIGo.ChangeDepthForUiPanel(UIMgr.Instance.CurPanelDepth);
            UIMgr.Instance.AppendDepth(e.PageID, lst);
        }
    }

    /// <summary>
    /// BeReady is set even when afterFillContent throws, because the exception is caught before
    /// that line.
    /// </summary>
    protected void AfterFill()
    {
        try
        {
            afterFillContent();
        }
        catch (Exception e)
        {
            Log.ETag("ui", "has exception in afterFillContent page {0} msg {1}", _uiData.PageID, e.Message);
        }

        _uiData.BeReady = true;
    }

    protected void SetParicleSystemSortOrder(Transform trans, int order)
    {
        // The given order is used when this page is topmost, when the front-most page is in Pages,
        // or when no escape handler is registered; otherwise 0, so effects do not draw over a page
        // above.
        if (IsMax() || !MaxIsFull() || !EventSysteam.HasEscapeEvent)
        {
            trans.SetParicleSystemSortOrder(order);
        }
        else 
        {
            trans.SetParicleSystemSortOrder(0); 
        }
    }


    protected virtual void addEventListener()
    {
    }

    protected virtual void RegisterUiEventListener()
    {
    }

    protected virtual void UnRegisterUiEventListener()
    {
    }

    protected virtual void RegisterNetEventListener()
    {
    }

    protected virtual void UnRegisterNetEventListener()
    {
    }

    /// <summary>
    /// Pages in the listed cases never hook escape; all others add or remove RealClickReturnBack.
    /// Removing a delegate that is not subscribed does nothing, so the repeated removal in Dispose
    /// has no effect.
    /// </summary>
    private void RegisterClickEscape(bool register)
    {
        if (_uiData == null)
            return;

        switch (_uiData.PageID)
        {
            case EUIPage.UI_Login:
            case EUIPage.UI_MainMenu:
            case EUIPage.UI_SceneTag:
            case EUIPage.UI_Notify:
            case EUIPage.UI_AllianceCity:
            case EUIPage.UI_Alert_message:
            case EUIPage.UI_Show_Obtain_Award:
            case EUIPage.UI_Over_View:
                break;
            default:
                if (register)
                    EventSysteam.OnClickEscape += RealClickReturnBack;
                else
                    EventSysteam.OnClickEscape -= RealClickReturnBack;
                break;
        }
    }


    protected virtual void fillContent()
    {
    }

    protected virtual void handleLanguage()
    {
    }

    /// <summary>
    /// The base version unhooks escape, so overrides need to call it to keep that.
    /// </summary>
    protected virtual void removeEventListener()
    {
        RegisterClickEscape(false);
    }

    protected virtual void afterFillContent()
    {
    }

    protected virtual void OnDestroy()
    {
        // Skipped once Dispose has run, since Dispose already removed these listeners.
        if (!hasDispose)
        {
            BeforeRemoveEventListener();
            removeEventListener();
        }
    }

    /// <summary>
    /// Removes every listener group, destroys the page object and this component, then logs using
    /// _uiData, which must be set by then.
    /// </summary>
    public virtual void Dispose()
    {
        BeforeRemoveEventListener();
        removeEventListener();
        UnRegisterUiEventListener();
        UnRegisterNetEventListener();
        RegisterClickEscape(false);

        NGUITools.Destroy(m_PageUI);
        m_PageUI = null;
        NGUITools.Destroy(this);
        hasDispose = true;

        Log.I("ui", "{0} disposed!!!", _uiData.PageID);
    }

    private bool hasDispose;

    public void Close()
    {
        UIMgr.Instance.Close(_uiData.PageID);
    }

    public void OnHelp()
    {
        UIMgr.Instance.Open(EUIPage.UI_Office_Guide_Explain);
    }

    public void Show(object data = null)
    {
        // Non-null data replaces the argument and, if the page is loaded, refills the content.
        if (data != null)
        {
            _argData = data;
            if (m_PageUI != null)
                fillContent();
        }
        if (m_PageUI != null)
            m_PageUI.SetActive(true);

        // Offset() toggles: when offseted is true and the page sits at its shifted position, this
        // call moves it back to zero and clears offseted.
        if (offseted)
            Offset();
    }

    public void Hide()
    {
        if (m_PageUI != null)
            m_PageUI.SetActive(false);
    }

    private bool offseted;

    /// <summary>
    /// Toggles between the origin and a downward shift by the maximum height. For example, with a
    /// height of 1280 a page at (0,0,0) moves to y = -1280 and offseted becomes true; at any other
    /// position it moves back to zero and offseted becomes false.
    /// </summary>
    public void Offset()
    {
        if (m_PageUI == null)
        {
            Log.ETag("guide", "{0} offset fail", GetType().Name);
            return;
        }

        var height = GameMgr.Instance.GetMaximumHeight();
        if (m_PageUI != null)
        {
            var target = Vector3.zero;
            if (m_PageUI.transform.localPosition == Vector3.zero)
            {
                target.y = -height;
                offseted = true;
            }
            else
            {
                offseted = false;
            }

            m_PageUI.transform.localPosition = target;
        }
    }

    /// <summary>
    /// Sets the position explicitly instead of toggling: true shifts the page down by the maximum
    /// height, false returns it to the origin.
    /// </summary>
    public void Offset(bool _out)
    {
        if (m_PageUI == null)
        {
            return;
        }

        if (_out)
        {
            var height = GameMgr.Instance.GetMaximumHeight();

            var target = Vector3.zero;
            target.y = -height;
            m_PageUI.transform.localPosition = target;
            offseted = true;
        }
        else
        {
            m_PageUI.transform.localPosition = Vector3.zero;
            offseted = false;
        }
    }


    public virtual void ClickReturnBack()
    {
    }

    /// <summary>
    /// Escape is ignored during a guide or when this page is not the topmost.
    /// </summary>
    public void RealClickReturnBack()
    {
        if (GuideMgr.Instance.IsGuideing) //新手引导中，屏蔽ESC
        {
            return;
        }
        if (!IsMax()) //非最高层
        {
            return;
        }
        ClickReturnBack();
    }

    /// <summary>
    /// True unless some page in either open queue has a higher ID than this page; UI_Empty pages in
    /// m_queueUIOpened are ignored. For example, with this page's ID 5 and front queue IDs 3 and 7,
    /// the result is false.
    /// </summary>
    public bool IsMax()
    {
        bool Max = true;
        int arrayCount = UIMgr.Instance.m_queueUIFrontOpened.Count;
        for (int i = 0; i < arrayCount; ++i)
        {
            if (UIMgr.Instance.m_queueUIFrontOpened[i].ID > _uiData.ID)
            {
                Max = false;
                break;
            }
        }

        arrayCount = UIMgr.Instance.m_queueUIOpened.Count;
        for (int i = 0; i < arrayCount; ++i)
        {
            if (UIMgr.Instance.m_queueUIOpened[i].ID > _uiData.ID
                && UIMgr.Instance.m_queueUIOpened[i].PageID != EUIPage.UI_Empty)
            {
                Max = false;
                break;
            }
        }

        return Max;
    }

    /// <summary>
    /// True when Pages is null or the front-most page is not in Pages, so an empty array also gives
    /// true, whereas CanShowPs gives false for it.
    /// </summary>
    protected bool MaxIsFull()
    {
        if (Pages == null)
        {
            return true;
        }

        var mosetFrontPage = UIMgr.Instance.GetFrontEuiPage();
        return !Pages.Contains(mosetFrontPage);
    }

    /// <summary>
    /// Looks only for a child named "Label" directly under the button, and changes its text only
    /// when btnText is non-null.
    /// </summary>
    protected void SetButtonDisable(UIButton btn, string btnText = null)
    {
        btn.enabled = false;
        btn.defaultColor = Color.black;
        Transform trans = btn.transform.FindChild("Label");
        if (trans != null && btnText != null)
            trans.GetComponent<UILabel>().text = btnText;
    }

    protected void SetButtonEnable(UIButton btn, string btnText = null)
    {
        if (btn == null)
        {
            Log.ETag("ui", "btn is null SetButtonEnable fail");
            return;
        }
        btn.enabled = true;
        btn.defaultColor = Color.white;
        Transform trans = btn.transform.FindChild("Label");
        if (trans != null && btnText != null)
            trans.GetComponent<UILabel>().text = btnText;
    }

    /// <summary>
    /// Joins the path and label name, e.g. "Top/Btn" and "Label" become "Top/Btn/Label", and sets
    /// the translated key if that label exists.
    /// </summary>
    protected UILabel SetButtonText(string path, string lbl, string key)
    {
        var label = getElement<UILabel>(path + "/" + lbl);
        if (label)
        {
            label.text = I18N.T(key);
        }

        return label;
    }

    protected UILabel SetButtonText(string path, string key)
    {
        return SetButtonText(path, "Label", key);
    }


    protected UILabel SetText(string labelPath, string key, params object[] args)
    {
        var label = getElement<UILabel>(labelPath);
        return SetText(label, key, args);
    }

    protected UILabel SetText(Transform parent, string labelPath, string key = null, params object[] args)
    {
        var label = getElement<UILabel>(parent, labelPath);
        return SetText(label, key, args);
    }

    /// <summary>
    /// A null or empty key clears the text. Otherwise the key is translated and, when args are
    /// given, passed through string.Format. The label is written only when the text actually
    /// changes.
    /// </summary>
    protected UILabel SetText(UILabel label, string key, params object[] args)
    {
        if (label)
        {
            if (!string.IsNullOrEmpty(key))
            {
                key = I18N.T(key);
                if (args.Length > 0)
                {
                    key = string.Format(key, args);
                }
            }
            else
            {
                key = string.Empty;
            }

            if (label.text != key)
            {
                label.text = key;
            }
        }

        return label;
    }

    protected void SetButtonClickEvent(Component tr, UIEventListener.VoidDelegate onClickFunction)
    {
        _event.SetButtonClickEvent(tr, onClickFunction);
    }

    protected void SetButtonClickEvent(GameObject go, UIEventListener.VoidDelegate onClickFunction)
    {
        _event.SetButtonClickEvent(go, onClickFunction);
    }

    protected void SetButtonPressEvent(GameObject go, UIEventListener.BoolDelegate onClickFunction)
    {
        _event.SetButtonPressEvent(go, onClickFunction);
    }

    protected void SetButtonClickEvent(UIButton go, EventDelegate.Callback method)
    {
        _event.SetButtonClickEvent(go, method);
    }
    protected void SetButtonClickEvent<T>(UIButton go, Action<T> callback, T arg)
    {
        _event.SetButtonClickEvent(go, callback, arg);
    }
    protected void SetButtonClickEvent<TU, TV>(UIButton go, Action<TU, TV> callback, TU arg1, TV arg2)
    {
        _event.SetButtonClickEvent(go, callback, arg1, arg2);
    }
    protected void SetButtonClickEvent<TU, TV, TW>(UIButton go, Action<TU, TV, TW> callback, TU arg1, TV arg2, TW arg3)
    {
        _event.SetButtonClickEvent(go, callback, arg1, arg2, arg3);
    }
    protected void SetButtonClickEvent<TU, TV, TW, TX>(UIButton go, Action<TU, TV, TW, TX> callback, TU arg1, TV arg2, TW arg3, TX arg4)
    {
        _event.SetButtonClickEvent(go, callback, arg1, arg2, arg3, arg4);
    }

    protected void SetToggleValueChangeEvent<T>(UIToggle tog, Action<T> callback, T arg)
    {
        _event.SetToggleValueChangeEvent<T>(tog, callback, arg);
    }

    protected void SetToggleValueChangeEvent(UIToggle tog, EventDelegate.Callback method)
    {
        _event.SetToggleValueChangeEvent(tog, method);
    }

    /// <summary>
    /// Returns null, after logging, once the page object is gone or before Init has created the
    /// finder; getElement below uses the same checks.
    /// </summary>
    protected Transform getChild(string childName)
    {
        Transform child = null;
        if (m_PageUI == null)
        {
            Log.ETag("assets", "预制已经被销毁,{0}", childName);
        }
        else if (_finder == null)
        {
            Log.ETag("ui", "finder is null");
        }
        else
        {
            child = _finder.GetChild(childName);
        }

        return child;
    }

    protected Transform getChild(Transform parent, string childName)
    {
        Transform child = null;
        if (m_PageUI == null)
        {
            Log.ETag("assets", "预制已经被销毁,{0}", childName);
        }
        else if (_finder == null)
        {
            Log.ETag("ui", "finder is null");
        }
        else
        {
            child = _finder.GetChild(parent, childName);
        }

        return child;
    }

    protected T getElement<T>(Transform parent, String childName) where T : Component
    {
        T comp = null;
        if (m_PageUI == null)
        {
            Log.WTag("assets", "预制已经被销毁,{0}", childName);
        }
        else if (_finder == null)
        {
            Log.ETag("ui", "finder is null");
        }
        else
        {
            comp = _finder.GetElement<T>(parent, childName);
        }

        return comp;
    }

    protected T getElement<T>(String childName) where T : Component
    {
        T comp = null;
        if (m_PageUI == null)
        {
            Log.ETag("assets", "预制已经被销毁,{0}", childName);
        }
        else if (_finder == null)
        {
            Log.ETag("ui", "finder is null");
        }
        else
        {
            comp = _finder.GetElement<T>(childName);
        }

        return comp;
    }
}
