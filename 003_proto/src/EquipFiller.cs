/*
 * Builds and maintains a scrollable equipment list grouped by suit. Fill(UITable) clears the given
 * table, loads the equipment from ForgeDataMgr and groups it by the suit_bonus config keys,
 * creating one title block with its own nested UITable per suit and one EquipFillItem per piece.
 * _items, _catEquips and _tabs record that layout and are updated together. After a fill, the
 * ForgeEquipUpdate and EquipItemChanged events subscribed in the constructor add, remove or
 * re-initialise items in place until Dispose unsubscribes. QuickSelect and GetCheckedEquips read
 * the same collections to pick pieces and to report checked instance ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using proto.new_message;
using DG.Tweening;

public class EquipFiller
{
  /// <summary>
  /// Every EquipFillItem currently shown, in creation order; the event handlers find entries by
  /// matching EquipmentInfo.ins_id.
  /// </summary>
  private readonly List<EquipFillItem> _items=new List<EquipFillItem>();
  /// <summary>
  /// The key is the suit's position in the suit_bonus key list, not the suit id; each value holds
  /// ins_id values cast to int, with no duplicates.
  /// </summary>
  private readonly Dictionary<int,List<int>> _catEquips=new Dictionary<int, List<int>>();  //key 套装
  /// <summary>
  /// Uses the same position keys as _catEquips and maps each to the nested table inside that suit's
  /// title block.
  /// </summary>
  private readonly Dictionary<int,UITable> _tabs=new Dictionary<int, UITable>();
  private readonly GameObjectFinder _finder;
  private readonly Transform _materialItem;
  private readonly Transform _topTitle;
  /// <summary>
  /// Outer table set by Fill(UITable); CreateTable and ReposTable both depend on it, so a fill must
  /// run first.
  /// </summary>
  private UITable _table;
  public Action OnNoEquip;
  /// <summary>
  /// Copied onto each EquipFillItem when FillTableEquips creates it, so a value assigned later does
  /// not reach items that already exist.
  /// </summary>
  public Action<EquipFillItem> OnCheckChanged;

  /// <summary>
  /// title is the template cloned once per suit and item the template cloned per piece; events are
  /// subscribed here, so every instance needs Dispose to unsubscribe.
  /// </summary>
  public EquipFiller(Transform title,Transform item)
  {
    _finder=new GameObjectFinder(title);
    _materialItem=item;
    _topTitle=title;
    AddEventListener();
  }

  private void AddEventListener()
  {
    EventMgr.Instance.AddEventListener<EquipEventContext>(CoreEvent.ForgeEquipUpdate,OnEquipUpdate);
    EventMgr.Instance.AddEventListener<List<EquipData>>(CoreEvent.EquipItemChanged,OnEquipItemChanged);
  }

  private void RemoveEventListener()
  {
    EventMgr.Instance.RemoveEventListener<EquipEventContext>(CoreEvent.ForgeEquipUpdate,OnEquipUpdate);
    EventMgr.Instance.RemoveEventListener<List<EquipData>>(CoreEvent.EquipItemChanged,OnEquipItemChanged);
  }

  /// <summary>
  /// Only re-initialises items that are already shown; ids with no matching item are logged and
  /// skipped, and nothing is added.
  /// </summary>
  private void OnEquipItemChanged(CoreEvent<List<EquipData>> arg)
  {
    for (int i = 0, imax = arg.Data.Count; i < imax; i++)
    {
      var index = _items.FindIndex(item => item.EquipmentInfo.ins_id==arg.Data[i].equip.ins_id);
      if (index==-1)
      {
        Log.ETag("equip","cant found the equipment id {0}",arg.Data[i].equip.ins_id);
        continue;
      }
      _items[index].Init(arg.Data[i].equip);
    }
  }

  /// <summary>
  /// Applies the batches in the order add, delete, change, skipping any list that is null or empty.
  /// </summary>
  private void OnEquipUpdate(CoreEvent<EquipEventContext> arg)
  {
    if (arg.Data.AddList!=null&&arg.Data.AddList.Count>0)
    {
      AddItems(arg.Data.AddList);
    }
    if (arg.Data.DeleteList!=null&&arg.Data.DeleteList.Count>0)
    {
      DeleteItems(arg.Data.DeleteList);
    }
    if (arg.Data.ChangeList!=null&&arg.Data.ChangeList.Count>0)
    {
      UpdateItems(arg.Data.ChangeList);
    }
  }
  
  private void UpdateItems(List<EquipmentInfo> items)
  {
    for (int i = 0, imax = items.Count; i < imax; i++)
    {
      var index = _items.FindIndex(item => item.EquipmentInfo.ins_id==items[i].ins_id);
      if (index==-1)
      {
        Log.ETag("equip","cant found the equipment id {0}",items[i].ins_id);
        continue;
      }
      _items[index].Init(items[i]);
    }
  }

  /// <summary>
  /// Runs the full Fill path, so new pieces are grouped by suit, suits not yet shown get a title
  /// block, and the outer table is relaid out.
  /// </summary>
  private void AddItems(List<EquipmentInfo> itemInfo)
  {
    Fill(itemInfo);
  }

  /// <summary>
  /// The entry leaves _items before the null check, so a broken entry is still dropped; otherwise
  /// it is disposed and its id is removed from the first suit list that holds it, with the suit key
  /// deleted once the list is empty.
  /// </summary>
  private void DeleteItem(int index)
  {
    var item = _items[index];
    _items.RemoveAt(index);
    if (item==null||item.EquipmentInfo==null)
    {
      Log.ETag("equip","equip is null");
      return;
    }
    item.Dispose();
    foreach (var key in _catEquips.Keys)
    {
      var equipIndex=_catEquips[key].FindIndex(item1 => item1==item.EquipmentInfo.ins_id);
      if (equipIndex<=-1)continue;
      _catEquips[key].RemoveAt(equipIndex);
      if (_catEquips[key].Count==0)
      {
        _catEquips.Remove(key);
      }
      break;
    }
  }

  private void DeleteItems(List<EquipmentInfo> itemInfos)
  {
    for (int i = 0, imax = itemInfos.Count; i < imax;i++ )
    {
      // The index is looked up again on each pass because DeleteItem shifts the positions of later
      // items.
      var index=_items.FindIndex(item => item.EquipmentInfo.ins_id==itemInfos[i].ins_id);
      if (index==-1)continue;
      // Delete runs on the item before DeleteItem disposes it.
      _items[index].Delete();
      DeleteItem(index);
    }
    // A suit whose last piece was removed has already lost its key in DeleteItem, so its title is
    // found through _tabs and destroyed here.
    foreach (var key in _tabs.Keys.ToList())
    {
      if (!_tabs.ContainsKey(key))
      {
        Log.ETag("equip","cant found the tabs key {0}",key);
        continue;
      }

      if (!_catEquips.ContainsKey(key)||_catEquips[key].Count==0)
      {
        // The title block is the nested table's parent, so destroying it removes the whole suit
        // section.
        _tabs[key].transform.parent.DestroyImmediateObj();
        _tabs.Remove(key);
      }
      else
      {
        // Suits that still hold pieces only get their nested table relaid out.
        _tabs[key].Reposition();
      }
    }

    ReposTable();
  }
  
  /// <summary>
  /// Returns false only when table is null, but ClearItems has already run by then, so the old
  /// lists are emptied either way. Otherwise the result comes from Fill(list), which returns true.
  /// </summary>
  public bool Fill(UITable table)
  {
    bool ret = false;
    _table = table;
    ClearItems();
    if (table==null)
    {
      Log.ETag("gem","table is null");
      return false;
    }
    // Removes the old title blocks from the table; ClearItems only empties the collections.
    table.transform.RemoveAllChildImmediate(0);

    var equips=ForgeDataMgr.Instance.GetEquips();
    ret=Fill(equips);

    return ret;
  }

  /// <summary>
  /// Creates the list for suit position index on first use and adds each ins_id not already
  /// present.
  /// </summary>
  private void Add(int index,List<EquipmentInfo> warehouseUints)
  {
    if (!_catEquips.ContainsKey(index))
    {
      _catEquips[index]=new List<int>();
    }
    for (int i = 0; i < warehouseUints.Count; i++)
    {
      if (!_catEquips[index].Contains((int)warehouseUints[i].ins_id))
      {
         _catEquips[index].Add((int)warehouseUints[i].ins_id);
      }
    }
  }
  
  /// <summary>
  /// Returns true in both branches. For each suit_bonus key it keeps the pieces whose
  /// item_equipment "suit" value parses to that key; int.Parse throws if that value is not numeric.
  /// Example: with keys [101, 102] and pieces only of suit 102, they are stored under position 1
  /// and the title is built from id 102.
  /// </summary>
  private bool Fill(List<EquipmentInfo> warehouseUints)
  {
    bool ret = false;
    DataMgr.Instance.CloseSpacePage();
    if (!ForgeDataMgr.Instance.HasEquip())
    {
      if (OnNoEquip!=null)
      {
        OnNoEquip();
      }
      ret = true;
    }
    else
    {
      var suitBonus = ConfigMgr.Instance.get_All_key("suit_bonus");

      for (int i = 0, imax = suitBonus.Count; i < imax; i++)
      {
        var list=warehouseUints.FindAll(x => int.Parse(ConfigMgr.Instance.getValue((int) x.item_id, "suit", "item_equipment")) == suitBonus[i]);
        if (list.Count<=0)
          continue;
        Add(i, list);
        UITable table;
        if (!_tabs.ContainsKey(i))
        {
          // CreateTable returns null when _topTitle or _table is missing, and the suit is then
          // skipped for this fill.
          table = CreateTable(suitBonus[i]);
          if (table==null)
          {
            Log.ETag("gem","CreateTable fail index {0}",i);
            continue;
          }
          _tabs.Add(i,table);
        }
        else
        {
          table = _tabs[i];
        }
        FillTableEquips(list,table);
      }
      // Layout of the outer table is queued rather than done now.
      ReposTable();
      ret = true;
    }

    return ret;
  }

  /// <summary>
  /// Clones the title template under the outer table, sets its label from the suit_bonus "name"
  /// field and returns the child named "table", which receives that suit's pieces.
  /// </summary>
  private UITable CreateTable(int id)
  {
    UITable table=null;
    if (_topTitle==null)
    {
      Log.ETag("gem","_topTitle is null");
      return null;
    }
    if (_table==null)
    {
      Log.ETag("gem","_table is null");
      return null;
    }
    var title=_topTitle.InstantiateObj();
    UIUsefulTool.SetGridChild(title,_table.transform,true);

    var map=ConfigMgr.Instance.getLine(id,"suit_bonus");

    _finder.GetElement<UILabel>(title,"Lbl_title").text=I18N.T(map["name"]);
    table=_finder.GetElement<UITable>(title,"table");

    // The help text is formatted once, when the title is created.
    var str = string.Format(I18N.T("suit_main_0"), I18N.T(map["tips"]));

    // The press state goes straight to ExplainTips; the tip's screen position uses a fixed x of
    // 200 and sits 35 units above the Help button.
    UIEventListener.Get(_finder.GetElement<Transform>(title,"Help")).onPress =
      (go, state) =>
      {
        Vector2 pos=UIUsefulTool.GetScreenPos(UICamera.currentCamera,go.transform.position);
        pos.x=200;
        pos.y += 35;
        UIMgr.Instance.ExplainTips(str, 
         state, 
         pos,
         TipDirection.Rb2Lt,
         true);
      };
    return table;
  }

  private void ReposTable()
  {
    // Runs through GameMgr's queue instead of immediately; the Unity null check covers a table
    // destroyed before the queued action runs.
    GameMgr.Instance.Enqueue(() =>
                               {
                                 if (_table)
                                 {
                                   try
                                   {
                                     _table.Reposition();
                                     // Expects the outer table's parent to carry a UIScrollView;
                                     // any exception here is caught and logged.
                                     _table.transform.parent.GetComponent<UIScrollView>().ResetPosition();
                                   }
                                   catch (Exception ex)
                                   {
                                     Log.ETag("fatal","repositon equipFiller {0} {1}",ex.Message,ex.StackTrace);
                                   }
                                 }
                                 else
                                 {
                                   Log.ETag("equip","table is null");
                                 }
                               },0);
  }

  private void FillTableEquips(List<EquipmentInfo> warehouseUints,UITable materialTable)
  {
    // Cells are 94 units wide and one column fewer than fits is used, with the spare width split
    // into padding. Example: width 500 gives col 5.319, RoundToInt 5, columns 4, padding.x = 1.319
    // * 94 / 4 * 0.5 = 15.5.
    var width = materialTable.GetComponent<UIWidget>().width;
    var col = width / 94f;
    materialTable.columns = Mathf.RoundToInt(col) - 1;
    materialTable.padding.x = (col - materialTable.columns) * 94 / materialTable.columns * 0.5f;

    // Items are ordered by ascending ins_id. Equal ids compare as equal.
    warehouseUints.Sort((a,b)=>
                          {
                            return a.ins_id.CompareTo(b.ins_id);
                          });

    for (int i = 0, imax = warehouseUints.Count; i < imax; i++)
    {
      var index = (int) warehouseUints[i].ins_id;
      // Each piece is re-fetched from ForgeDataMgr by ins_id, so the item shows the manager's
      // current data rather than the passed entry.
      var equipInfo = ForgeDataMgr.Instance.GetEquip(index);
      var ins = _materialItem.InstantiateObj();
      ins.name = equipInfo.item_id.ToString();
      UIUsefulTool.SetGridChild(ins,materialTable.transform,true);

      var r = new EquipFillItem(ins);
      r.OnCheckChanged = OnCheckChanged;
      var item = r;
      item.Init(equipInfo);
      _items.Add(item);
    }

    // Lays out the nested table now; the outer one waits for ReposTable.
    materialTable.Reposition();
  }

  /// <summary>
  /// Disposes every item and empties all three collections; no GameObjects are destroyed here.
  /// </summary>
  private void ClearItems()
  {
    for (int i = 0, imax = _items.Count; i < imax; i++)
    {
      _items[i].Dispose();
    }
    _catEquips.Clear();
    _tabs.Clear();
    _items.Clear();
  }

  public void Dispose()
  {
    RemoveEventListener();
    ClearItems();
  }

  public void UnSelect()
  {
    for (int i = 0, imax = _items.Count; i < imax; i++)
    {
      _items[i].Check(false);
    }
  }

  /// <summary>
  /// For each suit and each slot position 1 to 8, decides which pieces in that slot to return,
  /// taking the worn piece into account when there is one.
  /// </summary>
  public List<EquipFillItem> QuickSelect()
  {
    var ret = new List<EquipFillItem>();
    var keys = _catEquips.Keys.ToList();

    foreach (var key in keys)
    {
      var equips = _catEquips[key];
      //最多8件套较好
      for (var i = 0; i < 8; i++)
      {
        // i + 1 is the pos value matched, and FindAll runs within the same iteration, so the
        // lambda sees the current i.
        var equip = equips.FindAll(item => FindEquip(item, i + 1));
        if (equip.Count == 0)
          continue;

        var temps = _items.FindAll(item => equip.Contains((int) item.EquipmentInfo.ins_id));
        if (temps.Count == 0)
        {
          Log.ETag("equip","cant found the equip info");
          continue;
        }
        // If a piece in this slot is worn, every other piece whose quality and level are both no
        // higher than the worn one's is returned.
        var index=temps.FindIndex(item => item.InBody);
        if (index>-1)
        {
          var item = temps[index];
          for (int j = temps.Count - 1; j >=0; j--)
          {
            if (j==index) continue;
            var te = temps[j];
            var q = te.EquipmentInfo.quality;
            var lev = te.EquipmentInfo.GetEquipLevel();
            if (q <= item.EquipmentInfo.quality && lev <= item.EquipmentInfo.GetEquipLevel())
            {
              ret.Add(temps[j]);
            }
          }
        }
        else
        {
          // With no worn piece, the highest-level and highest-quality pieces are kept and the rest
          // returned. Example: levels 10, 20, 15 with qualities 3, 2, 4 keep the level-20 and
          // quality-4 pieces and return the level-10 one.
          var removeId=new List<int>();
          var top= FindHighestLevel(temps);
          var q= FindHighQuality(temps);
          if (top!=q)
          {
            if (top>0)
              removeId.Add(top);
            if (q>0)
              removeId.Add(q);
          }
          else
          {
            if (top>0)
              removeId.Add(top);
          }
          foreach (var id in removeId)
          {
            var index1 = temps.FindIndex(item => item.EquipmentInfo.ins_id==id);
            if (index1>-1)
            {
              temps.RemoveAt(index1);
            }
            else
              Log.ETag("equip","cant found the equip info id {0}",id);
          }

          ret.AddRange(temps);
        }
      }
    }

    return ret;
  }

  /// <summary>
  /// Returns the ins_id of the first piece with the greatest level, since ties do not replace it;
  /// returns 0 for a null or empty list.
  /// </summary>
  int FindHighestLevel(List<EquipFillItem> equips)
  {
    int ret = 0;
    if (equips==null||equips.Count==0)
    {
      Log.ETag("equip", "equips is null");
      return ret;
    }
    ret = (int)equips[0].EquipmentInfo.ins_id;
    int lev = equips[0].EquipmentInfo.GetEquipLevel();
    for (int i = 1; i < equips.Count; i++)
    {
      var tempLev = equips[i].EquipmentInfo.GetEquipLevel();
      if (tempLev > lev)
      {
        lev = tempLev;
        ret = (int)equips[i].EquipmentInfo.ins_id;
      }
    }

    return ret;
  }

  /// <summary>
  /// Same as FindHighestLevel but compares quality, and the first piece wins ties.
  /// </summary>
  int FindHighQuality(List<EquipFillItem> equips)
  {
    var ret = 0;
    if (equips == null || equips.Count == 0)
    {
      Log.ETag("equip", "equips is null");
      return ret;
    }
    ret = (int)equips[0].EquipmentInfo.ins_id;
    var q = equips[0].EquipmentInfo.quality;
    for (int i = 1; i < equips.Count; i++)
    {
      var tempLev = equips[i].EquipmentInfo.quality;
      if (tempLev > q)
      {
        q = tempLev;
        ret = (int)equips[i].EquipmentInfo.ins_id;
      }
    }
    return ret;
  }

  /// <summary>
  /// True when a shown item has this ins_id and this pos value.
  /// </summary>
  bool FindEquip(int id,int pos)
  {
    var ret = false;
    if (_items == null || _items.Count == 0)
    {
      Log.ETag("equip", "item is null");
      return false;
    }

    ret = _items.FindIndex(item => item.EquipmentInfo.ins_id == id && item.EquipmentInfo.pos == pos) > -1;

    return ret;
  }

  /// <summary>
  /// Returns null when there are no items; otherwise a list, possibly empty, of checked ins_ids,
  /// skipping null entries.
  /// </summary>
  public List<int> GetCheckedEquips()
  {
    List<int> ret = null;
    var len = _items.Count;
    if (len==0)return null;
    ret=new List<int>();
    for (int i = 0; i < len; i++)
    {
      if (_items[i]==null)
      {
        Log.ETag("equip","the obj is null index {0}",i);
        continue;
      }
      if (_items[i].EquipmentInfo == null)
      {
        Log.ETag("equip", "the EquipmentInfo is null index {0}", i);
        continue;
      }
      if (_items[i].Checked)
      {
        ret.Add((int)_items[i].EquipmentInfo.ins_id);
      }
    }
    return ret;
  }
}
