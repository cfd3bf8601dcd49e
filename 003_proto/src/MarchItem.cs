/*
 * Builds and wires the rows of a march list: each subclass fills one row's labels, progress bars
 * and buttons for a group of march types, and MarchItemBase holds the shared helpers and a static
 * registry of live rows. Init registers a mass-response listener, runs the subclass DoInit,
 * repositions the button grid and then records the row in mItemList under its march ID as a
 * string. Button handlers look rows up in that registry, raise events, open pages or send
 * requests, and several of them close the march list page. Dispose unhooks the listener and
 * removes the registry entry keyed by the row transform's name.
 */
using System.Collections.Generic;

using UnityEngine;
using LitJson;
using proto.new_message;

/// <summary>
/// Registry entry that pairs a march ID with its bar data and the row transform showing it;
/// AddMarch creates it and DelMarItem destroys its transform.
/// </summary>
public class MarItem
{
    public int marchID;
    public BaseBar marchBar;
    public Transform marchItem;
}

/// <summary>
/// Base for one march row; callers must call Init after construction, because only Init fills the
/// row through DoInit and registers it.
/// </summary>
public abstract class MarchItemBase : UiComponent, IMarchItem
{
    public BaseBar Minfo { get; private set; }

    /// <summary>
    /// Shared by every row of every subclass and keyed by the march ID as a decimal string, so
    /// march 1024 is stored under "1024"; a second row with the same ID overwrites the first entry.
    /// </summary>
    public static Dictionary<string, MarItem> mItemList = new Dictionary<string, MarItem>();
        
    public MarItem Mar { get; private set; }

    /// <summary>
    /// Bar length handed to CreatFlowNumBar; it equals the literal 498 that the subclasses pass to
    /// CreatTimeBar.
    /// </summary>
    protected const int BarLenght = 498;
    protected abstract void DoInit();
    /// <summary>
    /// Destroys the row object at once and drops its entry; an unknown ID only logs an error, and
    /// the count logged afterwards is the registry size after the attempt.
    /// </summary>
    protected void DelMarItem(string marchId)
    {
        if (mItemList.ContainsKey(marchId))
        {
            mItemList[marchId].marchItem.DestroyImmediateObj();
            mItemList.Remove(marchId);
        }
        else
        {
            Log.ETag("march","cant found the march id is {0}",marchId);
        }
        Log.I("march","DelMarItem marchId {0} totalCount {1}",marchId,mItemList.Count);
    }
    protected MarchItemBase(Transform transform, BaseBar minfo) : base(transform)
    {
        Minfo = minfo;
    }
    /// <summary>
    /// Removal uses transform.name as the key, so the entry is found only when the row object is
    /// named with its march ID; nothing is removed when the bar info is missing or the transform is
    /// already destroyed.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
        // Pairs with the AddEventListener in Init; without it a disposed row would still react to
        // mass responses.
        EventMgr.Instance.RemoveEventListener<BattleMassMessage>(AppEvent.Mass_response2, OnGet_Mass_response2);

        if (Minfo != null && Minfo.MarchBarInfo != null)
        {
           
            if (transform)
            {
                DelMarItem(transform.name);
            }

        }
        else
        {
            Log.ETag("march","Minfo or Minfo.MarchBarInfo is null");
        }
    }

    /// <summary>
    /// Fills the row header with avatar, action text, troop count and position; the caller formats
    /// the three strings beforehand.
    /// </summary>
    protected void SetItemTopInfo(Transform item, marchinfo minfo, string motion, string num, string pos)
    {
        if (item == null)
        {
            Log.ETag("march","item is null");
            return;
        }
        //头像
        string headicon = FGetTableValue.Get_Player_Avatar_Info(DataMgr.Instance.UserData.HeadId, "icon");
        var faceId = minfo.Face_id;
        UISprite player_Head_Icon = GetElement<UISprite>(item,
        "HeroPic");
        // A non-zero face ID shows that hero's icon instead; an empty icon name hides the sprite
        // rather than showing a blank one.
        if (faceId != 0)
        {
            headicon = HeroMgr.Instance.ShowHeroIcon(faceId, 1);
            if (headicon == string.Empty)
            {
                player_Head_Icon.gameObject.SetActive(false);
            }
            else
            {
                player_Head_Icon.spriteName = headicon;
            }

        }
        else
        {
            if (headicon == string.Empty)
            {
                player_Head_Icon.gameObject.SetActive(false);
            }
            else
            {
                 // The player avatar is applied through the table helper together with the VIP
                 // level instead of by setting the sprite name directly.
                 FGetTableValue.SetPlayerHeadIconGroup(player_Head_Icon.transform, "icon", DataMgr.Instance.UserData.HeadId, DataMgr.Instance.UserData.VipLv);
            }
            
        }

     
        //行动
        UILabel label = GetElement<UILabel>(
            item,"lbl_Type");
        label.text = motion;

        //部队数
        label = GetElement<UILabel>(
            item,"lbl_troop");

        // Spy marches hide the troop count; every other type activates the label explicitly before
        // setting the number.
        if (label)
        {
            if(minfo.MType == march_Type.spy_back || minfo.MType == march_Type.spy_go)
                label.transform.SetActive(false);
            else
            {
                label.transform.SetActive(true);
                label.text = num;
            }
            
        }
        
        //坐标
        label = GetElement<UILabel>(
            item,"lbl_pos");
        label.text = pos;
    }

    /// <summary>
    /// Every row that has run Init and is not yet disposed listens for this event; it builds a
    /// marchinfo holding only the kingdom and grid of the massed target, so BtnEvent_Move can jump
    /// there.
    /// </summary>
    private void OnGet_Mass_response2(CoreEvent<BattleMassMessage> arg)
    {
        var info = new marchinfo { Kingdom_id = arg.Data.beMassRoleInfo.kingdom, Target = arg.Data.beMassRoleInfo.grid };
        BtnEvent_Move(info);
    }

    /// <summary>
    /// The order matters: DoInit deactivates the buttons a march type does not use, and only
    /// afterwards does the grid reposition with hideInactive so the remaining buttons close ranks.
    /// </summary>
    public void Init()
    {
        EventMgr.Instance.AddEventListener<BattleMassMessage>(AppEvent.Mass_response2, OnGet_Mass_response2);

        DoInit();
        var grid = GetElement<UIGrid>("Btns");
        if (grid)
        {
            grid.hideInactive = true;
            grid.Reposition();
        }
        AddMarch(Minfo);
    }

    /// <summary>
    /// Keeps the entry in Mar and stores it under the march ID; Trans is the row transform that
    /// DelMarItem later destroys.
    /// </summary>
    private void AddMarch(BaseBar bar)
    {
        var temp = new MarItem();
        temp.marchID = bar.MarchBarInfo.marchID;
        temp.marchBar = bar;
        temp.marchItem = Trans;
        Mar = temp;
        mItemList[Mar.marchID + string.Empty] = Mar;
        Log.I("march", "AddMarch barid {0} totalCount {1}", bar.BarId, mItemList.Count);
    }

    /// <summary>
    /// Type 0 hides both bars, moves the buttons to y -116 and sets the row height to 166; type 1
    /// hides only the number bar, puts the time bar at (8, -111), the buttons at y -156 and the
    /// height at 200. Any other value leaves the layout as it is.
    /// </summary>
    protected void SetProgressBarStyle(int type)
    {
        if (type == 0)
        {
            Trans.FindChild("NumBar").SetActive(false);
            Trans.FindChild("TimBar").SetActive(false);
            Trans.FindChild("Btns").localPosition = new Vector3(0, -116, 0);
            Trans.GetComponent<UIWidget>().height = 166;
        }
        else if (type == 1)
        {
            Trans.FindChild("NumBar").SetActive(false);
            Trans.FindChild("TimBar").localPosition = new Vector3(8, -111, 0);
            Trans.FindChild("Btns").localPosition = new Vector3(0, -156, 0);
            Trans.GetComponent<UIWidget>().height = 200;
        }
    }

    /// <summary>
    /// A null button is ignored. The label text is set first; a null or empty label disables the
    /// button instead of attaching the callback, which is invoked with arg1 on click.
    /// </summary>
    protected void SetButtonEvent<TU>(UIButton btn, string btnLabel, System.Action<TU> callback, TU arg1)
    {
        if (btn == null)
        {
            return;
        }

        btn.transform.FindChild("Label").GetComponent<UILabel>().text = btnLabel;
        if (string.IsNullOrEmpty(btnLabel))
        {
            SetButtonDisable(btn);
        }
        else
        {
            this.SetButtonClickEvent(btn, callback, arg1);
        }
    }

    /// <summary>
    /// Broadcasts the march info as a Check_March event; the row itself does nothing more.
    /// </summary>
    protected void BtnEvent_Check(marchinfo info)
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent<marchinfo>(AppEvent.Check_March, info));
    }

    /// <summary>
    /// Click handler that does nothing.
    /// </summary>
    protected void BtnNull(int arg)
    {
    }

    /// <summary>
    /// Looks the row up by march ID and opens the speed-up page with its bar; a missing bar only
    /// logs an error.
    /// </summary>
    protected void BtnEvent_Speed(int marchID)
    {
        MarItem minfo = GetItemInfo(marchID);
        if (minfo.marchBar != null)
        {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataWithBarInfo(minfo.marchBar));
        }
        else
        {
            Log.ETag("march","mItem.marchBar is null");
        }
    }

    /// <summary>
    /// Jumps the map to the march's kingdom and target grid, then closes the march list.
    /// </summary>
    protected void BtnEvent_Move(marchinfo info)
    {
        UnityEngineExtends.Click_Btn_GotoTar(info.Kingdom_id, info.Target,true);
        UIMgr.Instance.Close(EUIPage.UI_marchList);
    }

    /// <summary>
    /// Converts with int.Parse, so a non-numeric string throws a FormatException.
    /// </summary>
    MarItem GetItemInfo(string marchID)
    {
        return GetItemInfo(int.Parse(marchID));
    }

    /// <summary>
    /// Returns null when no row is registered under the ID.
    /// </summary>
    MarItem GetItemInfo(int marchID)
    {
        MarItem minfo = null;
        if (mItemList.ContainsKey(marchID + string.Empty))
        {
            minfo = mItemList[marchID + string.Empty];
        }
        return minfo;
    }

    /// <summary>
    /// Staying types (resource, station, aid army and relic excavation stays) are recalled with a
    /// return request and the list closes; any other type goes through Get_March_Back and the list
    /// stays open.
    /// </summary>
    protected void BtnEvent_Return(int marchID)
    {
        MarItem minfo = GetItemInfo(marchID);
        if (minfo.marchBar != null)
        {
            marchinfo etity = minfo.marchBar.MarchBarInfo;
            if (etity.MType == march_Type.resource_stay || etity.MType == march_Type.station_stay || etity.MType == march_Type.aid_army_stay || etity.MType == march_Type.excavate_relic_stay)
            {
                C2S.ProtoKingdomMgr.Sendmarch_ReturnRequest(etity.marchID);
                UIMgr.Instance.Close(EUIPage.UI_marchList);
            }
            else
            {
                KindomSceneMgr.Instance.Get_March_Back(etity.marchID);
            }
        }
    }

    /// <summary>
    /// Requests the mass data by its ID and closes the list; BtnEvent_GotoMass does the same
    /// through a second request call.
    /// </summary>
    protected void BtnEvent_LookMass(int id)
    {
        BattleMassDataMgr.Instance.Get_Battle_Mass_Message(id);
        UIMgr.Instance.Close(EUIPage.UI_marchList);
    }

    protected void BtnEvent_GotoMass(int id)
    {
        BattleMassDataMgr.Instance.Get_Battle_Mass_Message2(id);
        UIMgr.Instance.Close(EUIPage.UI_marchList);
    }

    /// <summary>
    /// Unlike the reposition in Init, this also sets the grid pivot to Center, so the visible
    /// buttons are laid out around the grid's middle.
    /// </summary>
    protected void Repos()
    {
        var grid = GetElement<UIGrid>("Btns");
        grid.pivot = UIWidget.Pivot.Center;
        grid.hideInactive = true;
        grid.Reposition();
    }

    /// <summary>
    /// Returns false for null info and true otherwise; nothing on the row changes.
    /// </summary>
    public bool UpdateInfo(marchinfo minfo)
    {
        bool state = false;
        if (minfo == null)
        {
            return state;
        }

        state = true;
        return state;
    }
}

//行军GO
public class MarchGoItem : MarchItemBase
{
    public MarchGoItem(Transform trans, BaseBar minfo) : base(trans, minfo)
    {
    }

    /// <summary>
    /// Outgoing march: time bar plus Return, Move and Speed buttons; Check is shown only for types
    /// other than hero, trade, resource transport, league donation and spy.
    /// </summary>
    protected override void DoInit()
    {
        marchinfo etity = Minfo.MarchBarInfo;
        var motion = UIUsefulTool.Get_Army_Dis_By_Type(etity.MType,0);
        // The army count follows a localized prefix and uses N0 grouping, so 12500 prints as
        // "12,500" under an English culture.
        var num = string.Format("{0}{1:N0}", I18N.T("union_157"), etity.GetArmyNum());
        var pos = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(etity.Kingdom_id, etity.Target));
        SetItemTopInfo(Trans, etity,motion,num,pos);

        var timebar = GetElement<mProgressBar>(Trans,"TimBar");
        timebar.CreatTimeBar(498, Minfo);

        SetButtonEvent(GetElement<UIButton>(Trans,"Btns/Btn_1"), I18N.T("march_management_4"), BtnEvent_Return, etity.marchID);

        if (Minfo.MarchBarInfo.MType == march_Type.hero_go ||
            Minfo.MarchBarInfo.MType == march_Type.trade_go ||
            Minfo.MarchBarInfo.MType == march_Type.transport_res_go ||
            Minfo.MarchBarInfo.MType == march_Type.league_donation_go ||
            etity.MType == march_Type.spy_go)
        {
            GetChild(Trans, "Btns/Btn_2").SetActive(false);
        }
        else
        {
            SetButtonEvent(GetElement<UIButton>(Trans,"Btns/Btn_2"), I18N.T("march_management_5"), BtnEvent_Check, etity);
        }

        SetButtonEvent(GetElement<UIButton>(Trans,"Btns/Btn_3"), I18N.T("march_management_6"), BtnEvent_Move, etity);
        SetButtonEvent(GetElement<UIButton>(Trans,"Btns/Btn_4"), I18N.T("march_management_7"), BtnEvent_Speed, etity.marchID);
        SetProgressBarStyle(1);
    }
}

//行军back
public class MarchBackItem : MarchItemBase
{
    public MarchBackItem(Transform transform, BaseBar minfo) : base(transform, minfo)
    {
    }

    /// <summary>
    /// Returning march: the Return button is always hidden, and Check is hidden for trade, resource
    /// transport, league donation and spy returns.
    /// </summary>
    protected override void DoInit()
    {
        marchinfo etity = Minfo.MarchBarInfo;
        //1.部队动作，2.部队数量，3.目的地，4.资源数量
        var motion = UIUsefulTool.Get_Army_Dis_By_Type(etity.MType, 0);
        var num = string.Format("{0}{1:N0}", I18N.T("union_157"), etity.GetArmyNum());
        var pos = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(etity.Kingdom_id, etity.Target));
        SetItemTopInfo(Trans, etity,motion,num,pos);


        mProgressBar timebar = GetElement<mProgressBar>("TimBar");
        timebar.CreatTimeBar(498, Minfo);

        GetElement<UIButton>("Btns/Btn_1").gameObject.SetActive(false);
        if (Minfo.MarchBarInfo.MType == march_Type.trade_back ||
            Minfo.MarchBarInfo.MType == march_Type.transport_res_back ||
            Minfo.MarchBarInfo.MType == march_Type.league_donation_back ||
            etity.MType == march_Type.spy_back)
        {
            GetChild(Trans, "Btns/Btn_2").SetActive(false);
        }
        else
        {
            SetButtonEvent(GetElement<UIButton>(Trans,"Btns/Btn_2"), I18N.T("march_management_5"), BtnEvent_Check, etity);
        }

        SetButtonEvent(GetElement<UIButton>("Btns/Btn_3"), I18N.T("march_management_6"), BtnEvent_Move, etity);
        SetButtonEvent(GetElement<UIButton>("Btns/Btn_4"), I18N.T("march_management_7"), BtnEvent_Speed, etity.marchID);
        // Centers whatever buttons remain after hiding.
        Repos();
        SetProgressBarStyle(1);
    }
}

//集结行军GO
public class MarchMassGoItem : MarchItemBase
{
    public MarchMassGoItem(Transform transform, BaseBar minfo) : base(transform, minfo)
    {
    }

    /// <summary>
    /// Outgoing mass march: all four buttons are wired, with no hiding.
    /// </summary>
    protected override void DoInit()
    {
        marchinfo etity = Minfo.MarchBarInfo;
        var motion = UIUsefulTool.Get_Army_Dis_By_Type(etity.MType, 0);
        var num = string.Format("{0}{1:N0}", I18N.T("union_157"), etity.GetArmyNum());
        var pos = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(etity.Kingdom_id, etity.Target));
        SetItemTopInfo(Trans, etity,motion,num,pos);

        mProgressBar timebar = GetElement<mProgressBar>(Trans,"TimBar");
        timebar.CreatTimeBar(498, Minfo);

        SetButtonEvent(GetElement<UIButton>(Trans,"Btns/Btn_1"), I18N.T("march_management_4"), BtnEvent_Return, etity.marchID);
        SetButtonEvent(GetElement<UIButton>(Trans,"Btns/Btn_2"), I18N.T("march_management_5"), BtnEvent_Check, etity);
        SetButtonEvent(GetElement<UIButton>(Trans,"Btns/Btn_3"), I18N.T("march_management_6"), BtnEvent_Move, etity);
        SetButtonEvent(GetElement<UIButton>(Trans,"Btns/Btn_4"), I18N.T("march_management_7"), BtnEvent_Speed, etity.marchID);
        SetProgressBarStyle(1);
    }
}

//采集GO
public class MarchResGoItem : MarchItemBase
{
    public MarchResGoItem(Transform transform, BaseBar minfo) : base(transform, minfo)
    {
    }

    /// <summary>
    /// Gathering march; the action text is chosen with the resource type, and the Speed button is
    /// hidden.
    /// </summary>
    protected override void DoInit()
    {
        marchinfo etity = Minfo.MarchBarInfo;
        var motion = UIUsefulTool.Get_Army_Dis_By_Type(etity.MType, (int)Minfo.Res_Type);
        var num = string.Format("{0}{1:N0}", I18N.T("union_157"), etity.GetArmyNum());
        var pos = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(etity.Kingdom_id, etity.Target));
        SetItemTopInfo(Trans, etity,motion,num,pos);

        // Gold gets neither bar; other resources get a number bar with the resource icon, filling
        // toward the march Weight at Res_Speed, plus the time bar. No SetProgressBarStyle call
        // follows, so both bars keep the prefab layout.
        if (Minfo.Res_Type != Res_Type.gold)
        {
            mProgressBar numbar = GetElement<mProgressBar>(Trans,"NumBar");
            GetElement<UISprite>(Trans,"NumBar/spr_Pic").spriteName = FGetTableValue.Get_item_bag_Str((int)Minfo.Res_Type, "icon_s");
            numbar.CreatFlowNumBar(BarLenght, Minfo, etity.Weight, etity.Res_Speed);
            mProgressBar timebar = GetElement<mProgressBar>(Trans,"TimBar");
            timebar.CreatTimeBar(498, Minfo);
        }

        SetButtonEvent(GetElement<UIButton>(Trans,"Btns/Btn_1"), I18N.T("march_management_4"), BtnEvent_Return, etity.marchID);
        SetButtonEvent(GetElement<UIButton>(Trans,"Btns/Btn_2"), I18N.T("march_management_5"), BtnEvent_Check, etity);
        SetButtonEvent(GetElement<UIButton>(Trans,"Btns/Btn_3"), I18N.T("march_management_6"), BtnEvent_Move, etity);
        GetChild(Trans, "Btns/Btn_4").SetActive(false);
    }
}

//遗迹GO
public class MarchRelicGoItem : MarchItemBase
{
    public MarchRelicGoItem(Transform transform, BaseBar minfo) : base(transform, minfo)
    {
    }

    /// <summary>
    /// Relic march: the number bar tracks progress toward the relic's carry requirement, beside the
    /// time bar; Speed is hidden.
    /// </summary>
    protected override void DoInit()
    {
        marchinfo etity = Minfo.MarchBarInfo;
        var motion = UIUsefulTool.Get_Army_Dis_By_Type(etity.MType, (int)Minfo.Res_Type);
        var num = string.Format("{0}{1:N0}", I18N.T("union_157"), etity.GetArmyNum());
        var pos = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(etity.Kingdom_id, etity.Target));
        SetItemTopInfo(Trans, etity,motion,num,pos);

        mProgressBar numbar = this.GetElement<mProgressBar>(Trans,"NumBar");
        var icon_Pic = GetElement<UISprite>(Trans, "NumBar/spr_Pic");
        if (icon_Pic)
        {
            icon_Pic.spriteName = "Need_Carry";
            // Fixed icon, resized to a 34 by 34 square.
            icon_Pic.height = icon_Pic.width = 34;
        }
        // The carry target comes from the relic_refresh config for the relic level and goes
        // through int.Parse, so a missing or non-numeric value throws.
        var carry = int.Parse(ConfigMgr.Instance.getValue(etity.relic_level, "carry_need", "relic_refresh"));
        numbar.CreatFlowNumBar(BarLenght, Minfo, carry, etity.Res_Speed);
        mProgressBar timebar = GetElement<mProgressBar>(Trans, "TimBar");
        timebar.CreatTimeBar(498, Minfo);
        SetButtonEvent(GetElement<UIButton>(Trans, "Btns/Btn_1"), I18N.T("march_management_4"), BtnEvent_Return, etity.marchID);
        SetButtonEvent(GetElement<UIButton>(Trans, "Btns/Btn_2"), I18N.T("march_management_5"), BtnEvent_Check, etity);
        SetButtonEvent(GetElement<UIButton>(Trans, "Btns/Btn_3"), I18N.T("march_management_6"), BtnEvent_Move, etity);
        GetChild(Trans, "Btns/Btn_4").SetActive(false);
    }
}

//占领
public class MarchStayItem : MarchItemBase
{
    public MarchStayItem(Transform transform, BaseBar minfo) : base(transform, minfo)
    {
    }

    /// <summary>
    /// Staying march: no bars are created, style 0 hides both, and only Return, Check and Move
    /// remain.
    /// </summary>
    protected override void DoInit()
    {
        marchinfo etity = Minfo.MarchBarInfo;
        var motion = UIUsefulTool.Get_Army_Dis_By_Type(etity.MType, 0);
        var num = string.Format("{0}{1:N0}", I18N.T("union_157"), etity.GetArmyNum());
        var pos = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(etity.Kingdom_id, etity.Target));
        SetItemTopInfo(Trans, etity,motion,num,pos);

        SetButtonEvent(GetElement<UIButton>("Btns/Btn_1"), I18N.T("march_management_4"), BtnEvent_Return, etity.marchID);
        SetButtonEvent(GetElement<UIButton>("Btns/Btn_2"), I18N.T("march_management_5"), BtnEvent_Check, etity);
        SetButtonEvent(GetElement<UIButton>("Btns/Btn_3"), I18N.T("march_management_6"), BtnEvent_Move, etity);
        GetChild(Trans, "Btns/Btn_4").SetActive(false);
        SetProgressBarStyle(0);
    }
}

//集结驻留
public class MarchPrepareMassItem : MarchItemBase
{
    public MarchPrepareMassItem(Transform transform, BaseBar minfo) : base(transform, minfo)
    {
    }

    /// <summary>
    /// Mass preparation: only Check and Move remain, with the time bar shown.
    /// </summary>
    protected override void DoInit()
    {
        marchinfo etity = Minfo.MarchBarInfo;
        var motion = UIUsefulTool.Get_Army_Dis_By_Type(etity.MType, 0);
        var num = string.Format("{0}{1:N0}", I18N.T("union_157"), etity.GetArmyNum());
        var pos = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(etity.Kingdom_id, etity.Target));
        SetItemTopInfo(Trans, etity,motion,num,pos);

        mProgressBar timebar = this.GetElement<mProgressBar>("TimBar");
        timebar.CreatTimeBar(498, Minfo);

        this.SetButtonEvent(GetElement<UIButton>("Btns/Btn_2"), I18N.T("march_management_5"), BtnEvent_Check, etity);
        this.SetButtonEvent(GetElement<UIButton>("Btns/Btn_3"), I18N.T("march_management_6"), BtnEvent_Move, etity);
        GetChild(Trans, "Btns/Btn_1").SetActive(false);
        GetChild(Trans, "Btns/Btn_4").SetActive(false);
        SetProgressBarStyle(1);
    }
}

//集结驻留
public class MarchMassStayItem : MarchItemBase
{
    public MarchMassStayItem(Transform transform, BaseBar minfo) : base(transform, minfo)
    {
    }

    /// <summary>
    /// Mass stay: Btn_4 is reused to view the mass by massId, Btn_1 and Btn_2 are hidden, and style
    /// 0 drops both bars.
    /// </summary>
    protected override void DoInit()
    {
        marchinfo etity = Minfo.MarchBarInfo;
        var motion = UIUsefulTool.Get_Army_Dis_By_Type(etity.MType, 0);
        var num = string.Format("{0}{1:N0}", I18N.T("union_157"), etity.GetArmyNum());
        var pos = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(etity.Kingdom_id, etity.Target));
        SetItemTopInfo(Trans, etity,motion,num,pos);

        SetButtonEvent(GetElement<UIButton>("Btns/Btn_3"), I18N.T("march_management_6"), BtnEvent_Move, etity);
        SetButtonEvent(GetElement<UIButton>("Btns/Btn_4"), I18N.T("29"), BtnEvent_LookMass, etity.massId);
        GetElement<UIButton>("Btns/Btn_1").gameObject.SetActive(false);
        GetElement<UIButton>("Btns/Btn_2").gameObject.SetActive(false);
        Repos();
        SetProgressBarStyle(0);
    }
}
