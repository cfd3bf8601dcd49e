/*
 * Window for the alliance barracks: totals at the top, the unit in production with a progress bar,
 * and one group per troop level listing each unit's created and donated counts. Open loads the
 * Alliance_guarddetailsUI asset. fillContent then binds widgets, fills the header and builds the
 * groups, in that order, because the later steps read fields that OnInit sets. UNION_BARRACK_INFO
 * refreshes the header and production area, and UNION_BARRACK_ARMS_INFO updates or inserts a
 * single unit row, using the two dictionaries that map unit ids to rows and levels to groups.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class UIAllianceBarrackDetails : UIBase
{
 
    private readonly Dictionary<int, Transform> _armsDictionary = new Dictionary<int, Transform>();
    private readonly Dictionary<int, Transform> _wingDictionary = new Dictionary<int, Transform>();
    private Transform _item;
    private Transform _group;
    private UILabel _allNum;
    private UILabel _createNum;
    private UILabel _donateNum;
    private UISlider _bar;
    private UILabel _createName;
    private UILabel _createNumble;
    private UISprite _createIcon;
    private UISprite _createIconLv;
    private UIButton _close;
    private UILabel _barTimer;
    private UITable _itemGrid;
    private UILabel _logo;
    
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata,data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new []{"Alliance_guarddetailsUI"});
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<AllianceBarracksData.BarracksData>(EventID.UNION_BARRACK_INFO, UpCreateInfo);
        EventMgr.Instance.AddEventListener<AllianceBarracksData.BarracksData>(EventID.UNION_BARRACK_ARMS_INFO, UpCreateItemPrefab);
    }

    protected override void fillContent()
    {
        OnInit();
        UpCreateInfo();
        CreatItem();
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<AllianceBarracksData.BarracksData>(EventID.UNION_BARRACK_INFO, UpCreateInfo);
        EventMgr.Instance.RemoveEventListener<AllianceBarracksData.BarracksData>(EventID.UNION_BARRACK_ARMS_INFO, UpCreateItemPrefab);
    }

    /// <summary>
    /// Acts as if the return button was pressed by running its onClick delegates, which include the
    /// Close added in OnInit.
    /// </summary>
    public override void ClickReturnBack()
    {
        EventDelegate.Execute(_close.onClick);
    }

    private void OnInit()
    {
        _item = getElement<Transform>("Item");
        _group = getElement<Transform>("Group");

        _close = getElement<UIButton>("Titile/Btn_return");

        _allNum = getElement<UILabel>("Top_info/Lbl_allNum");
        _createNum = getElement<UILabel>("Top_info/Lbl_createNum");
        _donateNum = getElement<UILabel>("Top_info/Lbl_donateNum");

        _createName = getElement<UILabel>("DragPanel/Gird/Mid_info/Lbl_name");
        _createNumble = getElement<UILabel>("DragPanel/Gird/Mid_info/Lbl_num");
        _createIcon = getElement<UISprite>("DragPanel/Gird/Mid_info/Icon_Headportrait");
        _createIconLv = getElement<UISprite>("DragPanel/Gird/Mid_info/Icon_Headportrait/lv");

        _bar = getElement<UISlider>("DragPanel/Gird/Mid_info/Bar");
        _logo = getElement<UILabel>("DragPanel/Gird/Mid_info/logo");
        // The timer label is looked up under the bar, so the bar must be found first.
        _barTimer = getElement<UILabel>(_bar.transform, "Lbl_time");
        _itemGrid = getElement<UITable>("DragPanel/Gird");

        _close.onClick.Add(new EventDelegate(Close));
        ShowKey();
    }

    private void ShowKey()
    {
        UILabel lbl = getElement<UILabel>("Titile/Titile_Thesoldiers");
        lbl.text = I18N.T("union_149");
        lbl = getElement<UILabel>("Top_info/Lbl_allTitile");
        lbl.text = I18N.T("union_150");
        lbl = getElement<UILabel>("Top_info/Lbl_createTitile");
        lbl.text = I18N.T("union_151");
        lbl = getElement<UILabel>("Top_info/Lbl_donateTitile");
        lbl.text = I18N.T("union_152");
        lbl = getElement<UILabel>("DragPanel/Gird/Mid_info/Top/Lbl_titile");
        lbl.text = I18N.T("union_137");
        // These labels are set on the row template, so every row cloned from it in
        // CreateBarrackItem carries the titles.
        lbl = getElement<UILabel>(_item.transform, "Lbl_createTitile");
        lbl.text = I18N.T("union_154");
        lbl = getElement<UILabel>(_item.transform, "Lbl_donateTitile");
        lbl.text = I18N.T("union_155");
        _logo.text = I18N.T("union_158");
    }

    private void UpCreateInfo()
    {
        // Total is donated plus created over the upper limit, donations are shown over the limit
        // minus the guard number, and creations over the guard number, e.g. limit 1000, guard 400,
        // created 150 and donated 300 give 450/1,000, 300/600 and 150/400.
        _allNum.text = string.Format("{0:N0}/{1:N0}", AllianceBarracksData.Instance.ArmsDonateNum +
                                                          AllianceBarracksData.Instance.ArmsCreateNum,
            AllianceBarracksData.Instance.GetUpperLimit());

        _donateNum.text = string.Format("{0:N0}/{1:N0}", AllianceBarracksData.Instance.ArmsDonateNum,
            (AllianceBarracksData.Instance.GetUpperLimit() -
             AllianceBarracksData.Instance.GetGuardNum()));

        _createNum.text = string.Format("{0:N0}/{1:N0}", AllianceBarracksData.Instance.ArmsCreateNum,
            AllianceBarracksData.Instance.GetGuardNum());
        
        // Without a unit in production the header is still updated, but the production area keeps
        // its previous content.
        if (AllianceBarracksData.Instance.creataData.armsId <= 0)
        {
            return;
        }

        var lineData = ConfigMgr.Instance.getLine(AllianceBarracksData.Instance.creataData.armsId + string.Empty, "fight_arms");
        if (lineData == null)
        {
            return;
        }

        _createIcon.spriteName = lineData["icon"];
        _createIconLv.spriteName = string.Format("Spr_LianMeng_{0}", lineData["lv"]);
        // The production count shown is donations plus creations for that unit.
        _createNumble.text = string.Format("{0:N0}", AllianceBarracksData.Instance.creataData.donateNumber + AllianceBarracksData.Instance.creataData.createnumber);
        _createName.text = I18N.T(ConfigMgr.Instance.getValue(AllianceBarracksData.Instance.creataData.armsId, "key_name", "fight_arms"));

        // The bar and countdown show only while created troops are below the guard number;
        // otherwise the logo replaces them.
        if (AllianceBarracksData.Instance.ArmsCreateNum < AllianceBarracksData.Instance.GetGuardNum())
        {
            _bar.gameObject.SetActive(true);
            _logo.gameObject.SetActive(false);

            _bar.value = AllianceBarracksData.Instance.GetCreateTimer();
            // The bar starts from GetCreateTimer and tweens linearly to 1 over createTimer
            // seconds.
            DOTween.To(() => _bar.value, x => _bar.value = x, 1, (float)AllianceBarracksData.Instance.creataData.createTimer).SetEase(Ease.Linear);

            TimerMgr.Instance.AddTimer(() =>
            {
                // The callback returns false once the label is gone or createTimer is negative;
                // otherwise it writes the union_148 text followed by createTimer formatted as
                // time.
                if (_barTimer == null || AllianceBarracksData.Instance.creataData.createTimer < 0)
                {
                    return false;
                }
                _barTimer.text = string.Format("{1}{0}", UIUsefulTool.FormatTimeStr((int)AllianceBarracksData.Instance.creataData.createTimer), I18N.T("union_148"));
                return true;
            }, 0, 1, AllianceBarracksData.Instance.creataData.createTimer);
        }
        else
        {
            _bar.gameObject.SetActive(false);
            _logo.gameObject.SetActive(true);
        }
    }

    private void UpCreateInfo(CoreEvent<AllianceBarracksData.BarracksData> data)
    {
        // Events without a unit id are ignored, and the refresh reads AllianceBarracksData, not
        // the event payload.
        if(data.Data.armsId <= 0)
        {
            return;
        }

        UpCreateInfo();
    }

    private void UpCreateItemPrefab(CoreEvent<AllianceBarracksData.BarracksData> data)
    {
       
        AllianceBarracksData.BarracksData itemdata = data.Data;
        if (itemdata.armsId <= 0)
        {
            return;
        }

        Transform temptrans;
        // A unit that already has a row only gets its counts and name rewritten.
        if (_armsDictionary.TryGetValue(data.Data.armsId, out temptrans))
        {
            CreateArmsInfo(temptrans, data.Data);
        }
        else
        {
            int lv = int.Parse(ConfigMgr.Instance.getValue(data.Data.armsId, "lv", "fight_arms"));
            // A new unit whose level group exists is cloned from that group's own Item child, and
            // both tables are repositioned.
            if (_wingDictionary.TryGetValue(lv, out temptrans))
            {
                var prefab = temptrans.transform.Find("Item");
                var cloneObj = prefab.InstantiateObj();
                UpArmsInfo(cloneObj, data.Data);
                if (cloneObj)
                {
                    cloneObj.transform.SetParent(temptrans.transform, false);
                }

                temptrans.GetComponent<UITable>().Reposition();
                _itemGrid.Reposition();
            }
            else
            {
                Dictionary<int, List<AllianceBarracksData.BarracksData>> dataLv = AllianceBarracksData.Instance.GetBarracksData();
                List<int> lvList = GetArmsLvList(dataLv);
                // With no group for the level, one is built from the full barracks data and moved
                // to the level's index in the descending list, e.g. levels 5, 3, 1 put level 3 at
                // index 1. Nothing happens if the data lacks that level.
                if (lvList.Contains(lv))
                {
                    int temp = lvList.IndexOf(lv);
                    CreateBarrackItem(lv, dataLv[lvList[temp]]);
                    _wingDictionary[lv].transform.SetSiblingIndex(temp);
                    _itemGrid.Reposition();
                }
            }
        }
    }

    private List<int> GetArmsLvList(Dictionary<int, List<AllianceBarracksData.BarracksData>> data)
    {
        var lvList = new List<int>(data.Keys);
        // Orders levels highest first, e.g. keys 1, 5, 3 give 5, 3, 1.
        lvList.Sort((a, b) =>
        {
            return a <= b ? 1 : -1;
        });

        return lvList;
    }

    private void CreatItem()
    {
        var data = AllianceBarracksData.Instance.GetBarracksData();
        List<int> lvList = GetArmsLvList(data);
        int count=lvList.Count;
        for (int i = 0; i < count; i++)
        {
             // Builds one group per level in that order, so higher levels appear first.
             CreateBarrackItem(lvList[i], data[lvList[i]]);
        }

        if (_itemGrid)
        {
            _itemGrid.Reposition();
        }
    }

    private void CreateBarrackItem(int lv, List<AllianceBarracksData.BarracksData> barracksData)
    {
        var wingObj = _group.InstantiateObj();
        if (!wingObj)
        {
            return;
        }
        wingObj.transform.SetParent(_itemGrid.transform,false);
        // The group is registered before its rows are added, so UpCreateItemPrefab can later add
        // units to it instead of building another.
        _wingDictionary[lv] = wingObj.transform;
        Transform prefab = _item;
        UILabel lble = getElement<UILabel>(wingObj.transform, "Top_Bg/Lbl_titile");
        // union_156 receives the level as its format argument.
        lble.text = string.Format(I18N.T("union_156"), lv);
        int count = barracksData.Count;
        for (int i = 0; i < count; i++)
        {
            var cloneObj = prefab.InstantiateObj();
            UpArmsInfo(cloneObj, barracksData[i]);
            if (cloneObj)
            {
                cloneObj.transform.SetParent(wingObj.transform, false);
            }
        }

        UITable table = wingObj.GetComponent<UITable>();
        table.repositionNow = true;
        table.Reposition();
    }


    private void UpArmsInfo(Transform armsItem, AllianceBarracksData.BarracksData barracksData)
    {
        // The row is registered before the config lookup, so a unit missing from fight_arms still
        // gets its labels refreshed by later events even though its icons stay unset.
        _armsDictionary[barracksData.armsId] = armsItem.transform;
        var lineData = ConfigMgr.Instance.getLine(barracksData.armsId + string.Empty, "fight_arms");
        if (lineData == null)
        {
            return;
        }
        UISprite icon = getElement<UISprite>(armsItem.transform, "Icon_Headportrait");
        icon.spriteName = lineData["icon"];
        UISprite iconLv = getElement<UISprite>(armsItem.transform, "Icon_Headportrait/lv");
        iconLv.spriteName = string.Format("Spr_LianMeng_{0}", lineData["lv"]);
        CreateArmsInfo(armsItem.transform, barracksData);
    }

    private void CreateArmsInfo(Transform armsItem, AllianceBarracksData.BarracksData barracksData)
    {
        UILabel lb_createNum = getElement<UILabel>(armsItem, "Lbl_createNum");
        // Counts use group separators, and the name comes from the unit's key_name in fight_arms.
        lb_createNum.text = string.Format("{0:N0}", barracksData.createnumber);
        lb_createNum = getElement<UILabel>(armsItem, "Lbl_donateNum");
        lb_createNum.text = string.Format("{0:N0}", barracksData.donateNumber);
        lb_createNum = getElement<UILabel>(armsItem, "Lbl_name");
        lb_createNum.text = I18N.T(ConfigMgr.Instance.getValue(barracksData.armsId, "key_name", "fight_arms"));
    }
}
