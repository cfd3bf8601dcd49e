/*
 * Base for every queue progress bar: subclasses answer abstract properties such as BarMode,
 * BarContent, BarTitle, CurSliderValue, StrFirstIconSprite and BeShowEffect, and this class turns
 * those answers into widget state. Init adds the subclass event listeners. Show binds a transform,
 * looks up the child widgets, renders text, slider and background, then sets Inited. ClickBtn
 * dispatches on BarMode either to overridable hooks or to the built-in help and speed-up actions.
 * Dispose removes the listeners and, for a shown bar, its time-queue entry.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public abstract class BaseBar : UiComponent
{
    /// <summary>
    /// Records whether the button is waiting (Busy), so the wait and normal switches only act on a
    /// real change.
    /// </summary>
    private ProgressBarStatus _status = ProgressBarStatus.None;


    public int equip = 0;
    public int CGuID = 0;

    /// <summary>
    /// Time.time at the moment the bar was constructed.
    /// </summary>
    public float CreatTime;
    private int _seconds;
    /// <summary>
    /// Elapsed seconds; together with Seconds it drives the slider, the remaining-time text and
    /// IsFree.
    /// </summary>
    public int PassSeds = 0;
    public bool isHelpApplyed;
    /// <summary>
    /// the progress bar transform
    /// </summary>
    public mProgressBar BarObj;
    public bool BarDone;
    public long BarCount;

    private CityBuildInfo _buildInfo;
    public CityLandInfo LandInfo;
    public Buffinfo BuffInfo;
    public CityTechInfo TechInfo;
    public OperationTaskData DailyTaskInfo;
    public int DraftCount = 0;
    public Res_Type Res_Type = Res_Type.None;

    /// <summary>
    /// the effect of progressbar button
    /// </summary>
    private Transform _effect;

    protected UISprite SprFirstIcon;
    protected UISprite BtnIcon;
    protected UISprite SprBarBg;
    protected UIButton BtnBar;
    private UIWidget WidBarBg;
    public UILabel LblCate;



    private DG.Tweening.Tween BarTween_main = null;

    public abstract int BuyOrUseId { get; }
    public abstract string TipContent { get; }

    protected abstract string BarContent { get; }
    protected abstract string BarTitle { get; }
    protected abstract float CurSliderValue { get; }
    public abstract TimeQueueType Type { get; }
    public abstract BarCategory Category { get; }
    public abstract int Order { get; }
    public abstract TimeBarMode BarMode { get; }
    public abstract List<CityBuildInfo> BuildInfos { get; }
    protected abstract string StrFirstIconSprite { get; }
    protected abstract bool BeShowEffect { get; }
    public abstract string Tips { get; }
    /// <summary>
    /// Passes null to UiComponent; Show supplies the transform later.
    /// </summary>
    protected BaseBar(int cityid)
        : base(null)
    {
        CreatTime = Time.time;
        CGuID = cityid;
    }

    protected abstract void DoCheckBarDone();

    protected abstract void AddEventListener();

    protected abstract void RemoveEventListener();

    /// <summary>
    /// Computed on every read from the city id, queue type and Extend, so two bars of one type in
    /// one city share an id unless Extend differs.
    /// </summary>
    public int BarId
    {
        get { return DataMgr.Instance.CalulateBarId(CGuID, Type, Extend); }
    }

    public bool ShowInUi
    {
        get { return ShowUi; }
    }

    public bool AutoHide
    {
        get { return CanAutoHide; }
    }
    public int Seconds
    {
        get { return _seconds; }
        set { _seconds = value; }
    }
    private bool timedone = false;
    private bool movedone = false;

    /// <summary>
    /// A null value is logged but still stored.
    /// </summary>
    public CityBuildInfo BuildInfo
    {
        get
        {
            return _buildInfo;
        }
        set
        {
            if (value == null)
            {
                Log.ETag("progressbar", "the BuildInfo is null");
            }
            _buildInfo = value;
        }
    }

    /// <summary>
    /// 行军（侦查）进度条信息
    /// </summary>
    public marchinfo MarchBarInfo { get; private set; }

    public Transform TransCopy
    {
        get { return Trans; }
    }

    /// <summary>
    /// 设置行军（侦查）信息。如CityGuid等
    /// </summary>
    /// <param name="march"></param>
    public void SetMarchInfo(marchinfo march)
    {
        MarchBarInfo = march;
    }

    /// <summary>
    /// Serialises the identifying fields as JSON text for log output.
    /// </summary>
    public override string ToString()
    {
        JsonData retStr = new JsonData();
        retStr["BarID"] = BarId;
        retStr["CGuID"] = CGuID;
        retStr["Seconds"] = Seconds;
        retStr["PassSeds"] = PassSeds;
        retStr["Type"] = Type.ToString();
        retStr["Extend"] = Extend;
        retStr["Class"] = GetType().Name;
        retStr["ShowUi"] = ShowUi;
        return retStr.ToJson();
    }

    protected virtual bool CanAutoHide
    {
        get { return true; }
    }

    virtual protected bool ShowUi { get { return true; } }

    virtual public int Extend { get { return 0; } }

    public virtual bool IsBusy
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Called when the slider reaches full; it marks the fill as done.
    /// </summary>
    private void ZeroTimeTodo()
    {
        movedone = true;
        CheckBarDone();
    }

    /// <summary>
    /// BarDone is set and DoCheckBarDone runs only when movedone and timedone are both true.
    /// </summary>
    private void CheckBarDone()
    {
        if (movedone && timedone)
        {
            BarDone = true;
            DoCheckBarDone();
        }
    }


    /// <summary>
    /// Does nothing unless the button is Busy; the null check lets it run before Show has found
    /// BtnBar.
    /// </summary>
    protected void BtnChangeToNormal()
    {
        if (BtnBar == null)
        {
            Log.I("progressbar", "BtnChangeToNormal BtnBar is null");
            return;
        }
        if (_status == ProgressBarStatus.None)
        {
            return;
        }
        _status = ProgressBarStatus.None;

        BtnBar.transform.FindChild("Waiting").gameObject.SetActive(false);
        BtnBar.transform.FindChild("Icon").gameObject.SetActive(true);
        BtnBar.transform.GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// Repeated calls while Busy are ignored. A positive time schedules a return to normal. With 0,
    /// as BtnEventSendLeagueHelp passes, the button stays waiting until BtnChangeToNormal runs, for
    /// example from Show.
    /// </summary>
    protected void BtnChangeToWait(int time)
    {
        if (_status == ProgressBarStatus.Busy)
        {
            return;
        }
        Log.DTag("progressbar", "BtnChangeToWait,time:{0}", time);
        BtnBar.transform.GetComponent<BoxCollider>().enabled = false;
        BtnBar.transform.FindChild("Icon").gameObject.SetActive(false);
        BtnBar.transform.FindChild("Waiting").gameObject.SetActive(true);

        if (time > 0)
        {
            TimerMgr.Instance.AddTimer(() =>
            {
                BtnChangeToNormal();
                return false;
            }, time, 0);
        }
        Log.DTag("progressbar", "BtnChangeToWait AddTimer");
        //to add timer 
        TimerMgr.Instance.AddTimer(() =>
        {
            if (BtnBar != null)
            {
                NetMgr.Instance.UINetCastleMsg.SendTimeOutCheckReq(CGuID, Type, BarId);
            }
            else
            {
                Log.DTag("progressbar", "progress has dispose,barID:{0}", BarId);
            }
            return false;
        }, 1, 0);

        _status = ProgressBarStatus.Busy;
    }

    /// <summary>
    /// Only a bar bound to a transform removes its time-queue entry and dispatches DestroyBar.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
        RemoveEventListener();
        if (Trans)
        {
            DataMgr.Instance.RemoveTimeQueueByGuid(BarId);
            EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(CoreEvent.DestroyBar, this));
        }
    }

    protected bool Inited { get; private set; }
    private UILabel LblTime { get; set; }
    private UILabel LblName { get; set; }
    /// <summary>
    /// Pixel width of a full slider; UpdateSlider sets round(CurSliderValue * MaxLength), so a
    /// value of 0.5 gives 74.
    /// </summary>
    protected virtual int MaxLength { get { return 148; } }

    /// <summary>
    /// Sorts by category first and Order second. A category value c with Order 8 gives c*1000+8,
    /// which keeps categories apart only while Order stays below 1000.
    /// </summary>
    public int Weight
    {
        get { return (int)Category * 1000 + Order; }
    }

    public string TypeIcon
    {
        get { return StrFirstIconSprite; }
    }

    /// <summary>
    /// Speed and Check share Bar_1, Help uses Bar_2, and Free, Finish and Levelup share Bar_3. Any
    /// other mode gives an empty string, and UpdateBg then leaves the current background sprite in
    /// place.
    /// </summary>
    public string BarBg
    {
        get
        {
            switch (BarMode)
            {
                case TimeBarMode.Speed:
                case TimeBarMode.Check:
                    return ConfigMgr.Instance.getValue("Bar_1", "name", "appkeyicon");
                case TimeBarMode.Help:
                    return ConfigMgr.Instance.getValue("Bar_2", "name", "appkeyicon");
                case TimeBarMode.Free:
                case TimeBarMode.Finish:
                case TimeBarMode.Levelup:
                    return ConfigMgr.Instance.getValue("Bar_3", "name", "appkeyicon");
            }
            return string.Empty;
        }
    }
    protected virtual void OnLeagueHelpSuc()
    {

    }

    protected virtual void OnInit()
    {

    }
    /// <summary>
    /// 联盟帮助成功
    /// </summary>
    public void LeagueHelpScuess()
    {
        OnLeagueHelpSuc();
    }

    /// <summary>
    /// The paths are relative to Trans, so this must run after Show assigns it.
    /// </summary>
    private void InitFields()
    {
        LblTime = GetElement<UILabel>("root/Lbl_num");
        LblName = GetElement<UILabel>("root/Lbl_name");
        SprFirstIcon = GetElement<UISprite>("root/Icon");
        SprBarBg = GetElement<UISprite>("root/green");
        BtnBar = GetElement<UIButton>("root/Btn");
        BtnIcon = GetElement<UISprite>("root/Btn/Icon");
        _effect = GetChild("root/Btn/Btn_FX001");
    }

    public void Init()
    {
        AddEventListener();
    }

    /// <summary>
    /// Order matters: Trans must be set before InitFields, and the widgets must exist before the
    /// first render. Inited is set last, so BaseTimeBar.Update starts advancing time only after
    /// rendering and OnInit.
    /// </summary>
    public void Show(Transform progressBar)
    {
        Trans = progressBar;
        InitFields();
        BtnChangeToNormal();
        progressBar.name = Type.ToString();
        UpdateText();
        UpdateSlider();
        UpdateBg();
        OnInit();
        if (!Inited)
        {
        }
        Inited = true;


    }

    protected void UpdateText()
    {
        // Skips bars that are not shown yet; comparing before assigning avoids rewriting unchanged
        // text on every tick.
        if (!LblTime || !LblName)
        {
            return;
        }

        if (LblTime.text != BarContent)
        {
            LblTime.text = BarContent;
        }

        if (LblName.text != BarTitle)
        {
            LblName.text = BarTitle;
        }
    }

    protected void UpdateSlider()
    {
        // Looks up the UIWidget once and caches it for later calls.
        if (WidBarBg == null && SprBarBg)
        {
            WidBarBg = SprBarBg.GetComponent<UIWidget>();
        }
        // A positive value shows the bar, and a value close to 1 counts as a full fill, marking
        // movedone through ZeroTimeTodo. A value of zero or below hides the bar at width 0.
        if (CurSliderValue > 0.0f)
        {
            if (SprBarBg)
            {
                SprBarBg.gameObject.SetActive(true);
            }
            if (WidBarBg != null)
            {
                WidBarBg.width = Mathf.RoundToInt(CurSliderValue * MaxLength);
            }
            if (Mathf.Approximately(CurSliderValue, 1))
            {
                ZeroTimeTodo();
            }
        }
        else
        {
            if (WidBarBg != null)
            {
                WidBarBg.width = 0;
            }
            if (SprBarBg)
            {
                SprBarBg.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns true only when the sprite exists and its name actually changed.
    /// </summary>
    private bool SetSprite(UISprite spr, string name)
    {
        if (spr && spr.spriteName != name)
        {
            spr.spriteName = name;
            return true;
        }

        return false;
    }

    /// <summary>
    /// The config key is Bar_buttun_ followed by the numeric BarMode. A missing entry returns true
    /// and leaves the icon untouched; otherwise true means the icon changed.
    /// </summary>
    virtual protected bool UpdateBtnIcon()
    {
        string name = ConfigMgr.Instance.getValue(string.Format("Bar_buttun_{0}", (int)BarMode), "name", "appkeyicon", false);
        if (string.IsNullOrEmpty(name))
        {
            return true;
        }
        if (BtnIcon && BtnIcon.spriteName != name)
        {
            BtnIcon.spriteName = name;
            return true;
        }
        return false;
    }

    protected void UpdateBg()
    {
        if (UpdateBtnIcon())
        {
        }

        SetSprite(SprFirstIcon, StrFirstIconSprite);

        string strTipBg = string.Empty;

        string strBtBg = string.Empty;

        strTipBg = BarBg;

        // The button colour follows the same grouping as BarBg, with Help on colour 3 and Free,
        // Finish and Levelup on colour 5.
        switch (BarMode)
        {
            case TimeBarMode.Speed:
            case TimeBarMode.Check:
                strBtBg = ConfigMgr.Instance.getValue("Bar_buttun_colour_1", "name", "appkeyicon");
                break;
            case TimeBarMode.Help:
                strBtBg = ConfigMgr.Instance.getValue("Bar_buttun_colour_3", "name", "appkeyicon");
                break;
            case TimeBarMode.Free:
            case TimeBarMode.Finish:
            case TimeBarMode.Levelup:
                strBtBg = ConfigMgr.Instance.getValue("Bar_buttun_colour_5", "name", "appkeyicon");
                break;
        }

        if (!string.IsNullOrEmpty(strTipBg))
        {
            SetSprite(SprBarBg, strTipBg);
        }

        // When there is no colour, as in None mode, the button is hidden entirely.
        if (string.IsNullOrEmpty(strBtBg))
        {
            if (BtnBar.gameObject.activeSelf)
            {
                BtnBar.gameObject.SetActive(false);
            }
        }
        else if (BtnBar)
        {
            if (!BtnBar.gameObject.activeSelf)
            {
                BtnBar.gameObject.SetActive(true);
            }
            if (!string.IsNullOrEmpty(strBtBg) && BtnBar.normalSprite != strBtBg)
            {
                BtnBar.normalSprite = strBtBg;
            }
        }

        // The effect child is toggled only when its active state differs from BeShowEffect.
        if (_effect && _effect.gameObject.activeSelf != BeShowEffect)
        {
            _effect.gameObject.SetActive(BeShowEffect);
        }

        // Runs on every background refresh, which includes every tick.
        RegisterClickBtn();
    }

    virtual protected void RegisterClickBtn()
    {
        if (BtnBar)
        {
            // Removing the handler before adding it keeps exactly one ClickBtn handler, however
            // often UpdateBg runs.
            UIEventListener.Get(BtnBar).onClick -= new UIEventListener.VoidDelegate(ClickBtn);
            UIEventListener.Get(BtnBar).onClick += new UIEventListener.VoidDelegate(ClickBtn);
        }
    }

    #region  点击事件

    protected virtual void DoFree()
    {
    }

    protected virtual void DoCheck()
    {
    }

    protected virtual void DoLevelUp()
    {
    }

    protected virtual void DoFinish()
    {
    }

    /// <summary>
    /// 点击加速的Btn
    /// </summary>
    public void ClickBtn()
    {
        // Before acting, an open thumbnail page is closed; an open world map is closed and
        // UIMgr.Offset is called on the main menu with false.
        if (UIMgr.Instance.GetPage(EUIPage.UI_Thumbnail) != null)
        {
            ThumbnailMgr.Instance.Close_ThumbUI();
        }
        if (WorldSceneMgr.Instance.m_World_Map_State == true)
        {
            WorldSceneMgr.Instance.CloseWorldMap();
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
        }

        // For bars that auto-hide, AutoHideBarList is dispatched with false.
        if (AutoHide)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(CoreEvent.AutoHideBarList, false));
        }

        // Help and Speed are handled inside this class, the other listed modes call virtual hooks,
        // and a mode without a case does nothing.
        switch (BarMode)
        {
            case TimeBarMode.Help:
                BtnEventSendLeagueHelp();
                break;
            case TimeBarMode.Speed:
                BtnEvent_GoToSpeedUp();
                break;
            case TimeBarMode.Free:
                DoFree();
                break;
            case TimeBarMode.Check:
                DoCheck();
                break;
            case TimeBarMode.Levelup:
                DoLevelUp();
                break;
            case TimeBarMode.Finish:
                DoFinish();
                break;
        }
    }


    /// <summary>
    /// 跳转至加速界面
    /// </summary>
    private void BtnEvent_GoToSpeedUp()
    {
        UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataWithBarInfo(this));
    }

    /// <summary>
    /// 进行联盟帮助
    /// </summary>
    private void BtnEventSendLeagueHelp()
    {
        // The request is sent first and then the button locks; a time of 0 means no automatic
        // unlock.
        NetMgr.Instance.UINetAlliaceMsg.Send_LeagueHelp_Request(this);
        BtnChangeToWait(0);
    }

    /// <summary>
    /// A bar with no total is never free. Otherwise it is free once the remaining time is at most
    /// AdvanceFinishTime. Example: Seconds 600, PassSeds 450 and AdvanceFinishTime 300 leave 150
    /// remaining, so the result is true.
    /// </summary>
    public bool IsFree
    {
        get
        {
            if (Seconds == 0)
            {
                return false;
            }
            return Seconds - PassSeds <= DataMgr.Instance.AdvanceFinishTime;
        }
    }



    #endregion
}
