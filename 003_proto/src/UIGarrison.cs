/*
 * Shows a zone in two tabs: one lists the troops stationed there, grouped by troop level, plus its
 * defending force, and the other lets the player pick troops from the current castle and march
 * them to the zone. The first tab asks the game server for zone data in SendRequest and builds
 * rows in RespZoneInfo. The second tab requests castle troop info and builds slider rows when
 * GET_TROOP_INFO_DONE arrives. Those rows register their count labels in _selectAmrs, which is
 * read back for totals, march time and the final march request. CalculateMarckTimer fills
 * March_Time, which RealZoneArmyGo sends.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using proto.new_message;
/// <summary>
/// 联盟驻地
/// </summary>
public class UIGarrison: UIBase
{
    UITable _grid;
    private UIGrid _grid2;
    UILabel _lbl;
    UILabel _lblTitle1;
    UILabel _lblTitle2;
    private UILabel _marchTimer;
    private UILabel _featsNum;
    private UILabel _donateNum;
    Transform _prefab;
    Transform _prefab2;
    Transform _prefab3;
    Transform _prefabTitle;
    UIToggle _toggle1;
    UIToggle _toggle2;
    Transform _mid1;
    Transform _mid2;
    /// <summary>
    /// Donate rows keyed by troop name, so each rebuild of the donate tab reuses the row already
    /// made for a troop instead of instantiating another.
    /// </summary>
    readonly Dictionary<string, Transform> _armsItem = new Dictionary<string, Transform>();
    /// <summary>
    /// Maps each donate row's count label to its troop name. The name is parsed as the troop id
    /// when sending, and the label texts are summed for totals and march time.
    /// </summary>
    readonly Dictionary<UILabel, string> _selectAmrs = new Dictionary<UILabel, string>();
    int _zoneId;
    /// <summary>
    /// Last result of CalculateMarckTimer, passed with the march request; it keeps its default of
    /// zero until a count change runs that method.
    /// </summary>
    private int March_Time;
    /// <summary>
    /// Stops SendRequest from sending twice. ToggleChanged clears it each time the first tab is
    /// turned on, so every switch back fetches fresh zone data.
    /// </summary>
    bool _hasSend = false;
    public override void ClickReturnBack()
    {
        CloseWindow();
    }
    protected override void fillContent()
    {
        // The window argument is the zone id; SetInfo2 uses it to look up the default defender
        // when the server reports none.
        _zoneId = GetArgData<int>();
        UIButton btnClose = getElement<UIButton>("Title/btn_Close");
        SetButtonClickEvent(btnClose, CloseWindow);

        _lbl = getElement<UILabel>("TITLE_BG/Lbl");
        _lblTitle1 = getElement<UILabel>("Title/lbl_Title");
        _lblTitle1.text = I18N.T("magic_net_20");
        _toggle1 = getElement<UIToggle>("Toggle/btn_Bar");
        _toggle2 = getElement<UIToggle>("Toggle/btn_Magic");
        getElement<UILabel>(_toggle1.transform, "Label").text = I18N.T("magic_net_21");
        getElement<UILabel>(_toggle2.transform, "Label").text = I18N.T("magic_net_22");
        getElement<UILabel>("Toggle/highLight/Label").text = I18N.T("magic_net_21");
        getElement<UILabel>("Toggle/highLight2/Label").text = I18N.T("magic_net_22");

        _mid1 = getChild("Mid_1");
        _mid2 = getChild("Mid_2");

        _marchTimer = getElement<UILabel>(_mid2, "Bottom/Btn/Lbl_time");
        UILabel lbl_index = getElement<UILabel>(_mid2, "Bottom/Btn/Lbl");
        lbl_index.text = I18N.T("magic_net_24");
        _featsNum = getElement<UILabel>(_mid2, "Bottom/Icon2/GameObject");
        _donateNum = getElement<UILabel>(_mid2, "Bottom/Icon/GameObject");

        _grid = getElement<UITable>(_mid1, "ScrollView/Grid");
        _grid2 = getElement<UIGrid>(_mid2, "ScrollView/Grid");

        _prefab = getChild(_mid1, "Item");
        _prefab2 = getChild(_mid2, "Item_2");
        _prefab3 = getChild(_mid1, "Item2");
        // The three row prefabs are kept hidden as templates; visible rows are clones of them.
        _prefab.SetActive(false);
        _prefab2.SetActive(false);
        _prefab3.SetActive(false);
        _prefabTitle = getChild(_mid1, "Mid_title");

        // The troop total line stays hidden until GetBarracksData fills it.
        _lbl.transform.parent.gameObject.SetActive(false);

        _toggle1.value = true;
        _toggle2.value = false;

        UIButton btnDonate = getElement<UIButton>(_mid2, "Bottom/Btn");
        SetButtonClickEvent(btnDonate, DonateAmrs);
        // Only the first toggle gets a handler; ToggleChanged reads both toggle values to pick the
        // visible panel.
        _toggle1.onChange.Add(new EventDelegate(ToggleChanged));
    }

    /// <summary>
    /// Collects each donate row with a positive count into Army_Info entries, using the troop name
    /// as AID. It then checks, in order, that at least one row was chosen, that HasNotFreeMarchBar
    /// is false and that the total does not pass MaxMarchCount. Last comes the peace buff, which
    /// asks for confirmation before RealZoneArmyGo. Each failed check shows a dialog and sends
    /// nothing.
    /// </summary>
    void DonateAmrs()
    {
        if (DataMgr.CurCastleInfo == null)
        {
            return;
        }

        List<Army_Info> alist = new List<Army_Info>();
        int selectNum = 0;
        foreach (var item in _selectAmrs)
        {
            int num;
            if (int.TryParse(item.Key.text, out num) && num > 0)
            {
                Army_Info data = new Army_Info();
                data.AID = int.Parse(item.Value);
                data.ACount = num;
                alist.Add(data);
                selectNum += num;
            }
        }
        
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

        // Example: with MaxMarchCount 300 and rows of 200 and 150, selectNum is 350 and the march
        // is refused here.
        if(selectNum > DataMgr.CurCastleInfo.MaxMarchCount)
        {
            UIMgr.Instance.PopupDialog(null,I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T( "prompt_info_61"));
            return;
        }

        //集结出征时判断是否有免战buff
        if (UIUsefulTool.Judge_Peace_Buff() != -1)
        {
            // Only choice 1 in the dialog sends the march; any other choice drops it and leaves
            // the window open.
            UIMgr.Instance.PopupDialog((select) => {
                if (select == 1)
                {
                    RealZoneArmyGo(alist);
                }
            }, I18N.T("alliance_administration_11_1"), I18N.T("research_btn_2"), I18N.T("research_16"), I18N.T("magic_prompt_4"));
        }
        else
        {
            RealZoneArmyGo(alist);
        }      
    }

    /// <summary>
    /// Sends a zone_army_go march with no hero from the current castle to
    /// DataMgr.Instance.CSPointInfo.GridPos, passing March_Time from the last CalculateMarckTimer
    /// run. DataMgr.CastleId is set to the sending castle before the request, and the window closes
    /// right after sending without waiting for a reply.
    /// </summary>
    void RealZoneArmyGo(List<Army_Info> alist)
    {
        marchinfo minfo = new marchinfo();
        minfo.Target = DataMgr.Instance.CSPointInfo.GridPos;
        minfo.HeroID = 0;
        minfo.Alist = alist;
        minfo.MType = march_Type.zone_army_go;
        minfo.Kingdom_id = DataMgr.CKingID;
        DataMgr.CastleId = DataMgr.CurCastleInfo.GUID;
        C2S.ProtoKingdomMgr.Send_march_Request(minfo, March_Time);

        CloseWindow();
    }

    protected override void addEventListener()
    {
        // Paired with removeEventListener; the donate rows are rebuilt each time castle troop info
        // arrives, including the request sent from ToggleChanged.
        EventMgr.Instance.AddEventListener<bool>(EventEnum.GET_TROOP_INFO_DONE, GetTroopInfoDone);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(EventEnum.GET_TROOP_INFO_DONE, GetTroopInfoDone);
    }

    void GetTroopInfoDone(CoreEvent<bool> e)
    {
        CreateDonateAmrs();
    }

    //联盟捐献
    void CreateDonateAmrs()
    {
        UserCastleInfo castle = DataMgr.CurCastleInfo;
        if (castle == null)
        {
            return;
        }
        var armsData = ConfigMgr.Instance.getTable("fight_arms");
        var priceTable = ConfigMgr.Instance.getTable("union_army_price");
        castle.SortTroops();
        var realNames = new List<string>(castle.Troops.Keys);
        for (int j = 0; j < realNames.Count; ++j)
        {
            // Troops with no price row, or with an empty or non-positive conversion_id, get no
            // row.
            if (!priceTable.ContainsKey(realNames[j]) || string.IsNullOrEmpty(priceTable[realNames[j]]["conversion_id"]) || int.Parse(priceTable[realNames[j]]["conversion_id"]) <= 0)
            {
                continue;
            }
            int num = castle.GetTroopNormalNum(realNames[j]);
            if (num != 0)
            {
                Transform item = null;
                if (!_armsItem.TryGetValue(realNames[j], out item))
                {
                    item = _prefab2.InstantiateObj();
                    item.name = realNames[j];
                    _armsItem[realNames[j]] = item;
                }
                // A null or destroyed Transform converts to false in Unity, so that row is
                // skipped.
                if (!item)
                {
                    continue;
                }
                UILabel name = item.transform.FindChild("Lbl_name").GetComponent<UILabel>();
                UISlider itemSlider = item.transform.FindChild("Slider").GetComponent<UISlider>();
                UIInput itemInput = item.transform.FindChild("Kuang2").GetComponent<UIInput>();
                UILabel itemLabel = item.transform.FindChild("Kuang2/Num").GetComponent<UILabel>();
                UISprite nameIcon = this.getElement<UISprite>(item.transform, "Icon_attack");
                UISprite nameLv = this.getElement<UISprite>(item.transform, "Icon_attack/lv");

                // Keyed by the label, so a reused row keeps a single entry.
                _selectAmrs[itemLabel] = realNames[j];

                nameIcon.spriteName = armsData[realNames[j]]["icon"];
                nameLv.spriteName = string.Format("Spr_LianMeng_{0}", armsData[realNames[j]]["lv"]);
                name.text = I18N.T( ConfigMgr.Instance.getValue(realNames[j], "key_name", "fight_arms").ToString());
                int selnum1 = num;
                // Handlers are set with Set, which replaces any earlier ones, so each rebuild of a
                // reused row keeps a single copy of both handlers.
                EventDelegate.Set(itemSlider.onChange, new EventDelegate(() =>
                {
                    // Example: 400 owned and the slider at 0.25 put 100 in the input.
                    int offset = UIUsefulTool.ConvertFloatToInt(itemSlider.value * selnum1);
                    itemInput.value = offset.ToString();
                }));

                EventDelegate.Set(itemInput.onChange, new EventDelegate(() =>
                {
                    int select;
                    // The typed value is cut to the smallest of itself, the owned count and
                    // MaxMarchCount. Example: 500 owned, limit 300, typing 800 gives 300 and a
                    // slider at 0.6. Text that does not parse leaves select at 0 and skips the
                    // write-back, but the totals below still refresh.
                    if (int.TryParse(itemInput.value, out select))
                    {
                        //最大值为真实拥有兵数
                        select = select <= selnum1 ? (select <= castle.MaxMarchCount ? select : castle.MaxMarchCount) : (selnum1 <= castle.MaxMarchCount ? selnum1 : castle.MaxMarchCount);

                        itemInput.value = select.ToString();
                        itemSlider.value = select / (selnum1 * 1f);
                    }

                    ShowDonateInfo(select, selnum1, itemInput, itemSlider);

                }));

                NGUITools.SetActive(item.gameObject, true);
                item.transform.SetParent(_grid2.transform, false);
            }
        }
        // Laid out once, after every row has been parented.
        this._grid2.Reposition();

        // An empty map means no row was ever made, so the army_info_31 empty-page hint is shown
        // instead.
        if (_selectAmrs.Count <= 0)
            DataMgr.Instance.whetherOpenSpacePage(0, "army_info_31", true, -35f);
    }

    /// <summary>
    /// 显示捐献信息
    /// </summary>
    private void ShowDonateInfo(int select, int selnum1, UIInput itemInput, UISlider itemSlider)
    {
        // Sums the counts of every row, then, if that passes MaxMarchCount, takes the excess off
        // the row being edited. Example: limit 300, another row at 200, this row typed 150 gives
        // 350, so this row drops to 100 and the total shows 300. The feats figure is each row's
        // count times its sell price from union_army_price.
        int featsNum = 0;
        int donateNum = 0;        

        int offset;
        var gls = _selectAmrs.GetEnumerator();
        while (gls.MoveNext())
        {
            if (int.TryParse((gls.Current.Key.text), out offset) && offset > 0)
                donateNum += offset;
        }
        if (donateNum > DataMgr.CurCastleInfo.MaxMarchCount)
        {
            select = select - (donateNum - DataMgr.CurCastleInfo.MaxMarchCount);
            itemInput.value = select.ToString();
            itemSlider.value = select / (selnum1 * 1f);
            donateNum = DataMgr.CurCastleInfo.MaxMarchCount;
        }

        var gls1 = _selectAmrs.GetEnumerator();
        while (gls1.MoveNext())
        {
            if (int.TryParse((gls1.Current.Key.text), out offset) && offset > 0)
                featsNum += int.Parse(ConfigMgr.Instance.getValue(gls1.Current.Value, "sell", "union_army_price")) * offset;
        }
        _featsNum.text = string.Format("+{0:N0}", featsNum);
        // The limit is passed first but index 1 prints first, so the label reads chosen/limit, for
        // example 100/300.
        _donateNum.text = string.Format("{1:N0}/{0:N0}", DataMgr.CurCastleInfo.MaxMarchCount, donateNum);

        CalculateMarckTimer();
    }

    /// <summary>
    /// Recomputes the march time for the troop ids of rows with a positive count, from the castle
    /// position to CSPointInfo.GridPos under league_army_go speed rules, then shows it and keeps it
    /// in March_Time.
    /// </summary>
    private void CalculateMarckTimer()
    {
        if (DataMgr.CurCastleInfo == null)
            return;

        List<int> arms = new List<int>();
        int offset;
        var gls1 = _selectAmrs.GetEnumerator();
        while (gls1.MoveNext())
        {
            if (int.TryParse((gls1.Current.Key.text), out offset) && offset > 0)
                arms.Add(int.Parse(gls1.Current.Value));
        }

        var speedGain = March_Time_Compute.Get_March_Speed_Gain(0, march_Type.league_army_go);
        var currMarchtime = March_Time_Compute.Get_March_Speed_Time(speedGain, 0, arms, march_Type.league_army_go, DataMgr.CurCastleInfo.Pos, DataMgr.Instance.CSPointInfo.GridPos);
        _marchTimer.text = UIUsefulTool.FormatTimeStr(currMarchtime);
        this.March_Time = currMarchtime;
    }

    /// <summary>
    /// Shows the panel matching each toggle. The first tab shows the magic_net_26 empty-page hint
    /// and refetches zone data. The second closes that hint and requests the castle troop info that
    /// leads to CreateDonateAmrs.
    /// </summary>
    void ToggleChanged()
    {
        _mid1.gameObject.SetActive(_toggle1.value);
        _mid2.gameObject.SetActive(_toggle2.value);
        if (_toggle1.value)
        {
            _hasSend = false;
            DataMgr.Instance.whetherOpenSpacePage(0, "magic_net_26", true, -150);
            SendRequest();
        }
        else
        {
            _mid2.gameObject.SetActive(true);
            DataMgr.Instance.CloseSpacePage();
            NetMgr.Instance.UINetCastleMsg.Send_ArmyInfo_Request(DataMgr.CCastleGuid, TimeQueueType.Troop);
        }
    }

    /// <summary>
    /// 发送请求
    /// </summary>
	void SendRequest()
    {
        if (_hasSend)
        {
            return;
        }
        _hasSend = true;
        var message = new proto.new_message.c2s_zone_army_info_request();
        message.zone_id = GetArgData<uint>();
        var data = Serialize.GetProtocolBuffer(message);

        // Blocks input until RespZoneInfo, which calls CloseReqBlock first for both success and
        // error replies.
        UIMgr.Instance.OpenReqBlock();

        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.message_id.MSG_ID_Get_Zone_Army_Request, data, RespZoneInfo);
    }
    /// <summary>
    /// 返回请求
    /// </summary>
	void RespZoneInfo(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        var resp = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_zone_army_info_response>(msg);
        if (resp.error_code == 0)
        {
            // A reply for another zone id is ignored and the grid is left as it was.
            if (resp.zone_id == GetArgData<int>())
            {
                // Defender rows go in before stationed troop rows, so that section shows first in
                // the shared grid.
                DestroyAll();
                // The defender section appears when there is a defender or a recovery timer is
                // running, even with an empty defend_army list.
                if ((resp.defend_army != null && resp.defend_army.Count > 0) || resp.recover_time > 0)
                {
                    DataMgr.Instance.CloseSpacePage();
                    CreateItems2(resp);
                }
                if (resp.army_list != null && resp.army_list.Count > 0)
                {
                    DataMgr.Instance.CloseSpacePage();
                    CreateItems(resp);
                }
                else
                {
                    // With no stationed troops the panel is moved to y 55; the totals line stays
                    // hidden, since only GetBarracksData shows it.
                    _mid1.localPosition = new Vector3(_mid1.localPosition.x, 55, _mid1.localPosition.z);
                }
            }
        }
        else
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
    }

    void DestroyAll()
    {
        int childCnt = _grid.transform.childCount;

        // Walks down from the last child because each immediate destroy removes a child and shifts
        // the later indices.
        for (int i = childCnt - 1; i >= 0; i--)
        {
            _grid.transform.GetChild(i).DestroyImmediateObj();
        }
        _grid.Reposition();
    }

    /// <summary>
    /// Returns the level keys highest first; keys 1, 3, 2 give 3, 2, 1.
    /// </summary>
    List<int> GetArmsLvList(Dictionary<int, List<ArmyInfo>> data)
    {
        List<int> align = new List<int>(data.Keys);
        align.Sort((a, b) =>
        {
            return a <= b ? 1 : -1;
        });
        return align;
    }

    /// <summary>
    /// Groups the reply's troops by their fight_arms level and also writes the stationed total
    /// against army_limit into _lbl and shows it. Example: 100 and 50 troops at level 2 and 30 at
    /// level 5 give two groups and a total of 180.
    /// </summary>
    public Dictionary<int, List<ArmyInfo>> GetBarracksData(s2c_zone_army_info_response resp)
    {
        Dictionary<int, List<ArmyInfo>> armyDataList = new Dictionary<int, List<ArmyInfo>>();
        int num = resp.army_list.Count;
        int totalCount = 0;

        for (int i = 0; i < num; i++)
        {
            totalCount += resp.army_list[i].ACount;

            List<ArmyInfo> armys = null;
            int lv = int.Parse(ConfigMgr.Instance.getValue((int)resp.army_list[i].AID, "lv", "fight_arms"));
            if (!armyDataList.TryGetValue(lv, out armys))
            {
                armys = new List<ArmyInfo>();
                armyDataList[lv] = armys;
            }
            armys.Add(resp.army_list[i]);
        }

        _lbl.text = (I18N.T("magic_net_23") + ": " + totalCount.ToPermil() + "/" + resp.army_limit.ToPermil()).ToString();
        _lbl.transform.parent.gameObject.SetActive(true);
        return armyDataList;
    }

    /// <summary>
    /// Adds one header per level, highest first, each followed by its troop rows, then lays out the
    /// grid and resets its scroll view.
    /// </summary>
    void CreateItems(s2c_zone_army_info_response resp)
    {
        Dictionary<int, List<ArmyInfo>> armyDataList = GetBarracksData(resp);
        var align = GetArmsLvList(armyDataList);

        for (int i = 0, count = align.Count; i < count; i++)
        {
            CreateBarrackItem(align[i], armyDataList[align[i]]);
        }

        if (_grid)
        {
            _grid.Reposition();
        }
        _grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }
    /// <summary>
    /// 守城军队显示
    /// </summary>
    /// <param name="resp"></param>
    void CreateItems2(s2c_zone_army_info_response resp)
    {
        // Adds one header and a single defender row built from the first defend_army entry, or
        // from none when the list is empty.
        Transform barrackHead = _prefabTitle.InstantiateObj();
        barrackHead.SetGridChild(_grid.transform);
        _lblTitle2 = this.getElement<UILabel>(barrackHead.transform, "Lbl");
        _lblTitle2.text = I18N.T("magic_net_38");

        Transform barrackItem = _prefab3.InstantiateObj();
        barrackItem.SetGridChild(_grid.transform);
        SetInfo2(barrackItem.transform, resp.defend_army.Count <= 0 ? null : resp.defend_army[0], resp.defend_limit, resp.recover_time);
        _grid.Reposition();
        _grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// Adds a header with the level put into union_156, then one row per troop entry; _lblTitle2
    /// ends up pointing at the latest header.
    /// </summary>
    void CreateBarrackItem(int lv, List<ArmyInfo> barracksData)
    {
        Transform barrackHead = _prefabTitle.InstantiateObj();
        barrackHead.SetGridChild(_grid.transform);
        _lblTitle2 = this.getElement<UILabel>(barrackHead.transform, "Lbl");
        _lblTitle2.text = string.Format(I18N.T("union_156"), lv);
        for (int i = 0; i < barracksData.Count; i++)
        {
            barrackHead = _prefab.InstantiateObj();
            if (!barrackHead)
            {
                continue;
            }
            barrackHead.SetGridChild(_grid.transform);
            SetInfo(barrackHead.transform, barracksData[i]);
        }
    }

    /// <summary>
    /// Fills a stationed troop row from fight_arms config by AID; the count line is hidden when
    /// ACount is 0.
    /// </summary>
    void SetInfo(Transform item, ArmyInfo info)
    {
        UISprite icon = this.getElement<UISprite>(item, "rt/Icon");
        icon.spriteName = I18N.T(ConfigMgr.Instance.getValue((int)info.AID, "icon", "fight_arms"));
        UISprite iconLv = this.getElement<UISprite>(item, "rt/Icon/lv");
        iconLv.spriteName = string.Format("Spr_LianMeng_{0}", ConfigMgr.Instance.getValue((int)info.AID, "lv", "fight_arms"));
        UILabel Lbl_name = this.getElement<UILabel>(item, "rt/Lbl_name");
        Lbl_name.text = I18N.T(ConfigMgr.Instance.getValue((int)info.AID, "key_name", "fight_arms"));
        UILabel amyc = this.getElement<UILabel>(item, "rt/Lbl_");
        if (info.ACount == 0)
            amyc.transform.SetActive(false);
        else
        {
            amyc.transform.SetActive(true);
            amyc.text = string.Format("{0}:{1:N0}", I18N.T("magic_net_25"), info.ACount);
        }
    }
    /// <summary>
    /// 进攻驻地显示
    /// </summary>
    /// <param name="item"></param>
    /// <param name="info"></param>
    /// <param name="defendLimit"></param>
    /// <param name="recov"></param>
    void SetInfo2(Transform item, ArmyInfo info, long defendLimit, int recov)
    {
        // With no defender from the server, the troop type comes from the army column of
        // map_zone_node for this zone, and the count shows 0 against defendLimit. A recov below 1
        // shows the full-strength text with the limit; otherwise it shows the remaining recovery
        // time.
        UISprite icon = this.getElement<UISprite>(item, "rt/Icon");
        UISprite iconLv = this.getElement<UISprite>(item, "rt/Icon/lv");
        int id = 0;
        if (info != null)
        {
            id = (int)info.AID;
        }
        else
        {
            id = int.Parse(ConfigMgr.Instance.getValue(_zoneId, "army", "map_zone_node"));
        }
        icon.spriteName = I18N.T(ConfigMgr.Instance.getValue(id, "icon", "fight_arms"));
        iconLv.spriteName = string.Format("Spr_LianMeng_{0}", ConfigMgr.Instance.getValue(id, "lv", "fight_arms"));
        UILabel Lbl_name = this.getElement<UILabel>(item, "rt/Lbl_name");
        Lbl_name.text = I18N.T(ConfigMgr.Instance.getValue(id, "key_name", "fight_arms"));
        UILabel amyc = this.getElement<UILabel>(item, "rt/Lbl_num");
        if (info != null)
            amyc.text = info.ACount.ToPermil() + "/" + defendLimit.ToPermil();
        else
            amyc.text = 0 + "/" + defendLimit.ToPermil();
        UILabel lack = this.getElement<UILabel>(item, "rt/Lbl_");
        if (recov < 1)
        {
            lack.text = string.Format(I18N.T("magic_net_39"), defendLimit.ToPermil());
        }
        else
        {
            lack.text = I18N.T("magic_name_4") + UIUsefulTool.FormatTimeStr(recov);
        }
    }
    /// <summary>
    /// Also closes the empty-page hint opened by ToggleChanged or CreateDonateAmrs.
    /// </summary>
    void CloseWindow()
    {
        DataMgr.Instance.CloseSpacePage();
        Close();
    }
    /// <summary>
    /// Opens the window, then loads GarrisonUI from ui.ab with onLoadRes as the callback.
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "GarrisonUI");
    }
}
