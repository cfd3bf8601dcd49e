/*
 * Drives one progress bar in the UI. A Creat* method or SetMainUI_FollowSystem sets MaxLength and
 * the starting width of the inner widget, then a DOTween tween either grows that width toward
 * MaxLength or, for buffs, drains the block's fillAmount toward zero. For timed bars a
 * once-per-second invoke of TimeFlowAndView rewrites the remaining-time label. When a timed move
 * finishes, or an instant move lands on MaxLength, ZeroTimeTodo dispatches a TimeQueueTick event
 * carrying the bar. The button's sprites and click handler follow the TimeBarMode given to
 * SetBarModeView, and _status gates the wait, speed-up and normal button transitions so that
 * repeated calls return early.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class mProgressBar : UiMono
{
    public UISprite Bar_TypePic;

    public UISprite Bar_Block;

    public UIButton Bar_Btn;

    public Transform _effect;

    public Transform m_BarDrag;

    public UILabel Bar_SubText;

    public UILabel Bar_MainText;

    /// <summary>
    /// Seconds is the total duration and PassSeds the elapsed seconds; most width and label math is
    /// PassSeds / Seconds scaled by MaxLength, so this must be set before the timers and tweens
    /// run.
    /// </summary>
    public BaseBar Bar_Value;

    /// <summary>
    /// Full-bar width in widget units; TimeBarMove clamps every target to it.
    /// </summary>
    public float MaxLength;

    public TimeBarMode barMode;

    public UISpriteAnimation BarEffect;

    public int InfoMaxNum;

    public int InfoCurNum;

    /// <summary>
    /// A buff fillAmount at or below this value switches the bar to its warning look.
    /// </summary>
    private const float WarningScale = 0.2f;

    /// <summary>
    /// Busy is set by BtnChangeToWait, SpeedUp by BtnChangeToSpeedup and None by BtnChangeToNormal;
    /// each of these returns early when the state it would set is already current.
    /// </summary>
    private ProgressBarStatus _status = ProgressBarStatus.None;

    private Transform _mTransform;

    /// <summary>
    /// 现在bar的宽度：内层精灵
    /// </summary>
    public UIWidget ForeWidget;
    
    /// <summary>
    /// An assigned ForeWidget takes priority; otherwise the UIWidget on Bar_Block is looked up once
    /// and cached in barInner.
    /// </summary>
    private UIWidget _barInner
    {
        get
        {
            if (ForeWidget)
            {
                return ForeWidget;
            }

            if (barInner == null)
            {
                barInner = Bar_Block.GetComponent<UIWidget>();
            }
            return barInner;
        }
    }
    private UIWidget barInner;

    /// <summary>
    /// Its id is set to this component, so StopMoveBar and OnDestroy address it, and any other
    /// tween tagged with this bar, by id.
    /// </summary>
    private Tween _barTweenMain;

    /// <summary>
    /// -1 means no timer; DisposeTimer removes only positive ids.
    /// </summary>
    private int _timerId = -1;

    /// <summary>
    /// When true, a finished Buff-mode bar requests fresh buff info from the server.
    /// </summary>
    private bool _isFushBuff = false;

    /// <summary>
    /// 点击进度条上的按钮变为可加速
    /// </summary>
    public void BtnChangeToSpeedup()
    {
        // Returning here keeps repeated clicks from rebuilding the handler and removing the FX
        // again.
        if (_status == ProgressBarStatus.SpeedUp) return;
        this._status = ProgressBarStatus.SpeedUp;
        // _status was just set to SpeedUp, so this call does not return early: it hides Waiting,
        // shows spr_type, re-enables the collider and sets _status to None.
        BtnChangeToNormal();
        SetBarModeSpeed();
        // The FXFreeAlliance effect is removed from whichever buildings the queue belongs to: the
        // bar's own building, every hospital in the current castle, or the highest-level
        // institute.
        if (this.Bar_Value.Type == TimeQueueType.Building)
        {
            UIMgr.Instance.Remove_Build_FX(this.Bar_Value.BuildInfo.LandID, "FXFreeAlliance");
        }
        else if (this.Bar_Value.Type == TimeQueueType.Recover_Troop)
        {
            List<CityBuildInfo> list = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid,
                BuildingType.btype_hospital);
            for (int i = 0; i < list.Count; i++)
            {
                UIMgr.Instance.Remove_Build_FX(list[i].LandID, "FXFreeAlliance");
            }
        }
        else if (this.Bar_Value.Type == TimeQueueType.Develop)
        {
            UIMgr.Instance.Remove_Build_FX(DataMgr.CurCastleInfo.BuildData.GetHighestLvBuild(BuildingType.btype_institute).LandID, "FXFreeAlliance");
        }
        
    }

    /// <summary>
    /// length is in widget units. A positive length shows the block and either tweens linearly from
    /// the current width over time seconds or sets the width at once. Any timed move, even a short
    /// catch-up, dispatches TimeQueueTick when it ends, while an instant move does so only when it
    /// lands on MaxLength. Zero or a negative length hides the block.
    /// </summary>
    public void TimeBarMove(float length, float time = 0f)
    {
        if (length > 0)
        {
            this.Bar_Block.gameObject.SetActive(true);
            // Truncate, then clamp to between 1 and MaxLength: 0.4 becomes 1, and 250.7 with
            // MaxLength 200 becomes 200.
            int endValue = length > 1 ? (int)length : 1;
            endValue = endValue <= (int)this.MaxLength ? endValue : (int)this.MaxLength;

            if (time > 0)
            {
                // The getter reads the current width, so the tween continues from wherever the bar
                // already is.
                _barTweenMain = DOTween.To(() => _barInner.width, (x) => { _barInner.width = x; }, endValue, time)
                .SetEase(Ease.Linear).OnComplete(ZeroTimeTodo);
                _barTweenMain.id = this;
                
            }
            else
            {
                this._barInner.width = endValue;
                if (Mathf.Approximately((float) (this._barInner.width), this.MaxLength))
                {
                    ZeroTimeTodo();
                }
                else
                {
                    Log.DTag("progressbar", "Bar_Inner.width:{0},MaxLength:{1}", this._barInner.width, this.MaxLength);
                }
            }
            
        }
        else
        {
            this._barInner.width = 0;
            this.Bar_Block.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Killing by id removes every tween tagged with this component, including the buff fill tween.
    /// </summary>
    public void StopMoveBar()
    {
        if (this._barTweenMain != null)
        {
            DOTween.Kill(this._barTweenMain.id);
        }
    }

    public void StopCalculateTime()
    {
        // _mTransform is assigned in Awake, so nothing is cancelled before Awake has run.
        if (this._mTransform != null)
        {
            this.CancelInvoke("TimeFlowAndView");
        }
    }

    /// <summary>
    /// Returns true without moving when elapsed time has reached the total. Otherwise it moves to
    /// the elapsed share, over 0.5 s or instantly, and then ContinueMove starts the long tween
    /// toward full width.
    /// </summary>
    public bool RefreshMove(bool isMove)
    {
        StopMoveBar();
        if (this.Bar_Value.PassSeds >= this.Bar_Value.Seconds)
        {
            return true;
        }
        else
        {
            
            Log.DTag("progressbar", "PassSeds {0} seconds {1} maxValue:{2}", Bar_Value.PassSeds, Bar_Value.Seconds, MaxLength);
            if (isMove)
            {
                // For example, PassSeds 30, Seconds 120 and MaxLength 200 give 30 / 120 * 200 =
                // 50.
                float barLength = ((float)Bar_Value.PassSeds) / Bar_Value.Seconds * MaxLength;
                TimeBarMove(barLength, 0.5f);
            }
            else
            {
                Log.I("progressbar","totalTime {0} lefttime {1}",Bar_Value.Seconds,Bar_Value.PassSeds);
                float barLength = ((float)Bar_Value.PassSeds) / Bar_Value.Seconds * MaxLength;
                TimeBarMove(barLength, 0);
            }
            // The 0.6 s wait in ContinueMove outlasts the 0.5 s catch-up tween before the
            // full-length tween replaces it.
            StartCoroutine(ContinueMove());
            return false;
        }
    }

    public void Dispose()
    {
        // A missing Bar_Value logs 0 as the bar id.
        Log.DTag("progressbar","销毁进度条,BarID:{0}",this.Bar_Value != null ? this.Bar_Value.BarId : 0);
        StopMoveBar();
        StopCalculateTime();
        UnityEngineExtends.DestroyImmediateObj(transform);
    }
    
    /// <summary>
    /// The limit is ProtectNum plus the policy's culturepoint config value. Below the limit the bar
    /// is drawn proportionally in Check mode; at or above it the bar is full in Finish mode. Types
    /// 4 and 5 route the button to the country screens, and other types route it to system info.
    /// </summary>
    public void SetMainUI_FollowSystem()
    {
        UserCastleInfo item = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid);
        // int.Parse throws if the config value is not an integer.
        int limitTime = item.Res_culture.ProtectNum + int.Parse(ConfigMgr.Instance.getValue(Bar_Value.BarId, "culturepoint", "policies"));
        SetBarMainText(string.Format("{0:N0}/{1:N0}", item.Res_culture.CurrentNum, limitTime));
        float barLength = 0;
        this.Bar_SubText.text = string.Format(I18N.T("policies_tips_7"),I18N.T(ConfigMgr.Instance.getValue(Bar_Value.BarId, "key_1", "policies")));
        EventDelegate btnEvent = null;
        int type = int.Parse(ConfigMgr.Instance.getValue(Bar_Value.BarId, "type", "policies"));
        if (item.Res_culture.CurrentNum < limitTime)
        {
            // For example, CurrentNum 300, limit 600 and MaxLength 200 give 100.
            barLength = ((float)item.Res_culture.CurrentNum) / limitTime * MaxLength;
            if (type ==4 || type ==5)
            {
                btnEvent = new EventDelegate(SystemDataMgr.Instance.OpenSystemCountry);
            }else
            {
                btnEvent = new EventDelegate(()=>SystemDataMgr.Instance.System_Info_Request(OpenSystemType.Research));
            }
            SetBarModeView(TimeBarMode.Check, btnEvent);
        }
        else
        {
            barLength = MaxLength;
            if (type ==4 || type ==5)
            {
                btnEvent = new EventDelegate(SystemDataMgr.Instance.OpenSystemCountryAndStudy);
            }else
            {
                btnEvent = new EventDelegate(SystemDataMgr.Instance.System_Info_Request);
            }
            SetBarModeView(TimeBarMode.Finish, btnEvent);
        }

        TimeBarMove(barLength, 0);
    }
    #region 队列建造进度条
    /// <summary>
    /// A null bInfo logs an error and leaves the bar untouched. Otherwise the width starts at the
    /// elapsed share, the label refresh is restarted, and the width tweens to MaxLength over the
    /// remaining seconds.
    /// </summary>
    public void CreatTimeBar(float maxLength, BaseBar bInfo)
    {
        if (bInfo == null)
        {
            Log.ETag("bar","binfo is null");
            return;
        }

        Bar_Value = bInfo;
        
        InitBarInfo(maxLength);
        
        InitBarWidth();
        
        // Cancelling first keeps a second call from stacking two repeating invokes.
        CancelInvoke("TimeFlowAndView");  
        InvokeRepeating("TimeFlowAndView", 0, 1);
        
        // If no time remains, time is zero or negative and TimeBarMove takes the instant path.
        TimeBarMove(MaxLength, Bar_Value.Seconds - Bar_Value.PassSeds);
    }

    #endregion

    #region 非建造UI类的进度条

    /// <summary>
    /// The label counts up from speed * PassSeds through ValueFlowAndView, whose body runs
    /// immediately because it only yields at its end. The target width is Seconds * speed / Weight
    /// * MaxLength: for example, 100 * 2 / 400 * 200 = 100.
    /// </summary>
    public void CreatFlowNumBar(int maxLength, BaseBar bInfo, int maxValue, float speed)
    {
        Bar_Value = bInfo;
       
        InitBarInfo(maxLength);
      
        InitBarWidth();
        
        StartCoroutine(ValueFlowAndView(maxValue, speed));
        TimeBarMove((Bar_Value.Seconds * speed) / Bar_Value.MarchBarInfo.Weight * MaxLength, Bar_Value.Seconds - Bar_Value.PassSeds);
    }

    /// <summary>
    /// Static count bar that leaves Bar_Value unchanged: 3 of 12 with MaxLength 200 gives width 50
    /// and the label "3/12".
    /// </summary>
    public void CreatNumBar(float maxLength, int totalNum, int passNum)
    {
        InitBarInfo(maxLength);
        InfoMaxNum = totalNum;
        InfoCurNum = passNum;
        TimeBarMove((float)passNum / totalNum * MaxLength, 0);
        SetBarMainText(string.Format("{0}/{1}", InfoCurNum, InfoMaxNum));
    }

    #endregion

    #region buff
    /// <summary>
    /// Replaces any running tween and label refresh. It builds a CommonBar whose PassSeds includes
    /// the real time elapsed since the buff snapshot, then starts a fill tween that drains to
    /// empty.
    /// </summary>
    public void CreatEffectBar(TimeBarMode mode, int maxLength, Buffinfo buff,bool isFush = false)
    {
        StopMoveBar();
        StopCalculateTime();

        barMode = mode;
        _isFushBuff = isFush;
        MaxLength = maxLength;

        CommonBar commonBar = new CommonBar(TimeQueueType.None, DataMgr.CCastleGuid);
        commonBar.BuffInfo = buff;
        commonBar.Seconds = buff.total_time;
        // For example, total 100, left 40 and 10 s since gameRunTime give PassSeds 100 - 40 + 10 =
        // 70.
        commonBar.PassSeds = buff.total_time - buff.left_time + (int)(Time.time - buff.gameRunTime);
        commonBar.Tick();

        Bar_Value = commonBar;

        float barLength = 0f;
        // This is the remaining fraction from 0 to 1, not a width; (40 - 10) / 100 = 0.3. A total
        // of zero leaves it at 0.
        if(buff.total_time > 0)
            barLength = (buff.left_time - (Time.time - buff.gameRunTime)) / buff.total_time;
        SetBuffBarWidth(barLength);
        BuffBarMove();
    }

    #endregion

    protected void Awake()
    {
        // StopCalculateTime checks this cached transform before cancelling.
        _mTransform = transform;
        Bar_TypePic = this.GetElement<UISprite>(_mTransform,"spr_Type");
    }

    protected void Start()
    {
        // Both listeners are removed in OnDestroy.
        EventMgr.Instance.AddEventListener<int>(EventId.RecoverNetLogic, ConnectLogic);
        EventMgr.Instance.AddEventListener<int>(EventId.UpDateSystemBar, UpDateSystemBar);
    }

    protected void OnDestroy()
    {
        Log.I("progressbar", "progressbar destroy");
        DisposeTimer();
        EventMgr.Instance.RemoveEventListener<int>(EventId.RecoverNetLogic, ConnectLogic);
        EventMgr.Instance.RemoveEventListener<int>(EventId.UpDateSystemBar, UpDateSystemBar);
        if (this._barTweenMain != null)
        {
            // The tween is paused by id, not killed.
            DOTween.Pause(this._barTweenMain.id);
        }
    }

    private void ConnectLogic(CoreEvent<int> e)
    {
        // Only a bar waiting on the server after completion re-requests its queue state. The timer
        // callback returns false, the value that ends a timer in ValueFlowAndView, so the request
        // is sent once.
        if (_status == ProgressBarStatus.Busy)
        {
            Log.I("progressbar","断线重连，重新获取状态为:{0},BarID:{1},BarType:{2}进度条的信息",_status, Bar_Value.BarId,Bar_Value.Type);

            //间隔时间调用请求方法，调用成功，返回正常
            TimerMgr.Instance.AddTimer(() =>
            {
                if (Bar_Btn != null)
                {
                    NetMgr.Instance.UINetCastleMsg.Single_Time_Queue_Request(Bar_Value.CGuID, Bar_Value.Type, Bar_Value.BarId);
                }
                else
                {
                    Log.ETag("progressbar", "Bar_Btn已经销毁");
                }
                return false;
            }, 1, 0, 0);
        }
        else
        {
            // The cast to object lets a missing bar log null for its type.
            Log.I("progressbar","断线重连，BarID:{0},BarType:{1}",Bar_Value != null ? Bar_Value.BarId : 0,Bar_Value != null ? (object)Bar_Value.Type : null);
        }
    }

    private void InitBarInfo(float maxlength)
    {
        MaxLength = maxlength;
    }

    /// <summary>
    /// 根据时间计算设置进度宽度
    /// </summary>
    private void InitBarWidth()
    { 
        int totalTime = Bar_Value.Seconds;
        int leftTime = Bar_Value.PassSeds;
        // A zero total gives width 0, which hides the block.
        float barLength = totalTime == 0 ? 0 : (float)leftTime / totalTime * MaxLength;
        TimeBarMove(barLength, 0);
    }

    /// <summary>
    /// 设置进度条后的可变成阻block的文字
    /// </summary>
    private void SetBtnText(TimeBarMode mode)
    {
        // The icon is looked up by the mode's integer value, and MakePixelPerfect resizes the
        // sprite to its native size.
        UISprite bar_Text_Btn = this.Bar_Btn.transform.Find("spr_type").GetComponent<UISprite>();
        bar_Text_Btn.spriteName = ConfigMgr.Instance.getValue(string.Format("Bar_buttun_{0}",(int)mode),"name","appkeyicon", true);
        bar_Text_Btn.MakePixelPerfect();
    }

    private void SetBarModeSpeed()
    {
        SetBarModeView(TimeBarMode.Speed, new EventDelegate(BtnEvent_GoToSpeedUp));
    }

    /// <summary>
    /// Speed and Check share one sprite set, Help uses a second, and Free, Finish and Levelup use a
    /// third and also show _effect. Other modes keep the current sprites and hide _effect.
    /// </summary>
    private void SetBarModeView(TimeBarMode mode, EventDelegate btnEvent)
    {
        this.barMode = mode;
        SetBtnText(mode);
        var isEffect = false;
        switch (mode)
        {
            case TimeBarMode.Speed:
            case TimeBarMode.Check:
                Bar_Block.spriteName = ConfigMgr.Instance.getValue("Bar_1","name","appkeyicon", true);
                Bar_Btn.normalSprite = ConfigMgr.Instance.getValue("Bar_buttun_colour_1","name","appkeyicon", true);
                Bar_Btn.pressedSprite = ConfigMgr.Instance.getValue("Bar_buttun_colour_2","name","appkeyicon", true);
                break;
            case TimeBarMode.Help:
                Bar_Block.spriteName = ConfigMgr.Instance.getValue("Bar_2","name","appkeyicon", true);
                Bar_Btn.normalSprite = ConfigMgr.Instance.getValue("Bar_buttun_colour_3","name","appkeyicon", true);
                Bar_Btn.pressedSprite = ConfigMgr.Instance.getValue("Bar_buttun_colour_4","name","appkeyicon", true);
                break;
            case TimeBarMode.Free:
            case TimeBarMode.Finish:
            case TimeBarMode.Levelup:
                Bar_Block.spriteName = ConfigMgr.Instance.getValue("Bar_3","name","appkeyicon", true);
                Bar_Btn.normalSprite = ConfigMgr.Instance.getValue("Bar_buttun_colour_5","name","appkeyicon", true);
                Bar_Btn.pressedSprite = ConfigMgr.Instance.getValue("Bar_buttun_colour_6","name","appkeyicon", true);
                isEffect = true;
                break;
        }

        if (_effect)
        {
            _effect.gameObject.SetActive(isEffect);
        }
        // Clearing first leaves exactly one click handler, the one for the new mode.
        Bar_Btn.onClick.Clear();
        Bar_Btn.onClick.Add(btnEvent);
    }

    private void BtnEvent_GoToSpeedUp()
    {
        UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp,new SpeedUIDataWithBarInfo(Bar_Value));
    }

    /// <summary>
    /// 设置为等待中的状态(time 倒计时时间）
    /// </summary>
    private void BtnChangeToWait(int time)
    {
        Log.DTag("progressbar","BtnChangeToWait,time:{0}",time);
        if(_status == ProgressBarStatus.Busy) return;
        //防止删除进度条
        if (this.Bar_Btn)
        {
            this.Bar_Btn.transform.GetComponent<BoxCollider>().enabled = false;
        
            this.Bar_Btn.transform.FindChild("spr_type").gameObject.SetActive(false);
            this.Bar_Btn.transform.FindChild("Waiting").gameObject.SetActive(true);
        }

        // A time of 0 leaves the button waiting until something else calls BtnChangeToNormal.
        if (time != 0)
        {
            Invoke("BtnChangeToNormal", (float)time);
        }

        Log.DTag("progressbar","BtnChangeToWait AddTimer");
        //间隔时间调用请求方法，调用成功，返回正常
        TimerMgr.Instance.AddTimer(() =>
        {
            if (Bar_Btn != null)
            {
                NetMgr.Instance.UINetCastleMsg.Single_Time_Queue_Request(Bar_Value.CGuID, Bar_Value.Type, Bar_Value.BarId);
            }
            else
            {
                Log.DTag("progressbar","进度条已经被销毁,barID:{0}",Bar_Value != null ? Bar_Value.BarId : 0);
            }
            return false;
        },1,0,0);

        // ConnectLogic relies on Busy to re-send the request after a reconnect.
        _status = ProgressBarStatus.Busy;
    }

    private void BtnChangeToNormal()
    {
        if(_status == ProgressBarStatus.None) return;
        _status = ProgressBarStatus.None;
        this.Bar_Btn.transform.FindChild("Waiting").gameObject.SetActive(false);
        this.Bar_Btn.transform.FindChild("spr_type").gameObject.SetActive(true);
        this.Bar_Btn.transform.GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// Reached when a timed width tween completes or when an instant move fills the bar.
    /// </summary>
    private void ZeroTimeTodo()
    {
        //派发事件（TimeQueueMgr）,对其bar进行Tick（相当于开始接着的进度条）
        EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(EventId.TimeQueueTick,Bar_Value));
    }

    private void CheckBarDone()
    {
        this.Bar_Value.BarDone = true;
        // Population and UnlockLand bars are marked done without entering the waiting state.
        if (this.Bar_Value.Type != TimeQueueType.Population && this.Bar_Value.Type != TimeQueueType.UnlockLand)
        {
            BtnChangeToWait(0);
        }
    }

    /// <summary>
    /// Runs once per second. It shows the remaining time, and once none is left it shows zero,
    /// marks the bar done and cancels its own repeat.
    /// </summary>
    protected void TimeFlowAndView()
    {
        if (Bar_Value == null)
        {
            Log.ETag("build","TimeFlowAndView Bar_Value is null");
            return;
        }
        if (Bar_Value.Seconds > Bar_Value.PassSeds)
        {
            SetBarMainText(UIUsefulTool.FormatTimeStr(Bar_Value.Seconds - Bar_Value.PassSeds));
        }
        else
        {
            SetBarMainText(UIUsefulTool.FormatTimeStr(0));
            CheckBarDone();
            StopCalculateTime();
        }
    }

    private void DisposeTimer()
    {
        if (_timerId > 0)
        {
            TimerMgr.Instance.RemoveTimer(_timerId);
        }
    }

    private IEnumerator ValueFlowAndView(int maxValue,float speed)
    {
        // For example, speed 2 and PassSeds 30 start the count at 60. The first tick shows this
        // same value again before incrementing.
        int startValue = (int)(speed * Bar_Value.PassSeds);
        SetBarMainText(string.Format("{0}/{1}", startValue, maxValue));
        DisposeTimer();
        // Returning true keeps the timer ticking and false ends it. The interval 1 / speed gives
        // one step every 0.5 s at speed 2.
        _timerId = TimerMgr.Instance.AddTimer( () =>
        {
            if (this.Bar_MainText == null) return false;//如果进度条已经销毁
            if (Bar_Value == null) return false;
            if (Bar_Value.Seconds > Bar_Value.PassSeds)
            {
                SetBarMainText(string.Format("{0}/{1}", startValue, maxValue));
                startValue ++;
                return true;
            }
            else
            {
                SetBarMainText(string.Format("{0}/{1}", maxValue, maxValue));
                return false;
            }
        },0,1 / speed,0);
        yield break;
    }

    public void SetBarMainText(string txt)
    {
        if(Bar_MainText != null)
        {
            Bar_MainText.text = txt;
        }
        else
        {
            Log.ETag("build","SetBarMainText Bar_MainText is null txt {0}",txt);
        }
    }

    private IEnumerator ContinueMove()
    {
        yield return new WaitForSeconds(0.6f);
        // Tweens from the catch-up width to full over the remaining seconds.
        TimeBarMove(MaxLength, Bar_Value.Seconds - Bar_Value.PassSeds);
    }

    private void UpDateSystemBar(CoreEvent<int> e)
    {
        // Only follow-system bars react to the system-bar update event.
        if (Bar_Value == null || Bar_Value.Type != TimeQueueType.Follow_System) return;
        SetMainUI_FollowSystem();
    }

    #region buff

    /// <summary>
    /// value is a fraction from 0 to 1. The colour switch applies only to Buff-mode bars with a
    /// BarEffect: 0.3 stays blue, and 0.2 or less turns orange.
    /// </summary>
    private void SetBuffBarWidth(float value)
    {
        if (barMode == TimeBarMode.Buff && BarEffect != null)
        {
            if (value > WarningScale) 
            {
                BuffBarSetEffect(0);
            }
            else
            {
                BuffBarSetEffect(1);
            }
        }
        
        this.Bar_Block.fillAmount = value;
        // The width mirrors the fill: 0.3 with MaxLength 200 gives 60.
        this._barInner.width = (int) (MaxLength * value);
        
    }

    private void BuffBarMove()
    {
        int leftTime = this.Bar_Value.Seconds - this.Bar_Value.PassSeds;
        // Linear drain to zero over the remaining seconds; BuffUpdateMove keeps the width in step
        // on every update.
        this._barTweenMain = DOTween.To(()=> this.Bar_Block.fillAmount ,x => this.Bar_Block.fillAmount = x ,0 ,(float)leftTime)
            .SetEase(Ease.Linear).OnUpdate(BuffUpdateMove).OnComplete(BuffFinish);
        _barTweenMain.id = this;
        // CreatEffectBar cancelled earlier invokes, so only this repeat runs.
        InvokeRepeating("TimeFlowAndView", 0, 1);
    }

    private void BuffBarSetEffect(int type)
    {
        // BarDrag is looked up again on every call.
        m_BarDrag = transform.Find("BarDrag");
        switch (type)
        {
            case 0:
                BarEffect.namePrefix = "blue_";

                m_BarDrag.GetComponent<UISprite>().color = new Color(193.0f / 255, 217f / 255, 1f);
                
                transform.Find("Warning").gameObject.SetActive(false);
                break;
            case 1:
                BarEffect.namePrefix = "orange_";
                m_BarDrag.GetComponent<UISprite>().color = new Color(253f / 255, 216f / 255, 199f / 255);
                transform.Find("Warning").gameObject.SetActive(true);
                break;
        }
    }

    private void BuffUpdateMove()
    {
        if (m_BarDrag == null)
        {
            m_BarDrag = transform.Find("BarDrag");
        }
        
        this._barInner.width = (int) (MaxLength * this.Bar_Block.fillAmount);
        
        if (barMode == TimeBarMode.Buff && BarEffect != null)
        {
            // Comparing against the current prefix switches the look only when the threshold is
            // crossed, not on every update.
            if (this.Bar_Block.fillAmount > WarningScale && BarEffect.namePrefix == "orange_") {
                BuffBarSetEffect(0);
            }
            else if (this.Bar_Block.fillAmount <= WarningScale && BarEffect.namePrefix == "blue_")
            {
                BuffBarSetEffect(1);
            }
        }

        // The drag marker is hidden above 0.98 and shown from 0.02 up. At zero the whole bar
        // object is deactivated. Between 0 and 0.02 the marker keeps its last state.
        if (this.Bar_Block.fillAmount > 0.98)
        {
            m_BarDrag.gameObject.SetActive(false);
        }
        else if (this.Bar_Block.fillAmount >= 0.02)
        {
            m_BarDrag.gameObject.SetActive(true);
        }
        else if(this.Bar_Block.fillAmount <= 0)
        {
            m_BarDrag.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
    }

    private void BuffFinish()
    {
        // Only a Buff bar created with isFush requests new buff info; Magic bars only log.
        if (barMode == TimeBarMode.Buff && _isFushBuff)
        {
            NetMgr.Instance.UINetCastleMsg.ReqBuffInfo(DataMgr.CCastleGuid,0);
        }
        if (barMode == TimeBarMode.Magic)
        {
            Log.DTag("progressbar","BuffFinish,BarID:{0}",Bar_Value.BarId);
        }
    }

    #endregion
}
