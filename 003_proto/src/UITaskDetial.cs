/*
 * Shows the detail panel for one task, whose integer id is passed as the open argument. After the
 * panel asset loads, it fills in the task title, description and progress, a reward grid, and one
 * action button, using the "task_empire" and "item_bag" config tables. Resource rewards come from
 * seven fixed columns and item rewards from the "item" and "number" columns. Each reward row is
 * cloned from a hidden template into the same grid. If the task is finished, the button requests
 * the reward; otherwise it starts task guidance. The empire task list is hidden while this panel
 * is open and is shown again when it closes through back.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UITaskDetial : UIBase
{
    private readonly string UIAssetName = "TaskDetialUI";
    /// <summary>
    /// Must equal the length of _mRewKey, because Init_Reward loops to this count and indexes the
    /// array with it.
    /// </summary>
    private int m_Rew_Count = 7;
    /// <summary>
    /// Resource reward column names; index i maps to item_bag row i + 1 in Init_res, so "wood" at
    /// index 1 uses item id 2.
    /// </summary>
    private readonly string[] _mRewKey = new string[]
        {
            "food",
            "wood",
            "stone",
            "iron",
            "silver",
            "gold",
            "exp"
        };

    private int _mId;
    private Transform _mTask;
    private Transform _mTaskItem;
    private UIButton _mButtonStart;
    private GameObject _mRewardGrid;
    private Transform _mRewardItem;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void fillContent()
    {
        // The id must be read before the Init_ calls, since each of them looks up _mId.
        _mId = GetArgData<int>();
        _mButtonStart = getChild("Btn_Start").GetComponent<UIButton>();
        getChild("Title/lbl_Title").GetComponent<UILabel>().text = I18N.T("task_12");
        SetButtonClickEvent(getChild("Title/btn_Back").GetComponent<UIButton>(), OnClosePanel);
        _mRewardGrid = getChild("RewardGrid/DragPanel/Grid").gameObject;
        getChild("RewardGrid/lbl_Title").GetComponent<UILabel>().text = I18N.T("task_14");
        _mRewardItem = getChild("RewardItem");
        // The template stays hidden; only clones made by InstantiateObj appear in the grid.
        _mRewardItem.SetActive(false);
        // Order matters: Init_Task assigns _mTask and _mTaskItem, and Init_Button later changes
        // sprites on both.
        Init_Task();
        Init_Reward();
        Init_Button();
    }

    protected override void afterFillContent()
    {
        // Hides the task list while the detail is open; OnClosePanel shows it again.
        UIMgr.Instance.Hide(EUIPage.UI_TaskEmpire);
    }


    public override void ClickReturnBack()
    {
        OnClosePanel();
    }
    private void Init_Task()
    {
        _mTask = getChild("Task");
        _mTaskItem = _mTask.FindChild("TaskItem");
        _mTask.FindChild("lbl_Title").GetComponent<UILabel>().text = I18N.T(Get_string(_mId, "key_name"));
        _mTaskItem.FindChild("lbl_Des").GetComponent<UILabel>().text = I18N.T(Get_string(_mId, "key_description"));
        // Progress is shown as the x and y of the task's TaskData entry, for example "3/10".
        _mTaskItem.FindChild("lbl_Count").GetComponent<UILabel>().text = string.Format(
            "{0}/{1}", DataMgr.Instance.TaskMgr.TaskData[_mId].x, DataMgr.Instance.TaskMgr.TaskData[_mId].y);
    }
    private void Init_Reward()
    {
        for (int i = 0; i < m_Rew_Count; i++)
        {
            // A resource column is skipped when it is "0" or empty; any other value is parsed as a
            // long in Init_res.
            if (Get_string(_mId, _mRewKey[i]) != "0" && Get_string(_mId, _mRewKey[i]) != string.Empty)
            {
                Transform t = _mRewardItem.InstantiateObj();
                Init_res(t, i + 1, _mRewKey[i]);
                UIUsefulTool.SetGridChild(t, _mRewardGrid.transform);
            }
        }
        // Item rewards are added after resources, so one Reposition call lays out both kinds.
        Init_Prop_Items(_mId);
        _mRewardGrid.GetComponent<UIGrid>().Reposition();
    }
    private void Init_Prop_Items(int taskid)
    {
        var s = Get_string(taskid, "item");
        List<int> id = new List<int>();
        List<int> num = new List<int>();
        if (s != "0" && s != string .Empty)
        {
            // Several items are separated by "|", and each count sits at the same position in
            // "number": item "101|102" with number "5|1" gives 101 X 5 and 102 X 1.
            if (s.Contains("|"))
            {
                string[] ss = s.Split('|');
                // "number" must have at least as many "|" parts as "item", because s_num is
                // indexed by the item position.
                string[] s_num = Get_string(taskid, "number").Split('|');
                for (int i = 0; i < ss.Length; i++)
                {
                    int n1;
                    int n2;
                    if (int.TryParse(ss[i], out n1))
                    {
                        id.Add(n1);
                    }
                    else
                    {
                        Log.E("任务奖励道具id== {0} 解析不出来}", ss[i]);
                    }
                    if (int.TryParse(s_num[i], out n2))
                    {
                        num.Add(n2);
                    }   
                }
            }
            else
            {
                int n1;
                int n2;
                if (int.TryParse(s, out n1))
                {
                    id.Add(n1);
                }
                else
                {
                    Log.E("任务奖励道具id {0} 解析不出来}", s);
                }
                if (int.TryParse(Get_string(taskid, "number"), out n2))
                {
                    num.Add(n2);
                }
            }
        }
        // id[i] is paired with num[i], so both lists are expected to hold the same number of
        // entries.
        for (int i = 0; i < id.Count; i++)
        {
            Transform t = _mRewardItem.InstantiateObj();
            Init_item(t, id[i], num[i]);
            UIUsefulTool.SetGridChild(t, _mRewardGrid.transform);
        }
    }
    private void Init_Button()
    {
        // A finished task gets the claim label, the reward handler and the completed sprites;
        // otherwise the button is relabeled and starts guidance.
        if (DataMgr.Instance.TaskMgr.IsFinished(_mId))
        {
            getChild("Btn_Start/lbl_name").GetComponent<UILabel>().text = I18N.T("task_11");
            SetButtonClickEvent(_mButtonStart, ButtonClick_GetRew);
            _mTaskItem.FindChild("bg0").GetComponent<UISprite>().spriteName = "renwu_WanChen_mask";
            _mTask.FindChild("bg").GetComponent<UISprite>().spriteName = "renwu_biaoti_lv";
            _mButtonStart.GetComponent<UISprite>().spriteName = "Btn_Green_2";
        }
        else
        {
            getChild("Btn_Start/lbl_name").GetComponent<UILabel>().text = I18N.T("task_15");
            SetButtonClickEvent(_mButtonStart, ButtonClick_Start);
        }
    }
    private void Init_res(Transform item, int id, string key)
    {
        item.FindChild("Icon").GetComponent<UISprite>().spriteName = Get_string_item(id, "icon_show");
        item.FindChild("lbl_Des").GetComponent<UILabel>().text = string.Format("{0} : {1}",
            I18N.T(Get_string_item(id, "key_name")), long.Parse(Get_string(_mId, key)).ToPermil());
        item.FindChild("Icon/bg0").GetComponent<UISprite>().spriteName = Get_string_item(id, "rare").GetQ();
        // The badge count is built from the whole item_bag row for this reward's item id.
        item.FindChild("Icon/bg0").GetComponent<UISprite>().CreateItemCount(ConfigMgr.Instance.getTable("item_bag")[id.ToString()]);
    }
    private void Init_item(Transform item, int id, int count)
    {
        item.FindChild("lbl_Des").GetComponent<UILabel>().text = string.Format("{0} X {1}",
            I18N.T(Get_string_item(id, "key_name")), count);
        item.FindChild("Icon").GetComponent<UISprite>().spriteName = Get_string_item(id, "icon");
        item.FindChild("Icon/bg0").GetComponent<UISprite>().spriteName = Get_string_item(id, "rare").GetQ();
        item.FindChild("Icon/bg0").GetComponent<UISprite>().CreateItemCount(ConfigMgr.Instance.getTable("item_bag")[id.ToString()]);
    }

    protected void ButtonClick_Start()
    {
        // When "makething" is empty or "0", all task panels are closed before guidance starts;
        // otherwise they stay open. Guidance runs in both cases.
        string tmpsProtoID = ConfigMgr.Instance.getValue(_mId, "makething", "task_empire").Trim();
        if(string.IsNullOrEmpty(tmpsProtoID) || tmpsProtoID == "0")
        {
            Close_Task_Panel();
        }
        TaskGuideMgr.Instance.Task_Guid_ByID(_mId);
    }
    protected void ButtonClick_GetRew()
    {
        NetMgr.Instance.UINetMsgTask.Get_Task_Reward_request(this._mId);
        // The panel closes as soon as the request is sent, without waiting for a reply.
        OnClosePanel();
    }
    private void Close_Task_Panel()
    {
        UIMgr.Instance.Close(EUIPage.UI_TaskEnter);
        UIMgr.Instance.Close(EUIPage.UI_TaskEmpire);
        UIMgr.Instance.Close(EUIPage.UI_TaskDetial);
    }
    private void OnClosePanel()
    {
        // Shows the list again before closing, undoing the Hide in afterFillContent.
        UIMgr.Instance.Show(EUIPage.UI_TaskEmpire);
        Close();
    }
    /// <summary>
    /// Both helpers read one column of one row, keyed by id, from their table.
    /// </summary>
    private string Get_string(int id, string key)
    {
        return ConfigMgr.Instance.getValue(id, key, "task_empire");
    }
    private string Get_string_item(int id, string key)
    {
        return ConfigMgr.Instance.getValue(id, key, "item_bag");
    }
}
