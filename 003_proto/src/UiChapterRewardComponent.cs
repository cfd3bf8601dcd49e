/*
 * Fills up to four reward slots of the chapter reward page from the reward column of
 * chapter_target for the current chapter. The constructor parses the config, and Init writes each
 * slot's icon, quality frame and count. It also attaches a press handler that shows the item's
 * name and description as a tip.
 */
using System.Collections.Generic;
using UnityEngine;


    /// <summary>
    ///章节奖励子组件
    /// </summary>
    public class UiChapterRewardComponent : UiComponent
    {
        /// <summary>
        /// Stays null when the chapter has no reward config, and Init then only logs.
        /// </summary>
        private List<RewardListItem> _items;

        public UiChapterRewardComponent(Transform trans) : base(trans)
        {
            var itemsStr = ConfigMgr.Instance.getValue(ChapterMoudle.CurrentChapter, "reward", "chapter_target");

            if (!string.IsNullOrEmpty(itemsStr))
            {
                _items = itemsStr.ParseItemData();
            }
            else
            {
                Log.ETag("chapter", "Error Chapter:{0}", ChapterMoudle.CurrentChapter);
            }
        }

        /// <summary>
        /// Slots are found by name, Icon1 to Icon4, so the prefab must provide one child per shown
        /// reward.
        /// </summary>
        public void Init()
        {
            if (_items != null && _items.Count > 0)
            {
                for (int i = 0, max = _items.Count; i < max; i++)
                {
                    // Indexes 0 to 3 fill Icon1 to Icon4; a fifth reward stops the loop with a log
                    // line.
                    if (i > 3)
                    {
                        Log.ETag("cfg", "the chapter reward too much");
                        break;
                    }

                    //for更新组件只能直接获取名称拼接
                    var icon = this.GetElement<UISprite>("Icon" + (i + 1));

                    //不要用上一个函数的属性委托 由于顺序有可能变化 可能影响到函数的委托
                    var ItemId = _items[i].ItemId;
                    // Holding the icon shows the tip and releasing it hides it, with the press
                    // status passed through.
                    UIEventListener.Get(icon.gameObject).onPress = (go, status) =>
                    {
                        // The tip is horizontally centred at x 0 and placed 55 units above the
                        // icon's screen position.
                        Vector3 pos = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                        pos.x = 0;
                        pos.y += 55;

                        //展示到tip
                        //物品描述：uidata数值/配置表
                        var desc = string.Format("{0}\r\n{1}", I18N.T(ConfigMgr.Instance.getValue(ItemId, "key_name", "item_bag")), I18N.T(ConfigMgr.Instance.getValue(ItemId, "key_description", "item_bag")));
                        UIMgr.Instance.ExplainTips(desc, status, pos, TipDirection.Bottom2Top);
                    };
                    // If the item is missing from item_bag, the slot keeps its press handler but
                    // gets no sprite, frame or count.
                    var dic = ConfigMgr.Instance.getLine(_items[i].ItemId + "", "item_bag");
                    if (dic == null)
                    {
                        Log.ETag("cfg", "can not found the record id:{0},table:item_bag", _items[i].ItemId);
                        continue;
                    }
                    icon.spriteName = dic["icon"];
                    // Reuses the variable for the slot's child frame sprite.
                    icon = this.GetElement<UISprite>("Icon" + (i + 1) + "/box");
                    icon.spriteName = Utils.GetQ(dic["rare"]);
                    var lbl = this.GetElement<UILabel>("Icon" + (i + 1) + "/lBL");
                    lbl.text = _items[i].ItemCount + "";
                }
            }
            else
            {
                Log.ETag("chapter", "items is null or count is 0");
            }
        }
    }
