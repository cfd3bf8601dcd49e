/*
 * Builds the alliance troop donation screen, where the player picks troop counts within the
 * castle's march capacity and sends them as a march to the alliance castle. Open loads the UI
 * asset, and fillContent binds the widgets, reads the "union_army_price" table and requests army
 * info. The completion event then triggers CreateDonateAmrs, which builds one row per donatable
 * troop type. Each row reports count changes through NumberChanged to ShowDonateInfo, which clamps
 * the total, updates the feats and count labels and recomputes the march time. DonateAmrs
 * validates the selection and sends the march with the last computed time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class UIAllianceDonates : UIBase
{
    /// <summary>
    /// Row transforms keyed by troop config id. They are kept across rebuilds, so a troop type
    /// reuses its row instead of cloning the template again.
    /// </summary>
    private readonly Dictionary<string, Transform> _armsItem = new Dictionary<string, Transform>();
    /// <summary>
    /// Row controllers of the current build. CreateDonateAmrs clears and refills them, and every
    /// selection total is computed from them.
    /// </summary>
    private readonly List<DonateArmyItem> _items = new List<DonateArmyItem>();

    /// <summary>
    /// March duration from the most recent CalculateMarckTimer call. DonateAmrs sends this value,
    /// so it reflects the selection as of the last count change.
    /// </summary>
    private int _marchTime;
    private Transform _item;
    private UIButton _close;
    private UIButton _donates;
    private UIGrid _itemGrid;
    private UILabel _featsNum;
    private UILabel _donateNum;
    private UserCastleInfo _castle;
    private Dictionary<string, Dictionary<string, string>> _donateArms;
    /// <summary>
    /// Reused buffer returned by GetAList; each call replaces its contents.
    /// </summary>
    private readonly List<int> _aList = new List<int>();
    private UILabel _marchTimer;

	public override void Open(UIData uidata, object data = null)
    {
	    base.Open(uidata, data);
	    AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Alliance_DonatesoldiersUI");
	}

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<bool>(AppEvent.AllianceDonatesUI_GetTroopInfo_done, GetTroopInfoDone);
    }

    protected override void fillContent()
    {
        _item = getElement<Transform>("Item");
        _itemGrid = getElement<UIGrid>("DragPanel/Gird");

        _donates = getElement<UIButton>("Bottom_info/Btn");
        _donateNum = getElement<UILabel>("Bottom_info/Icon_size/Lbl_num");

        _featsNum = getElement<UILabel>("Bottom_info/Icon_feats/Lbl_num");

        _close = getElement<UIButton>("Top/Btn_return");
        SetButtonClickEvent(_close, CloseView);
        SetButtonClickEvent(_donates, DonateAmrs);

	    var title = getElement<UILabel>("Top/Titile_Thesoldiers");
		title.text = I18N.T("btn_union_donate_troops");

		title = getElement<UILabel>("Bottom_info/Btn/Lbl_donation");
	    title.text = I18N.T("union_20");
		_marchTimer = getElement<UILabel>("Bottom_info/Btn/GameObject/Lbl_time");

	    // Keyed by troop config id. Each entry supplies "conversion_id" for the row filter and
	    // "sell" for pricing the feats.
	    _donateArms = ConfigMgr.Instance.getTable("union_army_price");

        // Rows are built only after the reply arrives and AllianceDonatesUI_GetTroopInfo_done
        // fires, not here.
        NetMgr.Instance.UINetCastleMsg.Send_ArmyInfo_Request(DataMgr.CCastleGuid, TimeQueueType.Troop);
    }

	private void GetTroopInfoDone(CoreEvent<bool> e)
    {
        CreateDonateAmrs();
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(AppEvent.AllianceDonatesUI_GetTroopInfo_done, GetTroopInfoDone);
    }

    public override void ClickReturnBack()
    {
        EventDelegate.Execute(_close.onClick);
    }

    private void CreateDonateAmrs()
    {
        _castle = null;
        _castle = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid);
        // Without castle data no rows are built and _castle stays null, so the timer and donate
        // handlers return early.
        if (_castle == null) return;
        var lList = new List<string>();
        foreach (var item in _castle.ReserveServiceData.CastleArmyInfoDic.army_InfoGroup)
        {
            lList.Add(item.config_id.ToString());
        }

        // The counter starts at zero selected against MaxMarchCount, and ShowDonateInfo rewrites
        // it afterwards.
        _donateNum.text = string.Format("0/{0}", _castle.MaxMarchCount);
        _castle.SortTroops();
        _items.Clear();
        for (var i = 0; i < lList.Count; i++)
        {
            var id = lList[i];
            // A troop type is donatable only if it has a price row whose conversion_id is a
            // positive integer; for example, a conversion_id of "0" or "" skips the type.
            if (!_donateArms.ContainsKey(id) || string.IsNullOrEmpty(_donateArms[id]["conversion_id"]) ||
                int.Parse(_donateArms[id]["conversion_id"]) <= 0)
                continue;

            var num = _castle.GetTroopNormalNum(id);
            // Types with no normal troops get no row.
            if (num <= 0) continue;

            Transform item;
            if (!_armsItem.TryGetValue(id, out item))
            {
                item = _item.InstantiateObj();
                if (item == null)
                {
                    Log.ETag("donate", "item ins fail");
                    continue;
                }
                item.name = id;
                _armsItem[id] = item;
            }

            if (!item)
            {
                Log.ETag("army", "_item ins fail");
                continue;
            }
            // A fresh controller wraps the cached transform on each rebuild, and NumberChanged is
            // wired before Init.
            var dai = new DonateArmyItem(item);
            dai.NumberChanged += ShowDonateInfo;
			dai.Init(id, num);
            // Passing false keeps the template's local layout, and the single Reposition after the
            // loop arranges all rows.
            item.SetParent(_itemGrid.transform, false);
            _items.Add(dai);
        }
        _itemGrid.Reposition();
        // If no row was built, the empty-state page is shown instead.
        if (_items.Count <= 0)
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "army_info_31", true, -35f);
        }
    }

    /// <summary>
    /// Lists the config ids of rows with a positive count, which is the form the march time
    /// calculation takes.
    /// </summary>
    private List<int> GetAList()
    {
        _aList.Clear();
        for (int i = 0, imax = _items.Count; i < imax; i++)
        {
            var it = _items[i];
            if (it.Count > 0)
            {
                _aList.Add(it.ArmyId);
            }
        }

        return _aList;
    }

    /// <summary>
    /// Builds a new Army_Info for each row with a positive count. This list becomes the march's
    /// Alist and the base for all totals.
    /// </summary>
    private List<Army_Info> GetTotalArmy()
    {
        var lList = new List<Army_Info>();
        for (int i = 0, imax = _items.Count; i < imax; i++)
        {
            var it = _items[i];
            if (it.Count > 0)
            {
                lList.Add(new Army_Info {AID = it.ArmyId, ACount = it.Count});
            }
        }

        return lList;
    }

    /// <summary>
    /// 时间显示与出征一致
    /// </summary>
    private void CalculateMarckTimer()
    {
        if (_castle == null) return;
        var aList = GetAList();
        // Uses the league army march type with hero id 0 and targets the alliance castle position,
        // matching the march DonateAmrs sends.
        int buffSpeed = March_Time_Compute.Get_March_Speed_Gain(0, march_Type.league_army_go);
        var time = March_Time_Compute.Get_March_Speed_Time(buffSpeed, 0, aList,
            march_Type.league_army_go, _castle.Pos, DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_Pos);
		_marchTimer.text = UIUsefulTool.FormatTimeStr(time);
        _marchTime = time;
    }

    private void DonateAmrs()
    {
        if (_castle == null) return;
        var alist = GetTotalArmy();
        var totalsel = alist.Sum(item => item.ACount);
        // An empty selection, no free march slot, or a total above MaxMarchCount each stops with a
        // message before anything is sent, checked in that order.
        if (alist.Count == 0)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_59"));
            return;
        }
        if (DataMgr.Instance.HasNotFreeMarchBar())
        {
            UIMgr.Instance.ShowNotHaveEnoughArmy();
            return;
        }
        if (totalsel > _castle.MaxMarchCount)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_61"));
            return;
        }
        //出征前确认
        if (UIUsefulTool.Judge_Peace_Buff() != -1)
        {
            UIMgr.Instance.PopupDialog(sel =>
            {
                if (sel == 1){
					var m = new marchinfo
                    {
                        Target = DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_Pos,
                        HeroID = 0,
                        Alist = alist,
                        MType = march_Type.league_army_go
                    };
                    // CastleId is set to the sending castle before the request goes out.
                    DataMgr.CastleId = _castle.GUID;
                    C2S.ProtoKingdomMgr.Send_march_Request(m, _marchTime);
                    CloseView();
                }
            }, I18N.T("alliance_administration_11_1"), I18N.T("research_btn_2"), I18N.T("research_16"), I18N.T("magic_prompt_4"));
            return;
        }
        var ma = new marchinfo
        {
            Target = DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_Pos,
            HeroID = 0,
            Alist = alist,
            MType = march_Type.league_army_go
        };
        DataMgr.CastleId = _castle.GUID;
        C2S.ProtoKingdomMgr.Send_march_Request(ma, _marchTime);
        CloseView();
    }

    /// <summary>
    /// armid picks the changed row, select is its requested count, and selnum1 is the divisor that
    /// maps a count back to the slider range.
    /// </summary>
    private void ShowDonateInfo(int armid,int select, int selnum1, UIInput itemInput)
    {
        var addnum = 0;
        // The raw request is stored first so that the total includes it.
        _items.Find(item => item.ArmyId == armid).Count = select;
        var totalslist = GetTotalArmy();
        var totalsel = totalslist.Sum(item => item.ACount);

        if (totalsel > _castle.MaxMarchCount)
        {
            // 超出最大数计算
            select -= (totalsel - _castle.MaxMarchCount);

            if (select <= 0)
            {
                // If the other rows already fill the capacity, this row drops to zero.
                select = 0;
                _items.Find(item => item.ArmyId == armid)._itemSlider.value = 0f;
            }
            else
            {
                _items.Find(item => item.ArmyId == armid)._itemSlider.value = select / (selnum1 * 1.0f);
            }
            _items.Find(item => item.ArmyId == armid).Count = select;
            _items.Find(item => item.ArmyId == armid)._input.value = select.ToString();

            totalsel = _castle.MaxMarchCount;
            // The list is re-read after the clamp so that the feats use the corrected count.
            totalslist = GetTotalArmy();
        }

        // Feats are each troop's "sell" price times its count, summed; for example, 300 troops
        // priced 2 give +600.
        addnum = totalslist.Sum(item => int.Parse(ConfigMgr.Instance.getValue(item.AID, "sell", "union_army_price")) * item.ACount);
        _featsNum.text = string.Format("+{0:N0}", addnum);
        // The arguments are swapped in the format so that the label reads selected/maximum.
        _donateNum.text = string.Format("{1:N0}/{0:N0}", _castle.MaxMarchCount, totalsel);
        CalculateMarckTimer();
    }

    /// <summary>
    /// Closes the UI_Empty page as well as this view.
    /// </summary>
    private void CloseView()
    {
        UIMgr.Instance.Close(EUIPage.UI_Empty);
        Close();
    }
}
