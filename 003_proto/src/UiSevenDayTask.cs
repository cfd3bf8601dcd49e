/*
 * One goal row of the seven-day panel. Init fills the name and reward icons with press tips, binds
 * the claim button and then dispatches the goal-received event with its own data. Every live row
 * listens to that event and updates only when the TaskId matches. So the first state refresh and
 * later updates go through the same handler, which enables the button while the goal is READY and
 * relabels it once RECEIVED. Dispose removes the listener.
 */
using UnityEngine;

/// <summary>
/// Ui for seven cay task 
/// </summary>
public class UiSevenDayTask : UiComponent
{
    private SevenDayTaskData _dayAwardData;
    private int _listIndex;

    private readonly UIButton _getAward;

    public UiSevenDayTask(Transform trans)
        : base(trans)
    {
        _getAward = GetElement<UIButton>("award");
        // register event to update specify task's status
        EventMgr.Instance.AddEventListener<SevenDayTaskData>(EVENT_TYPE.SEVENDAY_GOAL_RECEVIED,
            UpdateDayTaskStatus);
    }

    public override void Dispose()
    {
        // unregister event.
        EventMgr.Instance.RemoveEventListener<SevenDayTaskData>(EVENT_TYPE.SEVENDAY_GOAL_RECEVIED,
            UpdateDayTaskStatus);
    }

    private void UpdateDayTaskStatus(CoreEvent<SevenDayTaskData> e)
    {
        // only update the same task status
        if (_dayAwardData.TaskId == e.Data.TaskId)
        {
            _dayAwardData = e.Data;
            Log.DTag("sevenday", "UpdateDayTaskStatus taskid:{0}", e.Data);

            if (_getAward)
            {
                // Only a READY goal can be claimed; every other state disables the button.
                _getAward.isEnabled = _dayAwardData.State == (uint) GOAL_STATE.READY;
                if (_dayAwardData.State == (uint) GOAL_STATE.RECEIVED)
                {
                    var btnLabel = _getAward.transform.Find("Lbl_donation").GetComponent<UILabel>();
                    if (btnLabel)
                    {
						btnLabel.text = I18N.T("sevenday_target_10");
                    }
                    else
                    {
                        Log.ETag("sevenday", "btnLabel is null");
                    }
                }
            }
            else
            {
                Log.ETag("sevenday", "the getAward is null");
            }
        }
        else
        {
            Log.DTag("sevenday", "_dayAwardData.TaskId!=e.Data {0}/{1}", _dayAwardData.TaskId, e.Data);   
        }
    }

    public void Init(SevenDayTaskData taskData, int listIndex)
    {
        _dayAwardData = taskData;
        _listIndex = listIndex;

        // set the task name
        var taskName = GetElement<UILabel>("name");
        taskName.text = _dayAwardData.TaskName;

        // set the all the items 
        var itemGrid = GetElement<Transform>("grid");
        // Icons are filled for as many rewards as there are slots. Extra rewards are not shown,
        // and extra slots keep their template state.
        for (int i = 0; i < _dayAwardData.Awards.Count && i < itemGrid.childCount; i++)
        {
            UISprite item = itemGrid.GetChild(i).GetComponent<UISprite>();
            UISprite quality = item.transform.GetChild(0).GetComponent<UISprite>();
            item.gameObject.SetActive(true);
            Vector2 tipsPostion;
            // Set the information
            string showTips = string.Empty;
            // Reward types other than backpack, material and equipment leave the template sprites
            // unchanged and the tip empty.
            switch (_dayAwardData.Awards[i].ItemType)
            {
                case ItemMgr.ItemType.backpack:
                case ItemMgr.ItemType.material:
                    {
                        var itemConf = ConfigMgr.Instance.getTable("item_bag");
                        var awardItemConfId = _dayAwardData.Awards[i];
                        var itemData = itemConf[awardItemConfId.ItemId.ToString()];
                        item.spriteName = itemData["icon"];
                        quality.spriteName = Utils.GetQ(itemData["rare"]);
                        Utils.CreateItemCount(quality, itemData, itemData["rare"],_dayAwardData.Awards[i].ItemCount);
                        // The item's name text is a format string that receives the item's level.
                        showTips = string.Format("{0}\n{1}",
                            string.Format(I18N.T(itemData["key_name"]), itemData["lv"]),
                            I18N.T(itemData["key_description"]));
                    }
                    break;
                case ItemMgr.ItemType.equipment:
                    {// this is equipement, we use equipment id, not item id
                        var equipConf = ConfigMgr.Instance.getTable("item_equipment");
                        var awardItemConfId = _dayAwardData.Awards[i];
                        var equipData = equipConf[awardItemConfId.ItemId.ToString()];
                        item.spriteName = equipData["icon"];
                        // For equipment, quality comes from ItemMgr instead of a rare column.
                        quality.spriteName = ItemMgr.Instance.GetItemQuality(_dayAwardData.Awards[i].ItemId,_dayAwardData.Awards[i].ItemType);
                        showTips = string.Format("{0}\n{1}", I18N.T(equipData["key_name"]),
                           I18N.T(equipData["key_description"]));
                    }
                    break;
            }

            // Display the item tips
            UIEventListener.Get(item).onPress = (go, state) =>
            {
                // The tip is anchored at x 0, 55 units above the icon's screen position, using the
                // showTips captured for this slot.
                tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                tipsPostion.x = 0;
                tipsPostion.y += 55;
				UIMgr.Instance.ExplainTips(showTips, state, tipsPostion, TipDirection.Bottom2Top,true);
            };
        }
        // bind click event for get award.
        SetButtonClickEvent(_getAward, ClickAward);
        // start to update task.
        EventMgr.Instance.DispatchEvent(
            new CoreEvent<SevenDayTaskData>(EVENT_TYPE.SEVENDAY_GOAL_RECEVIED, _dayAwardData));
    }

    private void ClickAward()
    {
        // The request takes the one-based day, so list index 0 is sent as day 1.
        SevenDayData.Instance.SevenDaysGoalGetAwardRequest(_listIndex + 1, _dayAwardData.TaskId, _dayAwardData.Awards);
    }
}
