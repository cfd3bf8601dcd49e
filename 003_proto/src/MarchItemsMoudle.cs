/*
 * Holds the troop rows of a march-preparation panel and decides how many of each troop is
 * selected, reading fields of the fight_arms config through ConfigMgr per row. Rows are added with
 * AddItem; SetMaxArmy, SetLastTotal and SetHeroId supply the limits used later. Selection starts
 * either from AutoSelect or from filter-button clicks, which arrive through EventMgr from
 * MarchFilterItem. Each path sorts the rows and then fills counts or sliders in list order, so the
 * sort decides which troops are taken first. GetArmyList reads back the chosen counts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MarchItemsMoudle
{
    /// <summary>
    /// The listener added here is removed only in Dispose, so each instance must be disposed.
    /// </summary>
    public MarchItemsMoudle(march_pre_info marchinfo)
    {
        mData_info = marchinfo;
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_MarchFilterItemClicked, OnMarchFilterItemClicked);
    }

    /// <summary>
    /// Sums CurCount times the per-troop weight from fight_arms; troops with no weight entry add
    /// nothing. Example: 10 troops of weight 3 plus 5 of weight 2 gives 40.
    /// </summary>
    public int GetAllWeight()
    {
        int weight = 0;
        for (int i = 0, size=_items.Count; i < size; i++)
        {
            int id = _items[i].Id;
            var weightStr = ConfigMgr.Instance.getValue(id, "weight", "fight_arms");
            if (string.IsNullOrEmpty(weightStr))
            {
                continue;
            }
            int temp = int.Parse(weightStr);
            weight += _items[i].CurCount * temp;
        }
        return weight;
    }

    /// <summary>
    /// Spreads count over spare capacity (Total minus CurCount) from the last row backward, so rows
    /// at the end of the current order fill first. With spare 0, 3 and 8 and a count of 12, the
    /// last row gets 8 and the middle row 3. The remaining 1 is left unplaced because the first row
    /// is full.
    /// </summary>
    public void AddArmy(int count)
    {
        for (int i = _items.Count - 1; i >=0; i--)
        {
            var canAdd = _items[i].Total - _items[i].CurCount;
            if (canAdd > 0)
            {
                if (count < canAdd)
                {
                    _items[i].AddCount(count);
                    count = 0;
                }
                else
                {
                    _items[i].AddCount(canAdd);
                    count -= canAdd;
                }
            }
            if (count <= 0)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Mirror of AddArmy: removes from current counts starting at the last row, and any amount
    /// beyond what is selected is dropped.
    /// </summary>
    public void DelArmy(int count)
    {
        for (int i = _items.Count - 1; i >= 0; i--)
        {
            var canAdd = _items[i].CurCount;
            if (canAdd > 0)
            {
                if (count < canAdd)
                {
                    _items[i].RemoveCount(count);
                    count = 0;
                }
                else
                {
                    _items[i].RemoveCount(canAdd);
                    count -= canAdd;
                }
            }
            if (count <= 0)
            {
                break;
            }
        }
    }

    public void Dispose()
    {
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_MarchFilterItemClicked, OnMarchFilterItemClicked);
    }

    private void OnMarchFilterItemClicked(CoreEvent<int> armyType)
    {
        // Button numbers above 5 top up rows of one level without re-sorting; numbers 1 to 5
        // re-sort and recount every row.
        _curType = armyType.Data;

        if (_curType > 5)
        {
            // Starts from _lastTotal rather than the rows' own counts, then adds rows of the
            // chosen level in list order until the gap to _maxArmy is covered. Example: with a
            // maximum of 100 and a last total of 60, a level row with 30 spare gets 30. The next
            // level row with 20 spare gets only the remaining 10, and the loop stops.
            int totalSelect = _lastTotal;
            for (int i = 0; i < _items.Count; i++)
            {
                if (_items[i].CurCount == _items[i].Total)
                {
                    continue;
                }
                int lv = int.Parse(ConfigMgr.Instance.getValue(_items[i].Id, "lv", "fight_arms"));
                //_curType 6,7,8 分别表示1,2,3级别
                if (lv == _curType - 5)
                {
                    int canAdd = _items[i].Total - _items[i].CurCount;
                    int need = _maxArmy - totalSelect;
                    if (canAdd >= need)
                    {
                        _items[i].AddCount(need);
                        break;
                    }
                    _items[i].AddCount(canAdd);
                    totalSelect += canAdd;
                }
            }
        }
        else
        {
            ResetSlider();
            // Resource marches use order 1, which sorts by level and, for button 5, fills by
            // carrying weight; all other marches use order 0.
            if ((mData_info != null) && (mData_info.m_type == march_Type.resource_go))
            {
                SortArmy(1, armyType.Data);
                InitCurCount(1);
            }
            else
            {
                SortArmy(0, armyType.Data);
                InitCurCount(0);
            }
            // Re-indexes rows so their indices follow the new order.
            Init();
        }
    }

    private void ResetCurCount()
    {
        for (int i = 0, size = _items.Count; i < size; i++)
        {
            _items[i].SetCurCount(0);
        }
    }

    public void Init()
    {
        for (int i = 0; i < _items.Count; i++)
        {
            var child = _items[i];
            if (child != null)
            {
                child.SetIndex(i);
            }
        }
    }

    /// <summary>
    /// True when some row with spare capacity belongs to category i, read as the first digit of its
    /// fight_arms type. Full rows and rows without a type never match.
    /// </summary>
    public bool FindAx(int i)
    {
        bool bFind = false;
        if (_items != null)
        {
            int tmpI = i;
            int index = _items.FindIndex(delegate(MarchPrepareItem item)
            {
                bool bget = false;
                if (item.CurCount >= item.Total)
                {
                    return bget;
                }
                int id = item.Id;
                string type = ConfigMgr.Instance.getValue(id, "type", "fight_arms");
                if (string.IsNullOrEmpty(type))
                {
                    return bget;
                }
                // Only the first character is parsed, so a type of 203 yields 2.
                int temp = int.Parse("" + type[0]);
                bget = (temp == tmpI);
                return bget;
            });
            bFind = (index > -1);
        }
        return bFind;
    }

    /// <summary>
    /// Same check as FindAx, but on the lv field: is there a non-full row of level i?
    /// </summary>
    public bool FindTx(int i)
    {
        bool bFind = false;
        if (_items != null)
        {
            int tmpI = i;
            int index = _items.FindIndex(delegate(MarchPrepareItem item)
            {
                bool bget = false;
                if (item.CurCount >= item.Total)
                {
                    return bget;
                }
                int id = item.Id;
                var lvStr = ConfigMgr.Instance.getValue(id, "lv", "fight_arms");
                if (string.IsNullOrEmpty(lvStr))
                {
                    return bget;
                }
                int lv = int.Parse(lvStr);
                bget = (lv == tmpI);
                return bget;
            });
            bFind = (index > -1);
        }
        return bFind;
    }

    /// <summary>
    /// Recomputes every row's count from zero in list order, so the preceding sort decides which
    /// rows are filled first.
    /// </summary>
    private void InitCurCount(int order)
    {
        ResetCurCount();

        int totalSelect = 0;
        int maxCount = 0;
        // Without map point info the carrying budget stays 0, which leaves every row at 0 in the
        // weight branch.
        if (DataMgr.Instance.CSPointInfo != null)
        {
            maxCount = DataMgr.Instance.CSPointInfo.res_army_count;
        }
        else
        {
            Log.ETag("march","CSPointInfo is null"); 
        }
        // The hero weight property is scaled by 0.01 and added to the castle weight bonus; the sum
        // then multiplies each troop's weight.
        float heavy = HeroMgr.Instance.GetHeroProperty(m_Hero_id, "weight") * 0.01f;
        UserCastleInfo castle = DataMgr.CurCastleInfo;
        for (int i = 0; i < _items.Count; i++)
        {
            _items[i].SetIndex(i);
            int num;
            // Category here is the type integer divided by 100, so 203 gives 2.
            int temp = int.Parse(ConfigMgr.Instance.getValue(_items[i].Id, "type", "fight_arms")) / 100;
            // Count branch, used for order 0 or any type button below 5. When a type below 5 is
            // selected, rows outside that category get 0. The rest take their full Total until
            // _maxArmy is reached: with a maximum of 100 and Totals 60, 70 and 50, counts become
            // 60, 40 and 0.
            if ((order == 0) || (_curType < 5))
            {
                if ((temp != _curType) && (_curType < 5))
                {
                    num = 0;
                }
                else if ((totalSelect + _items[i].Total) > _maxArmy)
                {
                    if (totalSelect >= _maxArmy)
                    {
                        num = 0;
                    }
                    else
                    {
                        num = _maxArmy - totalSelect;
                    }
                }
                else
                {
                    num = _items[i].Total;
                }
            }
            else
            {
                // Weight branch (order 1 with a button of 5 or more). It takes each row's owned
                // castle count whole while that row's load stays below the remaining budget, then
                // only enough of the next row to use the rest. Example with a budget of 1000: 300
                // troops at effective weight 2.5 load 750 and are taken whole, leaving 250. The
                // next 100 at weight 5 would load 500, so ceil(250 / 5) = 50 are taken, the budget
                // reaches 0, and later rows get 0.
                var id = _items[i].Id;
                string weightStr = ConfigMgr.Instance.getValue(id, "weight", "fight_arms");
                if (string.IsNullOrEmpty(weightStr))
                {
                    Log.ETag("marchPrepare", "读取不到记录,id：{0}", id);
                    num = 0;
                }
                else
                {
                    float w = float.Parse(weightStr);
                    w *= heavy + castle.BuffAttri.Weright_Added;
                    int count = castle.GetTroopNormalNum(id + "");
                    if (maxCount > (int)(count * w))
                    {
                        num = count;
                        maxCount -= (int)(count * w);
                    }
                    else if (maxCount > 0)
                    {
                        int needCount = Mathf.CeilToInt(maxCount / w);
                        num = needCount;
                        maxCount -= (int)(needCount * w);
                    }
                    else
                    {
                        num = 0;
                    }
                }
            }
            _items[i].SetCurCount(num);

            totalSelect += num;
        }
    }

    /// <summary>
    /// Zeroes every row's slider; null rows are logged and skipped.
    /// </summary>
    private void ResetSlider()
    {
        for (int i = 0; i < _items.Count; i++)
        {
            var child = _items[i];
            if (child == null)
            {
                Log.ETag("marchPrepare","获取ArmyGrid child失败");
                continue;
            }
            child.SetSlider(0F);
        }
    }

    /// <summary>
    /// Names are logged before and after so the resulting order can be compared in the log.
    /// </summary>
    private void SortArmy(int order, int aType)
    {
        for (int i = 0, size = _items.Count; i < size; i++)
        {
            Log.DTag("army", I18N.T(ConfigMgr.Instance.getValue(_items[i].Id, "key_name", "fight_arms")));
        }

        if (aType > 5)//定级
        {
            // Level buttons keep the current order.
            return;
        }
        // Order 0 with a type button puts the highest fightvalue first; every other case sorts by
        // ascending lv. Ties break on ascending Id, which keeps the result fixed even though
        // List.Sort is not stable.
        if ((order == 0) && (aType < 5))
        {
            _items.Sort(delegate(MarchPrepareItem item1, MarchPrepareItem item2)
            {
                int fightValue1 = int.Parse(ConfigMgr.Instance.getValue(item1.Id, "fightvalue", "fight_arms"));
                int fightValue2 = int.Parse(ConfigMgr.Instance.getValue(item2.Id, "fightvalue", "fight_arms"));
                int val = fightValue1.CompareTo(fightValue2);
                if (val != 0)
                {
                    return -val;
                }
                return item1.Id.CompareTo(item2.Id);
            });
        }
        else
        {
            _items.Sort(delegate(MarchPrepareItem item1, MarchPrepareItem item2)
            {
                int lv1 = int.Parse(ConfigMgr.Instance.getValue(item1.Id, "lv", "fight_arms"));
                int lv2 = int.Parse(ConfigMgr.Instance.getValue(item2.Id, "lv", "fight_arms"));
                int val = lv1.CompareTo(lv2);
                if (val != 0)
                {
                    return val;
                }
                return item1.Id.CompareTo(item2.Id);
            });
        }

        // Moves rows whose category (type / 100) equals _curType to the front by repeatedly taking
        // the first match, keeping their sorted order. Categories 2, 1, 2, 3 with _curType 2
        // become 2, 2, 1, 3. The match uses _curType, not aType.
        if (aType < 5)
        {
            List<MarchPrepareItem> tmp = new List<MarchPrepareItem>();
            int index;
            do
            {
                index = _items.FindIndex(delegate(MarchPrepareItem item)
                {
                    int temp = int.Parse(ConfigMgr.Instance.getValue(item.Id, "type", "fight_arms")) / 100;
                    return temp == _curType;
                });//查找第__curType个兵种的位置
                if (index > -1)
                {
                    tmp.Add(_items[index]);
                    _items.RemoveAt(index);
                }
            } while (index != -1);
            tmp.AddRange(_items);//把同兵种的添加到collection中，并将_itsms去掉相应的兵种
            _items.Clear();
            _items.AddRange(tmp);//返回。
        }

        for (int i = 0, size = _items.Count; i < size; i++)
        {
            Log.DTag("army", I18N.T(ConfigMgr.Instance.getValue(_items[i].Id, "key_name", "fight_arms")));
        }
    }

    /// <summary>
    /// Does nothing when the current city has no troops. Resource marches are handled as a click on
    /// button 5, which sorts by level and fills by carrying weight in InitCurCount. Other marches
    /// reset sliders, sort by fightvalue with the current type first, and fill through
    /// ProcessBattle.
    /// </summary>
    public void AutoSelect()
    {
        if (DataMgr.Instance.GetCityArmyCount(DataMgr.CCastleGuid) <= 0)
        {
            return;
        }
        if ((mData_info != null) && (mData_info.m_type == march_Type.resource_go))
        {
            OnMarchFilterItemClicked(new CoreDialogEvent<int>(ECoreEventType.EID_MarchFilterItemClicked, 5));
        }
        else
        {
            ResetSlider();
            SortArmy(0, 1);
            ProcessBattle();
        }
    }

    public void SetMaxArmy(int max)
    {
        _maxArmy = max;
    }

    public void SetLastTotal(int max)
    {
        _lastTotal = max;
    }

    public void SetHeroId(int heroId)
    {
        m_Hero_id = heroId;
    }

    private void ProcessResourceGather()
    {
        if (DataMgr.Instance.CSPointInfo == null)
        {
            Log.ETag("marchPrepare", "王国地图地格信息为空");
            return;
        }
        UserCastleInfo castle = DataMgr.CurCastleInfo;
        if (castle == null)
        {
            Log.ETag("castle", "获取当前城堡信息失败");
            return;
        }
        if (castle.BuffAttri == null)
        {
            Log.ETag("marchPrepare", "castle.BuffAttri为空");
            return;
        }
        int maxCount = DataMgr.Instance.CSPointInfo.res_army_count;
        float heavy = HeroMgr.Instance.GetHeroProperty(m_Hero_id, "weight") * 0.01f;
        _totalSelect = 0;
        for (int i = 0; i < _items.Count; i++)//根据权重负重的兵种，依次排列。到上限的即算权重满
        {

            string id = _items[i].Id + "";
            int count = castle.GetTroopNormalNum(id);
            if (_curType > 0)
            {
                int temp = int.Parse((ConfigMgr.Instance.getValue(id, "type", "fight_arms", true)).Substring(0, 1));
                if (_curType != temp)
                {
                    _items[i].SetSlider(0);
                    continue;
                }
            }

            string str = ConfigMgr.Instance.getValue(id, "weight", "fight_arms", true);
            if (string.IsNullOrEmpty(str))
            {
                Log.ETag("marchPrepare", "读取不到记录,id：{0}", id);
                _items[i].SetSlider(0);
                continue;
            }
            float w = float.Parse(str);
            w *= heavy + castle.BuffAttri.Weright_Added;
            if (maxCount == 0)
            {
                if (_items[i] != null)
                {
                    if ((_totalSelect + count) > _maxArmy)
                    {
                        _items[i].SetSlider(((float)(_maxArmy - _totalSelect) / count));
                        _totalSelect = _maxArmy;
                    }
                    else
                    {
                        _totalSelect += count;
                        _items[i].SetSlider(1f);
                    }
                }
                else
                {
                    Log.ETag("marchPrepare", "获取UISlider失败");
                }
            }
            else if (maxCount > (int)(count * w))
            {
                int num = count;
                if ((_totalSelect + count) > _maxArmy)
                {
                    num = _maxArmy - _totalSelect;
                }
                _totalSelect += num;
                if (_items[i] != null)
                {
                    _items[i].SetSlider(((float)num / (float)count));
                }
                else
                {
                    Log.ETag("marchPrepare", "获取UISlider失败");
                }
                maxCount -= (int)(count * w);
            }
            else if (maxCount > 0)
            {
                int needCount = Mathf.CeilToInt((float)maxCount / w);
                if ((_totalSelect + needCount) > _maxArmy)
                {
                    needCount = _maxArmy - _totalSelect;
                }
                _totalSelect += needCount;
                if (_items[i] != null)
                {
                    _items[i].SetSlider(((float)needCount / (float)count));
                }
                else
                {
                    Log.ETag("marchPrepare", "获取UISlider失败");
                }
                maxCount = -1;
            } 
            else
            {
                _items[i].SetSlider(0);
            }
        }

    }

    //战斗类型依次排序兵种
    private void ProcessBattle()
    {
        // Sets sliders rather than counts, using each troop's owned castle count. Rows are taken
        // whole until one would pass _maxArmy; that row gets the fraction that fits, and later
        // rows get 0 because the remaining gap is then zero. With a maximum of 100 and owned
        // counts 60, 70 and 50, sliders become 1, 40/70 and 0.
        int hid = 0;
        int size = _items.Count;
        _totalSelect = 0;
        for (int i = 0; i < size; i++)
        {
            var child = _items[i];
            if (child == null)
            {
                Log.ETag("marchPrepare","获取child失败,hid:{0}", hid);
                continue;
            }
            child.SetIndex(i);
            var id = child.Id;
            bool flag = false;
            // When a type button is active, rows whose type has a different first digit get a zero
            // slider.
            if (_curType > 0)
            {
                int temp = int.Parse((ConfigMgr.Instance.getValue(id, "type", "fight_arms")).Substring(0, 1));
                if (_curType != temp)
                {
                    flag = true;
                }
            }
            if (flag)
            {
                child.SetSlider(0);
            }
            else
            {
                UserCastleInfo castle = DataMgr.CurCastleInfo;
                int count = castle.GetTroopNormalNum(id + "");
                if ((_totalSelect + count) > _maxArmy)
                {
                    child.SetSlider(((float)(_maxArmy - _totalSelect) / count));
                    _totalSelect = _maxArmy;
                }
                else
                {
                    _totalSelect += count;
                    child.SetSlider(1f);
                }
            }
            hid = 0;
        }
    }

    /// <summary>
    /// Returns only rows with a positive current count, in list order, as id and count pairs.
    /// </summary>
    public List<Army_Info> GetArmyList()
    {
        List<Army_Info> list = new List<Army_Info>();
        for (int i = 0; i < _items.Count; i++)
        {
            MarchPrepareItem child = _items[i];
            int count = child.CurCount;
            if (count > 0)
            {
                Army_Info info = new Army_Info();
                info.AID = child.Id;
                info.ACount = count;
                list.Add(info);
            }
        }
        return list;
    }


    public void AddItem(MarchPrepareItem item)
    {
        _items.Add(item);
    }

    private readonly List<MarchPrepareItem> _items = new List<MarchPrepareItem>();
    private march_pre_info mData_info;
    private int m_Hero_id;
    /// <summary>
    /// Last filter button number; stays 0 until a click or AutoSelect sets it.
    /// </summary>
    private int _curType;
    private int _totalSelect;
    /// <summary>
    /// Starting total for level top-ups, while _maxArmy caps the count fills, the level top-ups and
    /// ProcessBattle.
    /// </summary>
    private int _lastTotal;
    private int _maxArmy;
}
