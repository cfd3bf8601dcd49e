/*
 * Represents one march line of the current castle as a timed bar. Each bar is identified by its
 * slot Index and tracks a marchinfo whose total_time and left_time become Seconds and PassSeds
 * (elapsed = total - left). Server updates arrive through OnUpdateProrgessbarData, which
 * recomputes the timing and frees the slot with an empty marchinfo when a returning march has
 * finished. The same method keeps DataMgr's manager list and its listeners in step. A marchID of 0
 * marks an idle line: the label, slider, icon, mode and tips all branch on that first and then on
 * the march type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Object = UnityEngine.Object;


public class MarchBar : BaseTimeBar
{
    /// <summary>
    /// Zero-based march line slot. The title and Order show it as Index + 1, and ShowUi hides slots
    /// at or above the castle's MaxMarchLineCount.
    /// </summary>
    public int Index;
    /// <summary>
    /// Set when DoCheck had to travel to the kingdom map. OnTick opens the resource finder once the
    /// scene change is done, then clears it.
    /// </summary>
    private bool ClickChcked;

    /// <summary>
    /// The base timing starts at zero and is filled from minfo when one is given, so a null minfo
    /// leaves the bar with no duration. For example, total_time 120 and left_time 45 give Seconds
    /// 120 and PassSeds 75.
    /// </summary>
    public MarchBar(int cityid,marchinfo minfo,int index):base(cityid,0,0)
    {
        Index = index;
        SetMarchInfo(minfo);

        if (minfo != null)
        {
            Seconds = minfo.total_time;
            PassSeds = minfo.total_time - minfo.left_time;
        }
    }

    protected override string BarTitle
    {
        get
        {
            return string.Format(I18N.T("progressbar_type_10"),Index + 1);
        }
    }

    public override List<CityBuildInfo> BuildInfos
    {
        get { return null; }
    }

    public override string TipContent
    {
        get
        {
            string tip = string.Empty;

            // Outgoing march types put the target coordinates into a localized template chosen per
            // type, and all return types share one template. The transport types use fixed texts
            // without coordinates. Any type not listed logs an error and gives an empty tip.
            switch (MarchBarInfo.MType)
            {
                case march_Type.attack_go:
                case march_Type.hero_go:
                case march_Type.tribeCastle_go:
                case march_Type.attack_league_go:
                case march_Type.zone_attack_go:
                    tip = string.Format(I18N.T("11"), MarchBarInfo.Target.x, MarchBarInfo.Target.y);
                    break;
                case march_Type.station_go:
                    tip = string.Format(I18N.T("16"), MarchBarInfo.Target.x, MarchBarInfo.Target.y);
                    break;
                case march_Type.resource_go:
                    tip = string.Format(I18N.T("13"), MarchBarInfo.Target.x, MarchBarInfo.Target.y);
                    break;
                case march_Type.trade_go:
                    tip = string.Format(I18N.T("14"), MarchBarInfo.Target.x, MarchBarInfo.Target.y);
                    break;
                case march_Type.resource_stay:
                    tip = string.Format(I18N.T("17"), MarchBarInfo.Target.x, MarchBarInfo.Target.y);
                    break;
                case march_Type.excavate_relic_go:
                    tip = string.Format(I18N.T("54"), MarchBarInfo.Target.x, MarchBarInfo.Target.y);
                    break;
                case march_Type.excavate_relic_stay:
                    tip = string.Format(I18N.T("55"), MarchBarInfo.Target.x, MarchBarInfo.Target.y);
                    break;
                case march_Type.transport_res_go:
                    tip = I18N.T("btn_city_management_2");
                    break;
                case march_Type.transport_army_go:
                    tip = I18N.T("btn_city_management_3");
                    break;
                case march_Type.hire_tribe_back:
                    tip = string.Format(I18N.T("53"), MarchBarInfo.Target.x, MarchBarInfo.Target.y);
                    break;
                case march_Type.league_army_go:
                    tip = string.Format(I18N.T("51"), MarchBarInfo.Target.x, MarchBarInfo.Target.y);
                    break;
                case march_Type.league_army_hire:
                    tip = string.Format(I18N.T("52"), MarchBarInfo.Target.x, MarchBarInfo.Target.y);
                    break;
                case march_Type.league_donation_go:
                    tip = string.Format("{0} X:{1} Y:{2}", I18N.T("btn_world_19"), MarchBarInfo.Target.x, MarchBarInfo.Target.y);
                    break;
                case march_Type.spy_go:
                    tip = string.Format("{0} X:{1} Y:{2}", I18N.T("btn_world_9"), MarchBarInfo.Target.x, MarchBarInfo.Target.y);
                    break;
                case march_Type.march_massing_go:
                    tip = string.Format(I18N.T("12"), MarchBarInfo.Target.x, MarchBarInfo.Target.y);
                    break;
                case march_Type.mass_go:
                    tip = string.Format(I18N.T("11"), MarchBarInfo.Target.x, MarchBarInfo.Target.y);
                    break;
                case march_Type.aid_army_go:
                case march_Type.zone_army_go:
                    tip = string.Format(I18N.T("15"), MarchBarInfo.Target.x, MarchBarInfo.Target.y);
                    break;
                case march_Type.resource_back:
                case march_Type.station_back:
                case march_Type.attack_back:
                case march_Type.trade_back:
                case march_Type.mass_back:
                case march_Type.hero_back:
                case march_Type.tribeCastle_back:
                case march_Type.transport_res_back:
                case march_Type.transport_army_back:
                case march_Type.spy_back:
                case march_Type.league_donation_back:
                case march_Type.aid_army_back:
                case march_Type.attack_league_back:
                case march_Type.excavate_relic_back:
                case march_Type.zone_attack_back:
                case march_Type.zone_army_back:
                    tip = string.Format(I18N.T("18"), MarchBarInfo.Target.x, MarchBarInfo.Target.y);
                    break;
                default:
                    tip = string.Empty;
                    Log.ETag("progressbar", "un support {0}", MarchBarInfo.MType);
                    break;
            }

            return tip;
        }
    }

    public override int Order
    {
        get
        {
            // Sorts march lines by slot, starting from 1.
            return Index + 1;
        }
    }

    public override int BuyOrUseId
    {
        get
        {
            return 0;
        }
    }

  
  

    public override int Extend
    {
        get
        {
            // Exposes the current march id as the bar's extra key. It is 0 for an idle line.
            return MarchBarInfo.marchID;
        }
    }

    protected override string BarContent
    {
        get
        {
            // Idle lines show a fixed state text. Station and aid stays show a stay text instead
            // of a countdown. All other types show Seconds - PassSeds formatted as time.
            if (MarchBarInfo.marchID == 0)
            {
                return I18N.T("progressbar_state_6");
            }
            switch (MarchBarInfo.MType)
            {
                case march_Type.station_stay:
                case march_Type.aid_army_stay:
                    return I18N.T("progressbar_state_12");

                default:
                    return UIUsefulTool.FormatTimeStr(Seconds - PassSeds);
            }
        }
    }


    protected override float CurSliderValue
    {
        get
        {
            // An idle line is empty (0) and a station or aid stay is full (1). Every other case
            // uses the base class slider.
            if (MarchBarInfo.marchID == 0)
            {
                return 0;
            }
            switch (MarchBarInfo.MType)
            {
                case march_Type.station_stay:
                case march_Type.aid_army_stay:
                    return 1;

                default:
                    return CurSlider();
            }
        }
    }

    protected override bool ShowUi
    {
        get
        {
            // Visible only for slots inside the castle's march line limit, and only when this bar
            // belongs to the currently selected castle.
            var castle = DataMgr.CurCastleInfo;
            return Index < castle.MaxMarchLineCount && CGuID == DataMgr.CCastleGuid;
        }
    }

    public override TimeQueueType Type
    {
        get
        {
            return TimeQueueType.March;
        }
    }


    public override BarCategory Category
    {
        get
        {
            return BarCategory.March;
        }
    }

    protected override string StrFirstIconSprite
    {
        get
        {
            if (MarchBarInfo.marchID == 0)
            {
                // Idle lines use the outgoing icon.
                return "Progressbar_Icon_front_11";
            }
            switch (MarchBarInfo.MType)
            {
                    //攻击，返回
                case march_Type.attack_back:
                case march_Type.hero_back:
                case march_Type.tribeCastle_back:
                case march_Type.trade_back:
                case march_Type.transport_res_back:
                case march_Type.transport_army_back:
                case march_Type.mass_back:
                case march_Type.spy_back:
                case march_Type.league_army_hire:
                case march_Type.aid_army_back:
                case march_Type.league_donation_back:
                case march_Type.attack_league_back:
                case march_Type.excavate_relic_back:
                case march_Type.resource_back:
                case march_Type.station_back:
                case march_Type.zone_attack_back:
                case march_Type.zone_army_back:
                    return "Progressbar_Icon_front_12";
                default:
                    return "Progressbar_Icon_front_11";
            }


        }
    }

    public override TimeBarMode BarMode
    {
        get
        {
            // Idle lines and massing stays offer a check, and mass_go has no action. Station and
            // aid stays, plus any march with time still left, offer a speed-up. A march whose time
            // has run out falls back to a check.
            if (MarchBarInfo.marchID == 0)
            {
                return TimeBarMode.Check;
            }
            switch (MarchBarInfo.MType)
            {
                case march_Type.mass_go:
                    return TimeBarMode.None;
                case march_Type.march_massing_stay:
                    return TimeBarMode.Check;
                case march_Type.station_stay:
                case march_Type.aid_army_stay:
                    return TimeBarMode.Speed;
                default:
                    if (Seconds - PassSeds > 0)
                    {
                        return TimeBarMode.Speed;
                    }
                    return TimeBarMode.Check;

            }


        }
    }

    protected override void DoCheck()
    {
        // A massing stay only requests its mass message and returns here. Every other case,
        // including a null march, records this slot as the selected march index and then
        // navigates.
        if (MarchBarInfo != null)
        {
            var b = false;
            switch (MarchBarInfo.MType)
            {
                case march_Type.march_massing_stay:
                    BattleMassDataMgr.Instance.Get_Battle_Mass_Message(MarchBarInfo.massId);
                    b = true;
                    break;
                default:
                    break;
            }
            if (b)
            {
                return;
            }
        }
        DataMgr.Instance.CurSelectMarchIndex = Index;
        // On the kingdom map the resource finder opens at once. From any other scene the view
        // moves to the castle position, and ClickChcked defers the opening to OnTick.
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
        {
            UIMgr.Instance.Open(EUIPage.UI_FindResource);
        }
        else
        {
            var castle = DataMgr.CurCastleInfo;
            TaskGuideMgr.Instance.KingdomTargertPos = castle.Pos;
            UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, castle.Pos);
            ClickChcked = true;
        }


    }


    protected override bool UpdateBtnIcon()
    {
        // Stay marches force the fixed stay icon and return true only when the sprite actually
        // changed. All other types use the base icon logic.
        switch (MarchBarInfo.MType)
        {
            case march_Type.resource_stay:
            case march_Type.station_stay:
            case march_Type.aid_army_stay:
            case march_Type.excavate_relic_stay:
                if (BtnIcon.spriteName != "pro_gressbar_Icon_7")
                {
                    BtnIcon.spriteName = "pro_gressbar_Icon_7";
                    return true;
                }
                return false;
        }


        return base.UpdateBtnIcon();
    }

    protected override bool BeShowEffect
    {
        get { return false; }
    }

    protected override void RegisterClickBtn()
    {
        // The existing click handler is cleared before base registration. Stay types then replace
        // whatever the base set with a dialog handler, and other types keep the base one.
        if (BtnBar)
        {
            UIEventListener.Get(BtnBar).onClick = null;
        }
        base.RegisterClickBtn();
        switch (MarchBarInfo.MType)
        {
            case march_Type.station_stay:
            case march_Type.aid_army_stay:
            case march_Type.excavate_relic_stay:
                if (BtnBar)
                    UIEventListener.Get(BtnBar).onClick = delegate()
                    {
                        ClickStayBtnBabk(MarchBarInfo.MType);
                    };
                break;
            case march_Type.resource_stay:

                if (BtnBar)
                    UIEventListener.Get(BtnBar).onClick = ClickStayBtn;
                else
                {
                    Log.ETag("progressbar", "BtnBar is null");
                }
                break;
        }
    }

    private void ClickStayBtnBabk(march_Type type)
    {

        // Aid, station and relic stays each open the same confirmation dialog layout with their
        // own texts. Each dialog sends its answer to SendQuitMsg.
        switch (type)
        {
            case march_Type.aid_army_stay:
                Army_Stay_Func();
                break;
            case march_Type.station_stay:
                UIMgr.Instance.PopupDialog(
                        SendQuitMsg,
                         I18N.T("world_info_24"),
                        I18N.T("research_17"),
                        I18N.T("research_16"),
                        I18N.T("world_info_25")
                );
                break;
            case march_Type.excavate_relic_stay:
                UIMgr.Instance.PopupDialog(
                        SendQuitMsg,
                         I18N.T("world_info_26"),
                        I18N.T("research_17"),
                        I18N.T("research_16"),
                        I18N.T("world_info_27")
                 );
                break;
        }
    }

    private void ClickStayBtn()
    {
        resource_stay_Func();
    }

    private void Army_Stay_Func()
    {
        UIMgr.Instance.PopupDialog(
                SendQuitMsg,
                I18N.T("world_info_22"),
                I18N.T("research_17"),
                I18N.T("research_16"),
                I18N.T("world_info_23")
        );
    }

    private void resource_stay_Func()
    {
        UIMgr.Instance.PopupDialog(
            SendQuitMsg,
            I18N.T("world_info_14"),
            I18N.T("research_17"),
            I18N.T("research_16"),
            I18N.T("world_info_15")
        );
    }

    private void SendQuitMsg(int ret)
    {
        // Only a dialog result of 1 sends the return request for the current march id. Any other
        // answer does nothing.
        if (ret == 1)
        {
            C2S.ProtoKingdomMgr.Sendmarch_ReturnRequest(MarchBarInfo.marchID);
        }
    }
    protected override void DoCheckBarDone()
    {

    }

    protected override void AddEventListener()
    {
        base.AddEventListener();

        // Subscribes to single-queue timeout responses. RemoveEventListener unsubscribes the same
        // handler, so the two calls must stay paired.
        EventMgr.Instance.AddEventListener<proto.new_message.s2c_single_time_queue_response>((int)BsEventEnum.OnGetMarchTimeOutResp, OnGetTimeOutResp);
    }

    public override bool IsBusy
    {
        get
        {
            // A null march, or one with march id 0, counts as not busy.
            var busy = false;
            if (MarchBarInfo == null)
            {

            }
            else
            {
                busy = MarchBarInfo.marchID > 0;
            }
            return busy;
        }
    }

    public override string ToString()
    {
        // Serializes the identifying and timing fields as JSON. The debug logs in this class print
        // bars through it.
        var jd = new JsonData();
        jd["BarID"] = BarId;
        jd["CGuID"] = CGuID;
        jd["Seconds"] = Seconds;
        jd["PassSeds"] = PassSeds;
        jd["Type"] = Type.ToString();
        jd["Extend"] = Extend;
        jd["Class"] = GetType().Name;
        jd["ShowUi"] = ShowUi;
        jd["Index"] = Index;
        jd["MID"] = MarchBarInfo.marchID;

        return jd.ToJson();
    }

    protected override void OnUpdateProrgessbar(BaseBar bar)
    {
        base.OnUpdateProrgessbar(bar);
        // The update's march and timing are applied only when both bars carry the same march id,
        // with PassSeds rebuilt as total minus left.
        if (BarMarchIsAreEqual(bar))
        {
            SetMarchInfo(bar.MarchBarInfo);
            CGuID = bar.CGuID;
            Seconds = bar.MarchBarInfo.total_time;
            PassSeds = Seconds - bar.MarchBarInfo.left_time;
        }
    }

    protected override void OnUpdateProrgessbarData(BaseBar bar)
    {
        CGuID = bar.CGuID;
        Log.DTag("progressbar","march ({0}):({1})",this,bar);
        // If the march's hero is in the hero group and is on a warpath or gathering, the hero's
        // position is set to the march id.
        var heroid = bar.MarchBarInfo.HeroID;
        var index = HeroMgr.Instance.heroGroup.FindIndex(item => item.heroID == heroid);
        if (index > -1)
        {
            var heroinfo = HeroMgr.Instance.heroGroup[index];
            if (heroinfo.heroState == (int)HeroMgr.HeroState.Warpath|| heroinfo.heroState == (int)HeroMgr.HeroState.Gather)
            {
                heroinfo.heroPos = (uint)bar.MarchBarInfo.marchID;
            }
        }
        // With the same type and a known duration, only the elapsed time is refreshed against the
        // current Seconds. Otherwise both values come from the update. For example, Seconds 300
        // and left_time 100 give PassSeds 200.
        if (MarchBarInfo.MType == bar.MarchBarInfo.MType)
        {
            Log.DTag("progressbar","type is equal,Seconds:{0}",Seconds);
            if (Seconds > 0)
            {
                PassSeds = Seconds - bar.MarchBarInfo.left_time;
            }
            else
            {
                Seconds = bar.MarchBarInfo.total_time ;
                PassSeds = Seconds - bar.MarchBarInfo.left_time;
            }

        }
        else
        {
            Log.DTag("progressbar","type is not equal");
            Seconds = bar.MarchBarInfo.total_time;
            PassSeds = Seconds - bar.MarchBarInfo.left_time;
        }

        Log.DTag("progressbar","Seconds:{0},passseconds:{1}",Seconds,PassSeds);

        // Elapsed time has reached the duration. A returning march frees the slot with an empty
        // marchinfo, other types keep the update's info, and in both cases the timing resets to
        // zero.
        if (PassSeds >= Seconds)
        {
            if (DataMgr.Instance.Judge_March_Back(bar.MarchBarInfo.MType))
            {

                SetMarchInfo(new marchinfo());
            }
            else
            {
                SetMarchInfo(bar.MarchBarInfo);
            }
            Seconds = 0;
            PassSeds = 0;
        }
        else
        {
            SetMarchInfo(bar.MarchBarInfo);
        }

        Log.DTag("progressbar","bar:{0}",this);

        Log.DTag("citydress","MarchBarInfo:{0}",MarchBarInfo.ToString());

        // Keeps the manager list in step by phase. A return with no time left is removed, and
        // DeleteMarhcInManagerUi fires if the removal succeeds. A return still travelling, or an
        // outgoing march with time left, is added, and OnMarchBarUpdate fires only when the add
        // reports true.
        if (DataMgr.Instance.Judge_March_Back(bar.MarchBarInfo.MType))
        {
            Log.DTag("progressbar","march is back lefttime:{0}",bar.MarchBarInfo.left_time);
            if (bar.MarchBarInfo.left_time == 0)
            {
                var ret = DataMgr.Instance.RemoveMarchInfoInManagerUi(bar.MarchBarInfo.marchID);

                if (ret)
                {
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>((int)BsEventEnum.DeleteMarhcInManagerUi, bar.MarchBarInfo.marchID));
                }
                else
                {
                    Log.ETag("progressbar", "cannot found march ,id:{0}", bar.MarchBarInfo.marchID);
                }
            }
            else if (DataMgr.Instance.AddMarchInfoInManagerUi(bar.MarchBarInfo))
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>((int)BsEventEnum.OnMarchBarUpdate, bar));
            }

        }
        else if (DataMgr.Instance.Judge_March_Stay(bar.MarchBarInfo.MType))
        {
            Log.DTag("progressbar","march is stay");
            DataMgr.Instance.AddMarchInfoInManagerUi(bar.MarchBarInfo);
            // Stays are always added. Resource and relic stays then request the detail info for
            // the march. Other stays fire OnMarchBarUpdate whatever the add returned.
            if (bar.MarchBarInfo.MType == march_Type.resource_stay || bar.MarchBarInfo.MType == march_Type.excavate_relic_stay)
            {
                NetMgr.Instance.UINetCastleMsg.Send_Resource_DetailInfo_Request(
                  bar.CGuID,
                  bar.MarchBarInfo.marchID
               );
            }
            else
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>((int)BsEventEnum.OnMarchBarUpdate, bar));
            }
        }

        else
        {
            Log.DTag("progressbar","march is go lefttime:{0}",bar.MarchBarInfo.left_time);
            if (bar.MarchBarInfo.left_time > 0)
            {
                if (DataMgr.Instance.AddMarchInfoInManagerUi(bar.MarchBarInfo))
                {
                    EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>((int)BsEventEnum.OnMarchBarUpdate, bar));
                }
            }

        }
        // Always asks listeners to reload the list. When Trans is set, the idle-line count in the
        // title is refreshed as well.
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>((int)BsEventEnum.ReloadList, true));


        if (Trans)
        {
            RefreshTitle();
        }
    }

    private void OnGetTimeOutResp(CoreEvent<proto.new_message.s2c_single_time_queue_response> arg)
    {
        var respone = arg.Data;
        // Responses for other bars are ignored. A left time of zero or less asks for this bar's
        // removal through RmvamyBar; otherwise only the elapsed time is realigned.
        if (respone.progress_id != BarId)
            return;

        Log.DTag("progressbar","left_time:{0}",respone.left_time);

        if (respone.left_time <= 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>((int)BsEventEnum.RmvamyBar, this));
        }
        else
        {
            PassSeds = Seconds - respone.left_time;
        }
    }

    protected bool BarMarchIsAreEqual(BaseBar bar)
    {
        // Matches only MarchBar instances that carry the same march id. OnUpdateProrgessbar uses
        // it to decide whether an update applies.
        if (!(bar is MarchBar))
        {
            return false;
        }
        var other = bar as MarchBar;
        return other.MarchBarInfo.marchID == MarchBarInfo.marchID;

    }

    protected override bool BarIsEquals(BaseBar bar)
    {
        if (!(bar is MarchBar))
        {
            return false;
        }
        var other = bar as MarchBar;
        // An idle incoming bar (id 0) matches by slot index, and an active one matches by march
        // id. For example, two idle bars at Index 2 are equal, and so are bars in different slots
        // that carry the same march.
        if (other.MarchBarInfo.marchID == 0)
        {
            if (other.Index != Index)
            {
                return false;
            }
        }
        else
        {
            if (other.MarchBarInfo.marchID != MarchBarInfo.marchID)
            {
                return false;
            }
        }
        return true;
    }

    protected override void OnBarFinishedTrigger()
    {

        // When the countdown ends, station and aid marches become their stay type and keep the
        // slot. Any other march with nonzero timing is removed from the manager UI, its slot is
        // cleared, and a tick redraws it at once. The zero check keeps an already idle slot from
        // being cleared again.
        if (MarchBarInfo.MType == march_Type.station_go || MarchBarInfo.MType == march_Type.station_stay)
        {
            MarchBarInfo.MType = march_Type.station_stay;
            BtnChangeToNormal();
        }
        else if (MarchBarInfo.MType == march_Type.aid_army_go || MarchBarInfo.MType == march_Type.aid_army_stay)
        {
            MarchBarInfo.MType = march_Type.aid_army_stay;
            BtnChangeToNormal();
        }
        else
        {
            if (PassSeds != 0 || Seconds != 0)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>((int)BsEventEnum.DeleteMarhcInManagerUi, MarchBarInfo.marchID));
                SetMarchInfo(new marchinfo());
                Seconds = 0;
                PassSeds = 0;
                RefreshTitle();
                OnTick();
            }
        }
    }

    protected override void RemoveEventListener()
    {
        base.RemoveEventListener();
        EventMgr.Instance.RemoveEventListener<proto.new_message.s2c_single_time_queue_response>((int)BsEventEnum.OnGetMarchTimeOutResp, OnGetTimeOutResp);
    }


    protected override void OnInit()
    {
        base.OnInit();

        RefreshTitle();
    }

    private void RefreshTitle()
    {
        var castle = DataMgr.CurCastleInfo;
        var max = castle.MaxMarchLineCount;
        // Counts this castle's visible bars whose march id is 0, which are its idle lines. The
        // title shows that count against the castle's line limit.
        var march_ing_count = DataMgr.Instance.AllBars.FindAll(bar => bar.CGuID == castle.GUID && bar.ShowInUi  && bar.MarchBarInfo != null && bar.MarchBarInfo.marchID == 0).Count;

        LblCate.text = string.Format(I18N.T("progressbar_title_2"), march_ing_count,max);
    }

    private bool HasTimeOut
    {
        get
        {
            // Stays never time out. Any other march times out once elapsed time reaches the
            // duration, or when no duration is set.
            switch (MarchBarInfo.MType)
            {
                case march_Type.station_stay:
                case march_Type.aid_army_stay:
                    return false;

                default:
                    return  Seconds <= PassSeds || Seconds <= 0;
            }
        }
    }

    private bool HasFree
    {
        get
        {
            // True when the remaining time is within DataMgr's AdvanceFinishTime. For example, 30
            // seconds left with 60 allowed counts as free.
            return DataMgr.Instance.AdvanceFinishTime >= Seconds - PassSeds;
        }
    }

    protected override void OnTick()
    {
        // Completes a deferred DoCheck once no scene change is in progress and the kingdom scene
        // is active.
        if (ClickChcked && !SceneMgr.Instance.Scene_Changing && SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
        {
            UIMgr.Instance.Open(EUIPage.UI_FindResource);
            ClickChcked = false;
        }
        UpdateText();
        UpdateSlider();
        UpdateBg();
    }

    public override string Tips
    {
        get
        {
            // Idle lines get a state tip, and active marches get none.
            if (MarchBarInfo.marchID == 0)
            {
                return I18N.T("progressbar_state_6");
            }
            return string.Empty;
        }
    }
}
