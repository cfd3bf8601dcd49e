/*
 * Shows land unlocking (UnlockLand) as a city-growth bar. A LandInfo with LandID 0 means no land
 * is chosen yet, and the land's state (locked, unlocking, wait, normal) selects the text, slider,
 * mode and effect. DoCheck either shows a guide hand over the land being unlocked or starts the
 * unlock guide on locked land. DoFinish asks the server for the unlock reward. Camera-move and
 * gesture events show and hide the hand, and land-state events refresh _firstLand. OnTick disposes
 * the bar once the scene reports no unlock target, and otherwise broadcasts the remaining time.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
// 解锁土地
public class UnLockLandBar : BaseTimeBar
{
    public UnLockLandBar(CityLandInfo linfo, int cityid, int seconds = 0, int passSeconds = 0)
        : base(cityid, seconds, passSeconds)
    {
        LandInfo = linfo;
    }
    public override string TipContent
    {
        get { return string.Empty; }
    }

    public override List<CityBuildInfo> BuildInfos
    {
        // There is no building behind this bar, so the list is null rather than empty.
        get { return null; }
    }

    protected override string BarContent
    {
        get
        {
            // No land chosen shows a prompt. Only an unlocking land counts down, and any other
            // state shows zero time.
            if (LandInfo.LandID == 0)
                return I18N.T("progressbar_state_21");
            if (LandInfo.State == landState.unlocking)
                return UIUsefulTool.FormatTimeStr(Seconds - PassSeds);
            return UIUsefulTool.FormatTimeStr(0);
        }
    }

    public override bool IsBusy
    {
        get
        {
            // The only member here that checks LandInfo for null. The others assume it is set.
            return LandInfo != null && LandInfo.State == landState.unlocking;
        }
    }

    protected override string BarTitle
    {
        get { return I18N.T("progressbar_type_23"); }
    }

    public override int BuyOrUseId
    {
        get { return 0; }
    }

    public override string Tips
    {
        get
        {
            if (LandInfo.LandID == 0)
            {
                return I18N.T("progressbar_state_21");
            }
            return string.Empty;
        }
    }

    protected override float CurSliderValue
    {
        get
        {
            if (LandInfo.LandID == 0)
                return 0f;
            if (LandInfo.State == landState.unlocking)
                return CurSlider();
            return 1f;
        }
    }

    public override TimeQueueType Type
    {
        get { return TimeQueueType.UnlockLand; }
    }

    public override BarCategory Category
    {
        get { return BarCategory.CityGrowth; }
    }

    public override int Order
    {
        get { return 7; }
    }

    protected override string StrFirstIconSprite
    {
        get
        {
            return "Progressbar_Icon_front_111";
        }
    }

    public override TimeBarMode BarMode
    {
        get
        {
            // Both an unlocking land and no chosen land lead to Check, as does a normal land. Only
            // the remaining states, such as wait, get Finish.
            if (LandInfo.State == landState.unlocking || LandInfo.LandID == 0)
            {
                return TimeBarMode.Check;
            }
            if (LandInfo.State == landState.normal)
            {
                return TimeBarMode.Check;
            }
            return TimeBarMode.Finish;
        }
    }

    protected override bool BeShowEffect
    {
        get
        {
            // The effect shows only while the land is waiting to be collected, which is the same
            // state that gets the Finish button.
            return LandInfo.State == landState.wait;
        }
    }
    protected override void DoCheck()
    {
        if (LandInfo.LandID > 0)
        {
            // Turns on the hand that Update_Popup_Position places on each camera move, until a
            // finger gesture turns it off.
            showHide = true;
            int landId = DataMgr.Instance.GetCityUnlockingLandId(DataMgr.CCastleGuid);
            Log.DTag("progressbar", "Gotoland:{0}", landId);
        }
        else
        {
            // 去解锁一块地到时候会重新请求进度条,停止解锁任务引导
            if (LandInfo.State == landState.locked)
            {
                // The guide starts only when locked land exists, beginning at index 0 of that
                // list.
                List<CityLandInfo> _listLock = DataMgr.Instance.GetAllLockedLand();
                if (_listLock.Count > 0)
                {
                    GameMgr.Instance.StartCoroutine(CitySceneMgr.Instance.Task_Guide_Func_NEx(_listLock, 0));
                }
            }
        }
    }

    protected override void DoFinish()
    {
        // Requests the reward for this land from the server with type 1, the player ID and the
        // current castle.
        NetMgr.Instance.UINetCastleMsg.Send_Get_RewardInfo_Request(
            DataMgr.Instance.UserData.UserId,
            DataMgr.CCastleGuid,
            1,
            LandInfo.LandID
            );
    }

    protected override void DoCheckBarDone()
    {

    }

    protected override void AddEventListener()
    {
         base.AddEventListener();
        // Each subscription here is matched by one in RemoveEventListener. Without that match, the
        // handlers would keep running after the bar is gone.
        EventSysteam.MoveCamerMsg += Update_Popup_Position;
        EventSysteam.FingerGesturesMsg += FingerGesturesEventMsg;
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_CityLandStateChanged, OnCityLandStateChanged);
    }

    protected override void RemoveEventListener()
    {
        base.RemoveEventListener();
        EventSysteam.MoveCamerMsg -= Update_Popup_Position;
        EventSysteam.FingerGesturesMsg -= FingerGesturesEventMsg;
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_CityLandStateChanged, OnCityLandStateChanged);
    }
    private void OnCityLandStateChanged(CoreEvent<bool> e)
    {
        // Caches the scene's current unlock target, which AddLandFx and RemoveLandFx use as the
        // land for the effect.
        _firstLand = CitySceneMgr.Instance.Get_Guid_Unlock_id();
    }
    protected override void OnUpdateProrgessbarData(BaseBar bar)
    {
        LandInfo = bar.LandInfo;
        Seconds = bar.Seconds;
        PassSeds = bar.PassSeds;
    }
    /// <summary>
    /// Whether the guide hand should follow the camera. DoCheck sets it and a finger gesture clears
    /// it.
    /// </summary>
    bool showHide;
    private int _firstLand;
    private bool hasShow;
    private void AddLandFx()
    {
        // The effect is added only while no land is chosen and the land is locked. A return of
        // null from Add_Build_FX leaves hasShow false.
        if (LandInfo.LandID == 0 && LandInfo.State == landState.locked)
        {
            Log.DTag("progressbar", "Add_Build_FX landid:{0}", _firstLand);
            if (_firstLand > 0)
            {
                hasShow = UIMgr.Instance.Add_Build_FX(_firstLand, "Land_Fx", TimeQueueType.None) != null;
            }
            else
            {
                Log.DTag("progressbar", "can not found locked land");
            }
        }
    }
    private void RemoveLandFx()
    {
        // Mirrors AddLandFx. In the locked, unchosen state the effect is kept, and otherwise it is
        // removed and hasShow is cleared.
        if (LandInfo.LandID == 0 && LandInfo.State == landState.locked)
        {
            return;
        }
        else
        {
            Log.DTag("progressbar", "Remove_Build_FX landid:{0}", _firstLand);
            if (_firstLand > 0)
            {
                UIMgr.Instance.Remove_Build_FX(_firstLand, "Land_Fx");
            }
            else
            {
                Log.ETag("progressbar", "can not found locked land");
            }
            hasShow = false;
        }
    }
    protected override void OnTick()
    {
        // The scene reporting 0 unlock target ends the bar before anything is drawn.
        if (CitySceneMgr.Instance.Get_Guid_Unlock_id() == 0)
        {
            // 已经不要进度条了
            Dispose();
            return;
        }
        UpdateText();
        UpdateSlider();
        UpdateBg();
        
        // Refreshed only when it is already positive, so a 0 stays 0 until the land-state event
        // sets it.
        if (_firstLand > 0)
        {
            _firstLand = CitySceneMgr.Instance.Get_Guid_Unlock_id();
        }

        // Sends the remaining seconds while time is left. For example, 600 total and 450 passed
        // sends 150.
        if (Seconds > PassSeds)
        {
            // 派发倒计时間
            EventMgr.Instance.DispatchEvent(new CoreEvent<ImmediateData>(ECoreEventType.EID_ImmediateUnlock, new ImmediateData(-1, Seconds - PassSeds)));
        }
    }

    private void Update_Popup_Position()
    {
        // The hand is placed only after DoCheck has enabled it and only when the land object
        // exists in the scene.
        if (!showHide)
        {
            return;
        }
        CityLandInfo cityLandInfo = LandInfo;
        Transform trans = CitySceneMgr.Instance.GetCityLandObj(cityLandInfo.LandID);
        if (trans == null)
        {
            return;
        }

        TaskGuideMgr.Instance.Show_Hand(UIUsefulTool.GetScreenPos(CitySceneMgr.Instance.MainCamera, trans.transform.position));
    }

    private void FingerGesturesEventMsg()
    {
        // Any gesture cancels the hand until DoCheck is pressed again.
        showHide = false;
        TaskGuideMgr.Instance.Hide_Land_Hand();
    }

    /// <summary>
    /// A waiting land keeps its info so the Finish button stays. Otherwise a chosen land raises a
    /// city-change event and resets LandInfo to an empty one, with LandID 0.
    /// </summary>
    protected override void OnBarFinishedTrigger()
    {
        // 解锁完成
        if (LandInfo.State == landState.wait)
        {
            return;
        }
        if (LandInfo.LandID > 0)
        {
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_City_Change_Check_Event, true));
            LandInfo = new CityLandInfo();
        }
    }
}
