/*
 * Holds one chapter task row and drives its list item, plus two reward and attribute value types
 * and a reward converter. A ChapterTaskData subscribes to the shared chapter task change event
 * when constructed. Setting TaskStatus broadcasts that event, and every live instance hears it, so
 * each one filters by TaskId. Init must run before the instance shows anything, because
 * UpdateTaskState ignores events until the widgets are bound. Dispose must be called to remove the
 * subscription. ConfigHelper turns protocol reward entries into RewardListItem objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChapterTaskData : IDisposable
{
    public int TargetCount;
    public int TotalCount;
    public string TargetName;
    public int ItemId;
    public int ItemCount;
    public int TaskId;
    /// <summary>
    /// Backing field that UpdateTaskState writes directly, so that applying an incoming event does
    /// not broadcast a new one.
    /// </summary>
    private int _taskStatus = 0;

    /// <summary>
    /// The setter stores the value and then dispatches a change event with TaskValue -1, so
    /// listeners keep their current count. This instance hears its own event too, and refreshes
    /// once Init has bound the widgets.
    /// </summary>
    public int TaskStatus
    {
        get { return _taskStatus; }
        set
        {
            _taskStatus = value;
            EventMgr.Instance.DispatchEvent(new CoreEvent<ChapterTask>((int)EventConstans.Event_Chapter_Change_Task,
                new ChapterTask()
                {
                    TaskId = this.TaskId,
                    TaskStatus = this.TaskStatus,
                    TaskValue = -1, //-1表示不修改
                }));
        }
    }
    /// <summary>
    /// Each instance listens on the same event id and is told apart only by TaskId, so duplicate
    /// TaskIds would update together.
    /// </summary>
    public ChapterTaskData()
    {
        EventMgr.Instance.AddEventListener<ChapterTask>((int)EventConstans.Event_Chapter_Change_Task, UpdateTaskState);
    }

    /// <summary>
    /// Widget references bound by Init; they stay null until then.
    /// </summary>
    private UILabel _btnLabel;
    private UILabel _targetTitle;
    private UILabel _targetInfo;
    private UISprite _icon;
    private UISprite _box;
    private UILabel _cnt;
    private UIButton _btn;
    private Transform _btnEffect;
    private Transform _sep;
    private Transform _gou;
    private UISprite _bg;

    /// <summary>
    /// Status 1 sends the reward claim for this task. Status 0 asks the guide manager to navigate
    /// and closes the chapter reward page only if it returns true. Status 2 and TaskId 0 or below
    /// do nothing.
    /// </summary>
    private void ClickTask()
    {
        if (TaskId > 0)
        {
            if (TaskStatus == 1)
            {//可领取
                ChapterMoudle.SendGetReard((int)ChapterMoudle.GetRewardType.Task, TaskId);
            }
            else if (TaskStatus == 0)
            {//未完成
                //1.打开关联的界面
                //2.关闭章节奖励界面
                if (TaskGuideMgr.Instance.GotoChapterById(TaskId))
                {
                    UIMgr.Instance.Close(EUIPage.Ui_Chapter_Reward);
                }
            }
        }
    }

    /// <summary>
    /// Unregisters the handler added in the constructor; without this call the instance keeps
    /// receiving every task change event.
    /// </summary>
    public void Dispose()
    {
        EventMgr.Instance.RemoveEventListener<ChapterTask>((int)EventConstans.Event_Chapter_Change_Task, UpdateTaskState);
    }

    /// <summary>
    /// Applies an incoming status and count to the bound widgets and picks one of two colour
    /// schemes: the finished scheme for status 2 and the open scheme for any other value.
    /// </summary>
    private void UpdateTaskState(CoreEvent<ChapterTask> state)
    {
        // Events that arrive before Init has bound the button, including the one raised by the
        // TaskStatus setter inside an object initializer, are ignored here.
        if (_btn == null || _btnLabel == null)
            return;

        if (state.Data.TaskId != TaskId)
            return;

        // Assigns the field rather than the property, so no further event is dispatched and no
        // loop forms.
        _taskStatus = state.Data.TaskStatus;

        // -1 is the sentinel for an unchanged count, so only 0 and above replace TotalCount.
        if (state.Data.TaskValue > -1)
        {
            TotalCount = state.Data.TaskValue;
        }

        // Sets the button sprite, label, enabled state and effect for 0, 1 and 2; any other status
        // leaves the button as it was.
        switch (state.Data.TaskStatus)
        {
            case 0://未达成
                _btn.normalSprite = "jindutiaogreen";
                _btnLabel.text = I18N.T("mass_19");
                _btn.isEnabled = true;
                _btnEffect.gameObject.SetActive(false);
                break;
            case 1://已达成未领奖
                _btn.normalSprite = "jindutiaocheng";
                _btnLabel.text = I18N.T("task_19");
                _btn.isEnabled = true;
                _btnEffect.gameObject.SetActive(true);
                break;
            case 2://已达成已领奖
                _btn.normalSprite = "jindutiaogreen";
                _btnLabel.text = I18N.T("sevenday_target_10");
                _btn.isEnabled = false;
                _btnEffect.gameObject.SetActive(false);
                break;
        }


        // Each widget update below compares first and writes only when the value differs, and a
        // missing widget is logged and skipped.
        if (state.Data.TaskStatus == 2)
        {
            if (_gou)
            {
                if (!_gou.gameObject.activeSelf)
                {
                    _gou.gameObject.SetActive(true);
                }
            }
            else
            {
                Log.ETag("chapterTarget", "ChapterTargetItem can not found Icon/gou");
            }
            if (_bg)
            {
                // The finished row gets a black background, a visible check mark, and a black tint
                // on the icon and frame.
                _bg.color = Color.black;//BLACK
            }

            if (_targetTitle)
            {
                if (_targetTitle.color != Color.white)
                {
                    _targetTitle.color = Color.white;
                }
                // Labels use [RRGGBB]text[-] colour tags, so the colour comes from the markup
                // while the label's own tint stays white.
                var name = string.Format("[{0}]{1}[-]", "1C1C1C", TargetName);
                if (_targetTitle.text != name)
                {
                    _targetTitle.text = name;
                }
            }
            else
            {
                Log.ETag("chapterTarget", "ChapterTargetItem can not found LblName");
            }
            if (_targetInfo)
            {
                if (_targetInfo.color != Color.white)
                {
                    _targetInfo.color = Color.white;
                }
                // Both parts of the progress text use the same colour here. For example,
                // TotalCount 5 and TargetCount 5 give "[1C1C1C]([-][1C1C1C]5[-][1C1C1C]/5)[-]".
                var info = string.Format("[{0}]([-][{1}]{2}[-][{0}]/{3})[-]", "1C1C1C", "1C1C1C", TotalCount, TargetCount);
                if (_targetInfo.text != info)
                {
                    _targetInfo.text = info;
                }
            }
            else
            {
                Log.ETag("chapterTarget", "ChapterTargetItem can not found Lbl_info");
            }
            if (_cnt)
            {
                if (_cnt.color != Color.white)
                {
                    _cnt.color = Color.white;
                }
                var cnt = string.Format("[{0}]{1}[-]", "1C1C1C", " x" + ItemCount.ToPermil());
                if (_cnt.text != cnt)
                {
                    _cnt.text = cnt;
                }
            }
            else
            {
                Log.ETag("chapterTarget", "ChapterTargetItem can not found bg/Lbl_num");
            }
            if (_icon)
            {
                // Icon sprite name comes from the item's icon column in the item_bag table.
                var icon = ConfigMgr.Instance.getValue(ItemId, "icon", "item_bag");
                if (_icon.spriteName != icon)
                {
                    _icon.spriteName = icon;
                }
                if (_icon.color != Color.black)
                {
                    _icon.color = Color.black;
                }
            }
            else
            {
                Log.ETag("chapterTarget", "ChapterTargetItem can not found bg/ICON");
            }

            if (_box)
            {
                // The frame sprite is derived from the item's rare column through Utils.GetQ.
                var q = Utils.GetQ(ConfigMgr.Instance.getValue(ItemId, "rare", "item_bag"));
                if (_box.spriteName != q)
                {
                    _box.spriteName = q;
                }
                if (_box.color != Color.black)
                {
                    _box.color = Color.black;
                }
            }
            else
            {
                Log.ETag("chapterTarget", "ChapterTargetItem can not found bg/ICON/box");
            }
            return;
        }
        else
        {
            // Open rows restore the white background and hide the check mark.
            if (_bg)
            {
                _bg.color = Color.white;
            }
            if (_gou != null)
            {
                if (_gou.gameObject.activeSelf)
                {
                    _gou.gameObject.SetActive(false);
                }
            }
            else
            {
                Log.ETag("chapterTarget", "ChapterTargetItem can not found Icon/gou");
            }
            if (_targetTitle)
            {
                if (_targetTitle.color != Color.white)
                {
                    _targetTitle.color = Color.white;
                }
                var name = string.Format("[{0}]{1}[-]", "381600", TargetName);
                if (_targetTitle.text != name)
                {
                    _targetTitle.text = name;
                }
            }
            else
            {
                Log.ETag("chapterTarget", "ChapterTargetItem can not found LblName");
            }
            if (_targetInfo)
            {
                if (_targetInfo.color != Color.white)
                {
                    _targetInfo.color = Color.white;
                }
                // The current count gets its own colour. For example, TotalCount 3 and TargetCount
                // 5 give "[381600]([-][008F01]3[-][381600]/5)[-]", which shows (3/5) with the 3
                // coloured differently.
                var info = string.Format("[{0}]([-][{1}]{2}[-][{0}]/{3})[-]", "381600", "008F01", TotalCount, TargetCount);
                if (_targetInfo.text != info)
                {
                    _targetInfo.text = info;
                }
            }
            else
            {
                Log.ETag("chapterTarget", "ChapterTargetItem can not found Lbl_info");
            }
            if (_cnt)
            {
                if (_cnt.color != Color.white)
                {
                    _cnt.color = Color.white;
                }
                var cnt = string.Format("[{0}]{1}[-]", "381600", " x" + ItemCount.ToPermil());
                if (_cnt.text != cnt)
                {
                    _cnt.text = cnt;
                }
            }
            else
            {
                Log.ETag("chapterTarget", "ChapterTargetItem can not found bg/Lbl_num");
            }
            if (_icon)
            {
                var icon = ConfigMgr.Instance.getValue(ItemId, "icon", "item_bag");
                if (_icon.spriteName != icon)
                {
                    _icon.spriteName = icon;
                }
                if (_icon.color != Color.white)
                {
                    _icon.color = Color.white;
                }
            }
            else
            {
                Log.ETag("chapterTarget", "ChapterTargetItem can not found bg/ICON");
            }

            if (_box)
            {
                var q = Utils.GetQ(ConfigMgr.Instance.getValue(ItemId, "rare", "item_bag"));
                if (_box.spriteName != q)
                {
                    _box.spriteName = q;
                }
                if (_box.color != Color.white)
                {
                    _box.color = Color.white;
                }
            }
            else
            {
                Log.ETag("chapterTarget", "ChapterTargetItem can not found bg/ICON/box");
            }
        }
    }

    /// <summary>
    /// Binds the widgets by child path under the instantiated item, wires the button, and paints
    /// the current state. showSep controls the separator line.
    /// </summary>
    public void Init(Transform rootTrans, bool showSep = false)
    {
        _gou = rootTrans.FindChild("gou");
        _bg = rootTrans.FindChild("Infobg").GetComponent<UISprite>();
        _btn = rootTrans.FindChild("Btn").GetComponent<UIButton>();
        _btnEffect = rootTrans.FindChild("Btn/Btn_FX001");
        _btnLabel = rootTrans.FindChild("Btn/Lbl").GetComponent<UILabel>();
        _targetTitle = rootTrans.FindChild("LblName").GetComponent<UILabel>();
        _targetInfo = rootTrans.FindChild("Lbl_info").GetComponent<UILabel>();
        _icon = rootTrans.FindChild("bg/ICON").GetComponent<UISprite>();
        _box = rootTrans.FindChild("bg/ICON/box").GetComponent<UISprite>();
        _cnt = rootTrans.FindChild("bg/Lbl_num").GetComponent<UILabel>();

        // The separator is optional; if it is absent, only a log line is written.
        _sep = rootTrans.FindChild("fengexian");
        if (_sep)
        {
            _sep.gameObject.SetActive(showSep);
        }
        else
        {
            Log.ETag("chapter", "can not found fengexian");
        }

        UIEventListener.Get(_btn.gameObject).onClick += ClickTask;
        // Paints the initial state by calling the handler directly with the current values, so
        // nothing is broadcast. Passing TotalCount as TaskValue keeps the count as it is.
        UpdateTaskState(new CoreDialogEvent<ChapterTask>(0, new ChapterTask()
        {
            TaskStatus = TaskStatus,
            TaskId = TaskId,
            TaskValue = TotalCount,
        }));
    }


    /// <summary>
    /// Event payload; TaskValue -1 means leave the receiver's count unchanged.
    /// </summary>
    public class ChapterTask
    {
        public int TaskId;
        //0-未达成 1-可领取 2-已完成
        public int TaskStatus;
        public int TaskValue;
    }
}

/// <summary>
/// Plain reward entry: item id, amount, and the item and reward categories resolved by ItemMgr.
/// </summary>
public class RewardListItem
{
    public ItemMgr.ItemType ItemType;
    public ItemMgr.RewardType RewardType;
    public int ItemId;
    public int ItemCount;
}

/// <summary>
/// Immutable pair of an attribute config key and an integer value.
/// </summary>
public class AttributeItem
{
    private readonly String _keyName;
    private readonly int _value;

    public AttributeItem(String keyName, int value)
    {
        _keyName = keyName;
        _value = value;
    }

    /// <summary>
    /// 得到I18N格式化后的名称
    /// </summary>
    public String Name
    {
        // Localises the key as a format template and inserts the value into it.
        get
        {
            var name = I18N.T(_keyName);
            var type = ConfigMgr.Instance.getValue(_keyName, "type", "attribute");
            // Type "2" in the attribute table marks a value stored in hundredths. For example,
            // 1250 becomes 12.5, rounded to two decimals.
            if (type == "2")
            {
                name = string.Format(name, Math.Round(_value / (float)100, 2));
            }
            else
            {
                name = string.Format(name, _value);
            }
            return name;
        }
    }

    /// <summary>
    /// 配置表Key
    /// </summary>
    public String KeyName
    {
        get
        {
            return _keyName;
        }
    }

    public int Value
    {
        get
        {
            return _value;
        }
    }
}

public static class ConfigHelper
{
    /// <summary>
    /// Returns a new list in every case, never null; null or empty input gives an empty list.
    /// </summary>
    public static List<RewardListItem> Convert_Reward_Item_Data2RewardListItem(List<proto.new_message.Reward_Item_Data> items)
    {
        var result = new List<RewardListItem>();
        if (items == null || (items != null && items.Count == 0))
        {
            return result;
        }
        else
        {
            for (int i = 0, max = items.Count; i < max; i++)
            {
                var ri = new RewardListItem()
                {
                    ItemId = items[i].item_id,
                    ItemCount = items[i].item_num,
                };

                // Both categories are resolved from the same item_type field.
                ri.ItemType = ItemMgr.Instance.GetItemTypeByType(items[i].item_type);
                ri.RewardType = ItemMgr.Instance.GetRewardType(items[i].item_type);

                result.Add(ri);
            }
        }
        return result;
    }
}
