/*
 * Shows one daily task in a popup: its name, duration, quality icon, rewards, description and the
 * buttons that act on it. fillContent reads a TaskPopData argument, looks up the template rows,
 * and ShowTaskReward clones those templates into one of two grids. Which grid is used depends on
 * whether the hero slot is shown. The start and claim buttons call OperationTask with the hero
 * chosen in the hero picker. That hero arrives through SelectHeroWorkTask and is kept in
 * _selectHeroId until a request is sent or the window closes. Event handlers registered in
 * addEventListener are removed in removeEventListener, and they keep _taskTypeData up to date and
 * close the popup when the task is fulfilled.
 */
using System;
using LitJson;
using proto.new_message;
using UnityEngine;
using Logger = Log;
using Object = System.Object;


public class UiTaskPop : UIBase
{
    private Transform _sureReward;
    private UITable _rewardTableByHero;
    private UITable _rewardTable;
    /// <summary>
    /// Template rows cloned into the reward grid: the item row, the rune row and the section title.
    /// _explain below is the template for the description row.
    /// </summary>
    private Transform _rewardItemIcon;
    private Transform _rewardItemRune;
    private Transform _rewardItemITitle;
    /// <summary>
    /// Clickable hero slot in the hero layout. It opens the hero picker and shows the chosen hero.
    /// </summary>
    private Transform _heroParent;
    private Transform _userHero;
    private Transform _noUsreHero;
    private Transform _explain;

    private TaskData _taskData;
    private TaskTypeDate _taskTypeData;
    /// <summary>
    /// Label of the special reward's probability row. It is set only when CreateReward gets a task
    /// id, and SelectHeroWorkTask rewrites it.
    /// </summary>
    private UILabel _special;
    /// <summary>
    /// Base text of the probability row. Keeping it lets each hero choice rebuild the label from
    /// scratch instead of adding to an earlier bonus.
    /// </summary>
    private string _rewardPo;
    /// <summary>
    /// Hero chosen in the picker, sent with the next start or claim request. 0 means no hero has
    /// been chosen.
    /// </summary>
    private int _selectHeroId;
    /// <summary>
    /// Owner of the shown task. The buttons that act on the task appear only when this matches the
    /// logged-in user.
    /// </summary>
    private int _userId;

    public UiTaskPop()
    {
    }


    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "TaskPop");
    }

    protected override void fillContent()
    {
        TaskPopData showData = GetArgData<TaskPopData>();
        _taskData = showData.Data;
        _taskTypeData = showData.TypeData;
        _userId = showData.UserId;

        var shareBtn = getElement<UIButton>("Upper_Panel/BG_upper/BtnShare");
        if (shareBtn)
        {
            // Sharing is offered only when the viewer owns the task.
            if (_userId == DataMgr.Instance.UserData.UserId)
            {
                shareBtn.gameObject.SetActive(true);
            }
            else
            {
                shareBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            Logger.ETag("ui", "BtnShare is null");
        }

        BindTaskReward();
        ShowTaskReward(_taskData);
    }

    private void BindTaskReward()
    {
        _sureReward = getChild("BG_black");
        // Clicking the dark backdrop closes the popup through CloseWindow, which also clears the
        // picker's default hero.
        UIEventListener.Get(_sureReward).onClick = CloseWindow;
        _userHero = getChild("Pop_DragPanel/usreHero");
        _noUsreHero = getChild("Pop_DragPanel/noHero");
        // Each layout has its own grid. ShowTaskReward clears both and fills only the one that is
        // visible.
        _rewardTable = getElement<UITable>(_noUsreHero, "Panel/Grid");
        _rewardTableByHero = getElement<UITable>(_userHero, "Panel/Grid");
        _heroParent = getChild(_userHero, "Hero_Item");
        _rewardItemIcon = getChild("Info/Item_Reward");
        _rewardItemRune = getChild("Info/Icon_Rune");
        _rewardItemITitle = getChild("Info/Item_Title");

        _explain = getChild("Info/Item_Explain");
    }

    private void ShowTaskReward(TaskData data)
    {
        // Both grids are cleared, because the layout chosen last time may differ from the one
        // chosen now.
        UnityCommon.RemoveAllChild(_rewardTable.transform, true, 0);

        UnityCommon.RemoveAllChild(_rewardTableByHero.transform, true, 0);
        // The hero layout is used only at user level 10 or above and only when the task has a
        // special reward. At level 9 the plain layout is always used.
        bool isShowHero = DataMgr.Instance.UserData.Level >= 10 && !string.IsNullOrEmpty(data.specialReward);

        _userHero.gameObject.SetActive(isShowHero);
        _noUsreHero.gameObject.SetActive(!isShowHero);

        var heroInfoGo = getElement<Transform>(_heroParent, "bg_Reward/heroInfo");
        var hetoLalbel = getElement<UILabel>(_heroParent, "bg_Reward/lbl_userHero");
        var taskName = getElement<UILabel>("Upper_Panel/BG_upper/Item_Info");
        taskName.text = I18N.T(ConfigMgr.Instance.getValue(data.taskId, "key_name", "task_daily_base"));
        taskName = getElement<UILabel>("Upper_Panel/BG_bottom/Btn_Start/Time_bg/lbl_Time");
        taskName.text = UIUsefulTool.FormatTimeStr(data.totalTime);
        var icon = getElement<UISprite>("Upper_Panel/BG_upper/Icon");
        // The quality value from config must parse as an integer, or int.Parse throws. Quality 2
        // gives the sprite "Icon_richang_2".
        icon.spriteName = string.Format("Icon_richang_{0}", int.Parse(ConfigMgr.Instance.getValue(data.taskId, "quality", "task_daily_base")));

        // With no hero on the task (heroId <= 0), the placeholder text is shown in place of the
        // hero info.
        hetoLalbel.gameObject.SetActive((data.heroId <= 0));
        hetoLalbel.text = I18N.T("task_daily_12");
        heroInfoGo.gameObject.SetActive((data.heroId > 0));
        UIEventListener.Get(_heroParent).onClick = delegate()
        {
            // No hero can be picked once the task is running or finished.
            if (data.taskState == TaskData.TASK_STATE_END ||
                data.taskState == TaskData.TASK_STATE_DO)
            {
                return;
            }
            HeroMgr.Instance.CurrentHeroChoiseType = HeroMgr.CommonHeroChoise.WorkTask;
            UIMgr.Instance.OpenWithInt(EUIPage.UI_HeroChangeCommon, DataMgr.CCastleGuid);
        };

        // The grid chosen here is the one the rows go into, and the one whose scroll view is
        // reset.
        var curRewardTable = !isShowHero ? _rewardTable : _rewardTableByHero;

        if (!string.IsNullOrEmpty(data.specialReward))
        {
            // The special reward passes the task id, so CreateReward adds a probability row, and
            // passes cid 0, so no rune row is added.
            CreateReward(data.specialReward, I18N.T("task_daily_7"), curRewardTable, data.taskId, 0);
        }
        if (!string.IsNullOrEmpty(data.reward))
        {
            // The normal reward passes task id 0 and the cipher id, so it gets a rune row when
            // cipherId is above 0 and no probability row.
            CreateReward(data.reward, I18N.T("task_daily_9"), curRewardTable, 0, data.cipherId);
        }
        CreateTaskDes(I18N.T(ConfigMgr.Instance.getValue(data.taskId, "key_describe", "task_daily_base")), I18N.T("task_26"), curRewardTable);
        _rewardTable.Reposition();
        _rewardTableByHero.Reposition();
        // The grid's parent must carry a UIScrollView. Resetting it scrolls the new content back
        // to the start.
        curRewardTable.transform.parent.GetComponent<UIScrollView>().ResetPosition();

        var btnFulfillment = getElement<UIButton>("Upper_Panel/BG_bottom/Btn_reward");
        var lblBtn = getElement<UILabel>(btnFulfillment.transform, "lbl_reward");
        lblBtn.text = I18N.T("task_19");
        // Clearing the handlers first stops a repeated fill from stacking several claim actions on
        // one button.
        btnFulfillment.onClick.Clear();
        btnFulfillment.gameObject.SetActive(false);

        // The claim button appears only for a finished task that the viewer owns.
        if (data.taskState == TaskData.TASK_STATE_END && _userId == DataMgr.Instance.UserData.UserId)
        {
            btnFulfillment.gameObject.SetActive(true);
            btnFulfillment.onClick.Add(new EventDelegate(delegate
            {
                // Sends the claim with the chosen hero, forgets that hero, then closes.
                OperationTask(data, _taskTypeData, _selectHeroId, DailyTaskOperationType.GetReward);
                _selectHeroId = 0;
                CloseWindow();
            }));
        }

        var btnStart = getElement<UIButton>("Upper_Panel/BG_bottom/Btn_Start");
        btnStart.onClick.Clear();
        var lblStart = getElement<UILabel>(btnStart.transform, "lbl_Start");
        lblStart.text = I18N.T("task_daily_5");
        btnStart.gameObject.SetActive(false);
        btnStart.isEnabled = true;
        if (data.taskState == TaskData.TASK_STATE_WAIT && _userId == DataMgr.Instance.UserData.UserId)
        {
            // Start is disabled while another task of the group runs. With curTask 5 and this
            // taskId 7 it is disabled; with curTask 0 it is enabled.
            if (_taskTypeData.curTask != 0 && _taskTypeData.curTask != data.taskId)
            {
                btnStart.isEnabled = false;
            }
            btnStart.gameObject.SetActive(true);

            // The handler reads the _taskTypeData field when clicked, so it uses any group data
            // that UpTaskData received after this fill.
            btnStart.onClick.Add(new EventDelegate(delegate
            {
                OperationTask(data, _taskTypeData, _selectHeroId, DailyTaskOperationType.MakeTask);
                _selectHeroId = 0;
                CloseWindow();
            }));
        }
    }

    /// <summary>
    /// Packs the operation, task id and group type into OperationTaskData and sends it to
    /// DailyTaskMgr along with the hero id. Being static, it can be called without the popup.
    /// </summary>
    public static void OperationTask(TaskData data, TaskTypeDate taskTypeData, int heroId, DailyTaskOperationType operationType)
    {
        var operationTaskData = new OperationTaskData
        {
            operationType = operationType,
            taskId = data.taskId,
            taskType = taskTypeData.taskType
        };
        DailyTaskMgr.Instance.Operation_Daily_Task_Request(operationTaskData, heroId);
    }

    /// <summary>
    /// Runs when hero selection is cancelled. It shows the placeholder text again and hides the
    /// hero info.
    /// </summary>
    void HideHeroInfo()
    {
        var heroInfoGo = getElement<Transform>(_heroParent, "bg_Reward/heroInfo");
        var hetoLalbel = getElement<UILabel>(_heroParent, "bg_Reward/lbl_userHero");
        hetoLalbel.gameObject.SetActive(true);
        heroInfoGo.gameObject.SetActive(false);
    }

    /// <summary>
    /// reward is a JSON array whose entries have "Item" and "Count" fields. A section title comes
    /// first, then a rune row when cid &gt; 0, then one row per entry. When taskId &gt; 0, an extra
    /// row for the first entry's item is added, showing the special success probability.
    /// </summary>
    private void CreateReward(string reward, string titleDes, UITable rewardParent, int taskId, int cid)
    {
        JsonData json = JsonMapper.ToObject(reward);
        var titleGo = _rewardItemITitle.InstantiateObj();
        var title = getElement<UILabel>(titleGo.transform, "lbl_Title");
        title.text = titleDes;
        titleGo.transform.SetParent(rewardParent.transform, false);
        //符文掉落
        if (cid > 0)
        {
            var rune = _rewardItemRune.InstantiateObj();
            if (rune == null)
            {
                Logger.ETag("ui", "_rewardItemRune ins fail");
            }
            else
            {
                UIUsefulTool.SetGridChild(rune, rewardParent.transform);
                var runeIcon = getElement<UISprite>(rune, "rune");
                if (runeIcon)
                {
                    runeIcon.spriteName = ConfigMgr.Instance.getValue(cid, "icon", "task_daily_cipher");
                }
                var runeMsg = getElement<UILabel>(rune, "lbl_Des");
                if (runeMsg)
                {
                    // The text key pads the id with a single 0, so cid 3 gives "task_rune_03".
                    runeMsg.text = I18N.T(string.Format("task_rune_0{0}", cid));
                }
            }
        }
        for (int i = 0; i < json.Count; i++)
        {
            int itemId = int.Parse(json[i]["Item"].ToString());
            int itemCount = int.Parse(json[i]["Count"].ToString());
            var go = _rewardItemIcon.InstantiateObj();
            go.transform.SetParent(rewardParent.transform, false);
            string itemlIcon = ConfigMgr.Instance.getValue(itemId, "icon", "item_bag");
            var icon = getElement<UISprite>(go.transform, "Icon");
            var desc = getElement<UILabel>(go.transform, "lbl_Des");
            icon.gameObject.SetActive(true);
            icon.spriteName = itemlIcon;
            getElement<UISprite>(go.transform, "Icon/bg0").spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(itemId, "rare", "item_bag"));
            Utils.CreateItemCount(getElement<UISprite>(go.transform, "Icon/bg0"), ConfigMgr.Instance.getTable("item_bag")[itemId.ToString()]);
            // Each row reads as the item's translated name, "+", then the count, for example
            // "<name>+500".
            desc.text = string.Format("{0}+{1}", I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name", "item_bag")), itemCount);
            go.transform.SetParent(rewardParent.transform, false);
        }

        if (taskId > 0)
        {
            // Only the first entry is shown in the probability row, so the array must have at
            // least one entry.
            int itemId = int.Parse(json[0]["Item"].ToString());
            var go = _rewardItemIcon.InstantiateObj();
            string itemlIconTmp = ConfigMgr.Instance.getValue(itemId, "icon", "item_bag");
            // Icon names starting with "Item" use the "Icon" sprite and any other name uses
            // "Union_Icon". The quality frame is looked up under whichever one was chosen.
            var icon = itemlIconTmp.StartsWith("Item") ? getElement<UISprite>(go.transform, "Icon") : getElement<UISprite>(go.transform, "Union_Icon");
            
            icon.spriteName = itemlIconTmp;
            icon.transform.FindChild("bg0").GetComponent<UISprite>().spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(itemId, "rare", "item_bag"));
            Utils.CreateItemCount(icon.transform.FindChild("bg0").GetComponent<UISprite>(), ConfigMgr.Instance.getTable("item_bag")[itemId.ToString()]);
            icon.gameObject.SetActive(true);
            _special = getElement<UILabel>(go.transform, "lbl_Des");
            _special.color = Color.white;
            // The NGUI markup shows the translated label in colour [381600], and [-] ends that
            // colour before the probability value and "%".
            _rewardPo = string.Format("[381600]{0}[-]{1}%", I18N.T("d_special_success_ratio"),
                        ConfigMgr.Instance.getValue(taskId, "item_probability", "task_daily_base"));
            _special.text = _rewardPo;
            go.transform.SetParent(rewardParent.transform, false);
        }
    }

    /// <summary>
    /// Adds the description section: a title row followed by one row holding the task's text.
    /// </summary>
    private void CreateTaskDes(string tips, string titleDes, UITable rewardParent)
    {
        var titleGo = _rewardItemITitle.InstantiateObj();
        var title = getElement<UILabel>(titleGo.transform, "lbl_Title");
        title.text = titleDes;
        titleGo.transform.SetParent(rewardParent.transform, false);

        var explain = _explain.InstantiateObj();
        var info = getElement<UILabel>(explain, "bg_Reward/lbl_info");
        info.text = tips;
        explain.SetParent(rewardParent.transform, false);
    }

    private void CloseWindow()
    {
        // Resets the hero picker's default before closing, so the next task popup does not start
        // with this task's hero.
        UIHeroChangeCommon.defaultHeroID = 0;
        Close();
    }

    /// <summary>
    /// Listens for the task being fulfilled, new task group data, and hero selection or
    /// cancellation. Each subscription has a matching removal in removeEventListener, and the two
    /// lists must stay in step.
    /// </summary>
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<int>(MsgId_sc.MSGID_SC_DAILY_TASK_FULFILL, UpTaskFulillTime);
        EventMgr.Instance.AddEventListener<TaskTypeDate>(MsgId_sc.MSGID_SC_DAILY_TASK_INFO, UpTaskData);
        EventSysteam.HeroChangeCommon_HeroSelect += SelectHeroWorkTask;
        EventSysteam.CancelSelectHeroMsg += HideHeroInfo;
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(MsgId_sc.MSGID_SC_DAILY_TASK_FULFILL, UpTaskFulillTime);
        EventMgr.Instance.RemoveEventListener<TaskTypeDate>(MsgId_sc.MSGID_SC_DAILY_TASK_INFO, UpTaskData);
        EventSysteam.HeroChangeCommon_HeroSelect -= SelectHeroWorkTask;
        EventSysteam.CancelSelectHeroMsg -= HideHeroInfo;
    }

    private void UpTaskData(CoreEvent<TaskTypeDate> e)
    {
        // A null payload is ignored, so the last known group data is kept.
        if (e.Data == null)
        {
            return;
        }
        _taskTypeData = e.Data;
    }

    /// <summary>
    /// Shows the chosen hero's name and icon, remembers its id for the next request, and adds its
    /// special success bonus in green to the probability row. If _rewardPo ends in "20%" and the
    /// bonus is 5, the row ends in "20%[00f600]+5%[-]".
    /// </summary>
    private void SelectHeroWorkTask(proto.new_message.HeroInfo selectHeroInfo)
    {
        var heroInfoGo = getElement<Transform>(_heroParent, "bg_Reward/heroInfo");
        var hetoLalbel = getElement<UILabel>(_heroParent, "bg_Reward/lbl_userHero");
        hetoLalbel.gameObject.SetActive(false);
        heroInfoGo.gameObject.SetActive(true);
        hetoLalbel.text = I18N.T("task_daily_12");
        var info = getElement<UILabel>(heroInfoGo, "lbl_Name");
        info.text = selectHeroInfo.heroName;
        info = getElement<UILabel>(heroInfoGo, "lbl_Info");
        info.color = Color.white;
        _selectHeroId = (int)selectHeroInfo.heroID;
        float pro = HeroMgr.Instance.GetHeroProperty((int)selectHeroInfo.heroID, "special_success_ratio");
        info.text = string.Format(I18N.T("task_daily_11"), pro);
        // The row is rebuilt from _rewardPo every time, so picking another hero replaces the bonus
        // instead of adding a second one.
        _special.text = string.Format("{0}[00f600]+{1}%[-]",
            _rewardPo,
            pro);
        var icon = getElement<UISprite>(_heroParent, "bg_Reward/Icon");
        icon.spriteName = HeroMgr.Instance.ShowHeroIcon(selectHeroInfo.heroFace, 1);
    }

    /// <summary>
    /// When the task is fulfilled, the chosen hero is forgotten and the popup closes without
    /// clearing the picker's default hero.
    /// </summary>
    private void UpTaskFulillTime(CoreEvent<int> e)
    {
        _selectHeroId = 0;
        Close();
    }
}
