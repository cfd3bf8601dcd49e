/*
 * Builds the activity pages that list progress goals with rewards for one activity sub-type. Each
 * concrete page picks a sub-type in one of three ways: directly, from an army type or from a
 * resource type. Each also supplies a localisation key and a navigation action, while the shared
 * base maps the sub-type to a numeric type id. On show it subscribes to the detail event and sends
 * a detail request; a reply whose type id matches rebuilds the items, fills the list widget and
 * starts a countdown in the deadline label. Replies are ignored until DoInit has created the list
 * widget.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

public abstract class GameActListPage : BaseGameActPage
{
    private UIGrid _grid;
    private Transform _item;
    private GameActList _list;
    /// <summary>
    /// Sub-type fixed by the constructor; it is stamped on every list item and handed to DoNavigate
    /// by Navigate.
    /// </summary>
    private readonly GameActSubType _gameActSubType;
    /// <summary>
    /// Numeric form of _gameActSubType, compared with twinfo.type_id so a page ignores detail
    /// replies meant for other activities.
    /// </summary>
    private readonly int _typeId;
    /// <summary>
    /// Items built from the latest reply; they are disposed and cleared before each rebuild, and
    /// the same list instance is handed to the list widget.
    /// </summary>
    private readonly List<GameActListItem> _actItems = new List<GameActListItem>();
    /// <summary>
    /// Handle of the running countdown timer; 0 means no timer is registered.
    /// </summary>
    private int _timer;

    protected GameActListPage(GameActSubType type)
    {
        _gameActSubType = type;
        _typeId = NetMgr.Instance.UIActivityManager.MappingGameActSubTypeToInt(type);
    }

    /// <summary>
    /// Maps an army type to a training sub-type, with siege and traps both using TrainTrap. Any
    /// other value leaves _gameActSubType at its default before the id is computed.
    /// </summary>
    protected GameActListPage(armyType type)
    {
        switch (type)
        {
            case armyType.NearSoldier:
                _gameActSubType = GameActSubType.TrainBBArmy;
                break;
            case armyType.NearKnight:
                _gameActSubType = GameActSubType.TrainQBArmy;
                break;
            case armyType.FarBow:
                _gameActSubType = GameActSubType.TrainGBArmy;
                break;
            case armyType.FarSiege:
            case armyType.Trap:
                _gameActSubType = GameActSubType.TrainTrap;
                break;
        }
        _typeId = NetMgr.Instance.UIActivityManager.MappingGameActSubTypeToInt(_gameActSubType);
    }

    /// <summary>
    /// Maps a resource type to a gathering sub-type; an unlisted value leaves _gameActSubType at
    /// its default before the id is computed.
    /// </summary>
    protected GameActListPage(Res_Type type)
    {
        switch (type)
        {
            case Res_Type.food:
                _gameActSubType = GameActSubType.GatherFood;
                break;
            case Res_Type.wood:
                _gameActSubType = GameActSubType.GatherWood;
                break;
            case Res_Type.stone:
                _gameActSubType = GameActSubType.GatherStone;
                break;
            case Res_Type.iron:
                _gameActSubType = GameActSubType.GatherIron;
                break;
            case Res_Type.sliver:
                _gameActSubType = GameActSubType.GatherSilver;
                break;
        }

        _typeId = NetMgr.Instance.UIActivityManager.MappingGameActSubTypeToInt(_gameActSubType);
    }

    /// <summary>
    /// Unsubscribes and removes the countdown so no later tick writes to the label; resetting
    /// _timer to 0 makes a second Dispose skip RemoveTimer.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
        EventMgr.Instance.RemoveEventListener<s2c_get_wondful_response>((int)eEvent.UI_GET_SUB_TAG_DETAIL, OnGetActDetailInfo);

        if (_timer > 0)
        {
            TimerMgr.Instance.RemoveTimer(_timer);
            _timer = 0;
        }
    }

    private void ResetActItems()
    {
        foreach (GameActListItem item in _actItems)
        {
            item.Dispose();
        }
        _actItems.Clear();
    }

    /// <summary>
    /// Rebuilds _actItems with one item per winfo entry, each with its rewards converted in order.
    /// For example, two entries with three rewards each give two items holding three
    /// RewardListItems apiece. It returns the field itself, so the next rebuild replaces what the
    /// caller was given.
    /// </summary>
    private List<GameActListItem> Switch2GameActListItem(s2c_get_wondful_response resp)
    {
        ResetActItems();
        List<WondfulInfo> list = resp.twinfo.winfo;

        for (int i = 0, count = list.Count; i < count; i++)
        {
            // Every item gets the same title from the subclass Key; progress, target, claim status
            // and id come from the entry.
            GameActListItem item = new GameActListItem(this)
            {
                Title = I18N.T(Key),
                Type = _gameActSubType,
                Cur = list[i].cur_data,
                Total = list[i].need_data,
                Status = list[i].get_reward,
                Id=list[i].wondul_id,
            };

            List<Reward_Item_Data> rewards = list[i].reward2;

            item.Items = new List<RewardListItem>();
            for (int j = 0, count2 = rewards.Count; j < count2; j++)
            {
                Reward_Item_Data rewardItemData = rewards[j];
                RewardListItem itemData = ConvertReward_Item_Data2RewardListItem(rewardItemData);
                item.Items.Add(itemData);
            }

            _actItems.Add(item);
        }

        return _actItems;
    }

    /// <summary>
    /// Acts only when the list widget exists (DoInit has run) and the reply's type id equals this
    /// page's _typeId.
    /// </summary>
    private void OnGetActDetailInfo(CoreEvent<s2c_get_wondful_response> arg)
    {
        if (_list != null && arg.Data.twinfo.type_id == _typeId)
        {
            // 列表初始化
            List<GameActListItem> arr = Switch2GameActListItem(arg.Data);
            _list.Init(arr, null);

            UILabel lblDesc = GetElement<UILabel>("top/LblDesc1");
            if (lblDesc)
            {
				int type = NetMgr.Instance.UIActivityManager.MappingGameActSubTypeToInt(_gameActSubType);
                string key = ConfigMgr.Instance.getValue(type, "deadline", "event_type");

                // The end time is the current server time plus left_time, converted to a date and
                // formatted with the huodong_data_01 pattern; the remaining part is formatted
                // separately from left_time.
                ulong endTime=DateTimeUtil.ServerTime + arg.Data.twinfo.left_time;
                DateTime endDateTime = DateTimeUtil.GetTime(endTime + "");
                lblDesc.text = string.Format(I18N.T(key), endDateTime.ToString(I18N.T("huodong_data_01")), UIUsefulTool.FormatTimeStrEx(arg.Data.twinfo.left_time));

                // Removes an earlier countdown so that repeated replies leave only one timer
                // updating the label.
                if (_timer > 0)
                {
                    TimerMgr.Instance.RemoveTimer(_timer);
                }
                // Each tick re-renders the text from left_time and then decrements left_time in
                // the reply object itself. It returns false once the label is destroyed or
                // left_time is 0. With left_time 2, one tick shows 2 and sets it to 1, the next
                // shows 1 and sets it to 0, and the third returns false.
                _timer = TimerMgr.Instance.AddTimer(() =>
                {
                    string buffer = key;
                    if (lblDesc == null || arg.Data.twinfo.left_time == 0)
                    {
                        return false;
                    }

                    string msg = string.Format(I18N.T(buffer), endDateTime.ToString(I18N.T("huodong_data_01")), UIUsefulTool.FormatTimeStrEx(arg.Data.twinfo.left_time));
                    lblDesc.text = msg;
                    arg.Data.twinfo.left_time--;

                    return true;
                }, 0, 1);
            }
        }
    }

    /// <summary>
    /// Finds the grid and item template and creates the list widget; until this runs, detail
    /// replies are ignored.
    /// </summary>
    protected override void DoInit()
    {
        _grid = GetElement<UIGrid>("bottom/List/Panel/Grid");
        _item = GetChild("Item");
        _list = new GameActList(_gameActSubType, _grid.transform, _item);
    }

    /// <summary>
    /// Copies id and count, and derives both the item type and the reward type from the single
    /// item_type field through ItemMgr.
    /// </summary>
    protected RewardListItem ConvertReward_Item_Data2RewardListItem(Reward_Item_Data data)
    {
        RewardListItem item = new RewardListItem();
        item.ItemId = data.item_id;
        item.ItemCount = data.item_num;
        item.ItemType = ItemMgr.Instance.GetItemTypeByType(data.item_type);
        item.RewardType = ItemMgr.Instance.GetRewardType(data.item_type);
        return item;
    }

    /// <summary>
    /// Removing before adding keeps exactly one subscription when the page is shown repeatedly; the
    /// reply to ReqActDetailInfo arrives through that event.
    /// </summary>
    protected override void OnShow()
    {
        base.OnShow();

        EventMgr.Instance.RemoveEventListener<s2c_get_wondful_response>((int)eEvent.UI_GET_SUB_TAG_DETAIL, OnGetActDetailInfo);
        EventMgr.Instance.AddEventListener<s2c_get_wondful_response>((int)eEvent.UI_GET_SUB_TAG_DETAIL, OnGetActDetailInfo);
        NetMgr.Instance.UIActivityManager.ReqActDetailInfo(ActSubType);
    }

    /// <summary>
    /// Public entry point that passes this page's sub-type to the subclass's DoNavigate.
    /// </summary>
    public void Navigate()
    {
        DoNavigate(_gameActSubType);
    }

    /// <summary>
    /// Localisation key used as the title of every list item.
    /// </summary>
    protected abstract string Key { get; }

    protected abstract void DoNavigate(GameActSubType gameActSubType);
}

// 累计充值
public class AccumulativeRechargeGameActPage : GameActListPage
{
    public AccumulativeRechargeGameActPage() : base(GameActSubType.AccumulativeRecharge)
    {
    }

    protected override string Key
    {
        get { return "huodong_chongzhi_01"; }
    }

    protected override void DoNavigate(GameActSubType gameActSubType)
    {
        // Opens the charge gift list.
        UIMgr.Instance.Open_UI_Charge_Gift_List();
    }
}

// 累计消费
public class AccumulativeCostGameActPage : GameActListPage
{
    public AccumulativeCostGameActPage() : base(GameActSubType.AccumulativeCost)
    {
    }

    protected override string Key
    {
        get { return "huodong_chongzhi_02"; }
    }

    protected override void DoNavigate(GameActSubType gameActSubType)
    {
        // Stores the item dialog arguments on the controller first, so they are already set when
        // OPENITEMDIALOG is dispatched with 5.
        GameMgr.Instance.LiveNessController.ItemMainArgs = new Vctor2(OpenItemType.Shop, UIItemMain_ItemType.Resource_Item);
        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>((int)eEvent.OPENITEMDIALOG, 5));
    }
}

// 每日单笔充值
public class EveryDaySingleRechargeGameActPage : GameActListPage
{
    public EveryDaySingleRechargeGameActPage() : base(GameActSubType.EveryDaySingleRecharge)
    {
    }

    protected override string Key
    {
        get { return "huodong_chongzhi_03"; }
    }

    protected override void DoNavigate(GameActSubType gameActSubType)
    {
        UIMgr.Instance.Open_UI_Charge_Gift_List();
    }
}

// 击杀野蛮人
public class AttackMonsterGameActPage : GameActListPage
{
    public AttackMonsterGameActPage() : base(GameActSubType.AttackMonster)
    {
    }

    protected override string Key
    {
        get { return "huodong_game_01"; }
    }

    protected override void DoNavigate(GameActSubType gameActSubType)
    {
        // Requests world map info for level-1 monster points and shows the "attack" touch panel.
        GameMgr.Instance.LiveNessController.SendMapWorldInfoRequest(PointType.type_monster, (int)MonsterLevel._1);
        GameMgr.Instance.LiveNessController.ShowTouchPanel("attack");
    }
}

// 耗费体力
public class SpendEnergyGameActPage : GameActListPage
{
    public SpendEnergyGameActPage() : base(GameActSubType.SpendEnergy)
    {
    }

    protected override string Key
    {
        get { return "huodong_game_02"; }
    }

    protected override void DoNavigate(GameActSubType gameActSubType)
    {
        GameMgr.Instance.LiveNessController.SendMapWorldInfoRequest(PointType.type_monster, (int)MonsterLevel._1);
        GameMgr.Instance.LiveNessController.ShowTouchPanel("attack");
    }
}

// 释放魔法
public class ReleaseMagicGameActPage : GameActListPage
{
    public ReleaseMagicGameActPage() : base(GameActSubType.ReleaseMagic)
    {
    }

    protected override string Key
    {
        get { return "huodong_game_03"; }
    }

    protected override void DoNavigate(GameActSubType gameActSubType)
    {
        // Without current castle info there is no target position, so it logs and stops.
        UserCastleInfo ci = DataMgr.CurCastleInfo;
        if (ci == null)
        {
            Log.E("没有获取到城市信息");
            return;
        }

        // Records the castle position as the kingdom target, moves there and shows the "magic"
        // touch panel.
        TaskGuideMgr.Instance.KingdomTargertPos = ci.Pos;
        UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, ci.Pos);
        GameMgr.Instance.LiveNessController.ShowTouchPanel("magic");
    }
}

// 消耗魔法力
public class SpendMagicPowerGameActPage : GameActListPage
{
    public SpendMagicPowerGameActPage() : base(GameActSubType.SpendMagicPower)
    {
    }

    protected override string Key
    {
        get { return "huodong_game_04"; }
    }

    protected override void DoNavigate(GameActSubType gameActSubType)
    {
        UserCastleInfo ci = DataMgr.CurCastleInfo;
        if (ci == null)
        {
            Log.E("没有获取到城市信息");
            return;
        }

        TaskGuideMgr.Instance.KingdomTargertPos = ci.Pos;
        UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, ci.Pos);
        GameMgr.Instance.LiveNessController.ShowTouchPanel("magic");
    }
}

// 训练
public class TrainningGameActPage : GameActListPage
{
    private readonly armyType _armyType;

    public TrainningGameActPage(armyType armyType) : base(armyType)
    {
        this._armyType = armyType;
    }

    /// <summary>
    /// The key follows the army type given to the constructor; an unlisted type yields an empty
    /// key.
    /// </summary>
    protected override string Key
    {
        get
        {
            string key = string.Empty;

            switch (_armyType)
            {
                case armyType.NearSoldier:
                    key = "huodong_game_05";
                    break;
                case armyType.NearKnight:
                    key = "huodong_game_06";
                    break;
                case armyType.FarBow:
                    key = "huodong_game_07";
                    break;
                case armyType.FarSiege:
                    key = "huodong_game_08";
                    break;
                case armyType.Trap:
                    key = "huodong_game_09";
                    break;
            }

            return key;
        }
    }

    protected override void DoNavigate(GameActSubType gameActSubType)
    {
        // Uses the first barracks of the current castle as the build for the training page; if
        // there is no barracks, it shows the activity_002 notice instead.
        List<CityBuildInfo> barracks = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid,BuildingType.btype_barracks);
        if (barracks.Count > 0)
        {
            DataMgr.Instance.CSGridInfo.Build = barracks[0];
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Training, new Vctor2(0, 0));
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("activity_002"), false);
        }
    }
}

// 采集
public class GatherGameActPage : GameActListPage
{
    private readonly Res_Type _resType;

    public GatherGameActPage(Res_Type resType) : base(resType)
    {
        this._resType = resType;
    }

    protected override string Key
    {
        get
        {
            string key = string.Empty;

            switch (_resType)
            {
                case Res_Type.food:
                    key = "huodong_game_10";
                    break;
                case Res_Type.wood:
                    key = "huodong_game_11";
                    break;
                case Res_Type.stone:
                    key = "huodong_game_12";
                    break;
                case Res_Type.iron:
                    key = "huodong_game_13";
                    break;
                case Res_Type.sliver:
                    key = "huodong_game_14";
                    break;
            }

            return key;
        }
    }

    protected override void DoNavigate(GameActSubType gameActSubType)
    {
        // Requests resource points for this resource type, passing the type as an int, and shows
        // the "occupation" touch panel.
        GameMgr.Instance.LiveNessController.SendMapWorldInfoRequest(PointType.type_resourcepoint, (int)_resType);
        GameMgr.Instance.LiveNessController.ShowTouchPanel("occupation");
    }
}

// 累计登陆
public class AccumulativeLoginGameActPage : GameActListPage
{
    public AccumulativeLoginGameActPage() : base(GameActSubType.AccumulativeLogin)
    {
    }

    protected override string Key
    {
        get { return "huodong_denglu_01"; }
    }

    /// <summary>
    /// Login activities have nowhere to navigate, so this does nothing.
    /// </summary>
    protected override void DoNavigate(GameActSubType gameActSubType)
    {
        return;
    }
}

// 每日登陆
public class EveryLoginGameActPage : GameActListPage
{
    public EveryLoginGameActPage() : base(GameActSubType.EveryLogin)
    {
    }

    protected override string Key
    {
        get { return "huodong_denglu_05"; }
    }

    /// <summary>
    /// Does nothing, as with the accumulated login page.
    /// </summary>
    protected override void DoNavigate(GameActSubType gameActSubType)
    {
        return;
    }
}
