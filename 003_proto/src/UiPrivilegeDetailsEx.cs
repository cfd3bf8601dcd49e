/*
 * Builds a privilege-level panel with two parts: a top section showing either progress toward the
 * next level or a top-level message, and a grid of rewards read from the "gold_privilege" config
 * rows. Init drives the whole flow. It clears the grid, collects rewards for levels 1 through the
 * player's level (ItemType 1) and for the next level (ItemType 2), and drops next-level entries
 * that are already covered. It then clones one template row per reward and queues a grid
 * reposition. The level ceiling is read once in the constructor, and every level check uses that
 * cached value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// VIP特权
/// </summary>
public class UiPrivilegeDetailsEx : UiComponent
{
    private readonly UILabel _desc;
    private readonly UISlider _slider;
    private readonly UILabel _sliderText;

    private readonly UIGrid _grid;
    /// <summary>
    /// Highest privilege level, read once at construction; both the reward lists and the top
    /// section branch on whether the player has reached it.
    /// </summary>
    private readonly int _maxPrivilegeLevel;

    public UiPrivilegeDetailsEx(Transform trans)
        : base(trans)
    {
        _desc = GetElement<UILabel>("Upper_Bg/lblDesc");
        _grid = GetElement<UIGrid>("CurrentPanel/Panel/Table");

        _slider = GetElement<UISlider>("Upper_Bg/ProgressBar");
        // The progress label is looked up under the slider's own transform, so _slider must be
        // assigned before this line.
        _sliderText = GetElement<UILabel>(_slider.transform, "Label");
        _itemInfo = GetChild("Info");
        _maxPrivilegeLevel = ChargeGiftListMsg.GetMaxPrivilegeLevel();
    }

    /// <summary>
    /// Template row named "Info"; FillItem clones it once per reward.
    /// </summary>
    private readonly Transform _itemInfo;

    private void SetNextTop()
    {
        // At or above the ceiling there is no next level to measure progress toward, so a
        // notification is raised and the slider and description are left unchanged.
        if (DataMgr.Instance.UserData.Privilege >= _maxPrivilegeLevel)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("shop_7"), false);
            return;
        }

        // The 1F factor makes the division floating-point; for example, 300 of 1000 needed gives a
        // fill of 0.3 rather than an integer 0.
        _slider.value = DataMgr.Instance.UserData.PrivilegeExp * 1F / ChargeGiftListMsg.GetTotalNeedPrivilegeExp();
        _sliderText.text = DataMgr.Instance.UserData.PrivilegeExp.ToPermil()
            + "/" + ChargeGiftListMsg.GetTotalNeedPrivilegeExp().ToPermil();
        _slider.gameObject.SetActive(true);

        if (DataMgr.Instance.UserData.Privilege < _maxPrivilegeLevel)
        {
            // Amount still needed, for example 1000 minus 300 gives 700, formatted into "shop_3"
            // together with the next level number (current + 1).
            var needVip = ChargeGiftListMsg.GetTotalNeedPrivilegeExp() - DataMgr.Instance.UserData.PrivilegeExp;
            _desc.text = I18N.T("shop_4") + "," + string.Format(I18N.T("shop_3"), needVip.ToPermil(), DataMgr.Instance.UserData.Privilege + 1);
        }
        else
        {
            _desc.text = I18N.T("player_levelup_tips_4");
            _slider.value = 0;
        }
    }

    private void SetCurrentTop()
    {
        // Used at the top level: the progress bar is hidden and only the two localized texts are
        // shown, joined by a comma.
        _desc.text = string.Format("{0},{1}", I18N.T("shop_4"), I18N.T("shop_5"));
        _slider.gameObject.SetActive(false);
    }

    //把奖励填充进来
    private void FillItem(Transform parent, Item item)
    {
        // If the template can't be cloned, the reward is logged and skipped, so the grid shows
        // fewer rows than the list holds.
        var obj = _itemInfo.InstantiateObj();
        if (obj == null)
        {
            Log.ETag("giftui", "_itemInfo ins fail");
            return;
        }

        // The icon child is chosen by IconType; ReadItem sets it to 2 for every reward, so this
        // resolves to "Icon2".
        var icon = obj.FindChild("Icon" + item.IconType).GetComponent<UISprite>();

        // The sprite is set and shown only when the reward has an icon name and the child was
        // found; otherwise the template's state stays as it is.
        if (!string.IsNullOrEmpty(item.Icon) && icon)
        {
            icon.spriteName = item.Icon;
            icon.gameObject.SetActive(true);
        }

        var toggle = obj.FindChild("Icon_deng").GetComponent<UIToggle>();
        // Rewards from reached levels (ItemType 1) switch the toggle on; next-level rewards
        // (ItemType 2) switch it off.
        toggle.value = item.ItemType == 1;

        var lblCurrent = obj.FindChild("Icon_deng/bg/Lbl").GetComponent<UILabel>();
        // The label's base color is reset to white so the inline [RRGGBB]...[-] markup alone sets
        // the tint: green with "shop_gold_02" for type 1, red with "shop_gold_03" otherwise.
        lblCurrent.color = Color.white;

        lblCurrent.text = string.Format("[{0}]{1}[-]",
            item.ItemType == 1 ? "008F01" : "FF2200",
            I18N.T(item.ItemType == 1 ? "shop_gold_02" : "shop_gold_03"));

        var lbl = obj.FindChild("Lbl").GetComponent<UILabel>();
        lbl.text = item.Name;

        UIUsefulTool.SetGridChild(obj, parent);
    }

    private void Repos(bool repos)
    {
        GameMgr.Instance.Enqueue(null);
        if (repos)
        {
            // The reposition is queued through GameMgr rather than run at once. The _grid check
            // covers the grid being destroyed before the callback runs, and the grid's parent must
            // carry a UIScrollView.
            GameMgr.Instance.Enqueue(() =>
            {
                if (_grid)
                {
                    _grid.Reposition();
                    _grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
                }
            });
        }
    }


    /// <summary>
    /// 获取当前VIP等级对应的奖励列表
    /// </summary>
    /// <returns></returns>
    private List<Item> GetCurrentItems()
    {
        var items = new List<Item>();

        var vip = DataMgr.Instance.UserData.Privilege;
        // A level below 1 has no reward rows to read, so the list stays empty.
        if (vip < 1)
        {
            return items;
        }

        // Every reached level is merged into one list, and Item.Equals matches on the same name or
        // the same non-empty key. A repeated keyless reward therefore keeps its first occurrence.
        // A keyed attribute keeps the highest value and that level's name: key K at 5 on level 2
        // and at 10 on level 4 ends as one entry with Val 10.
        for (var i = 1; i <= vip; i++)
        {
            var line = ConfigMgr.Instance.getLine(i, "gold_privilege");

            var readerItems = ReadItem(line, 1);
            for (var j = 0; j < readerItems.Count; j++)
            {
                var k = items.FindIndex(it => it.Equals(readerItems[j]));
                if (k > -1)
                {
                    if (items[k].Val < readerItems[j].Val)
                    {
                        items[k].Val = readerItems[j].Val;
                        items[k].SetName(readerItems[j].Name);
                    }
                }
                else
                {
                    AddItem(items, readerItems[j]);
                }
            }
        }

        return items;
    }

    /// <summary>
    /// 获取下一个VIP等级的奖励列表
    /// </summary>
    /// <returns></returns>
    private List<Item> GetNextItems()
    {
        var items = new List<Item>();

        var vip = DataMgr.Instance.UserData.Privilege;
        // At the ceiling there is no next level, so no next-level rewards are listed.
        if (vip >= _maxPrivilegeLevel)
        {
            return items;
        }

        // Only the single row for level + 1 is read, so these rewards show what the next level
        // adds, not a running total.
        var line = ConfigMgr.Instance.getLine(vip + 1, "gold_privilege");

        items.AddRange(ReadItem(line, 2));

        return items;
    }

    private void AddItem(List<Item> items, Item item)
    {
        // Contains goes through Item.Equals, so an entry with the same name, or the same non-empty
        // key, as one already listed is not added again.
        if (!items.Contains(item))
        {
            items.Add(item);
        }
    }

    private List<Item> ReadItem(Dictionary<string, string> line, int itemType)
    {
        var items = new List<Item>();

        // A missing config row yields no rewards rather than an error.
        if (line==null)
        {
            return items;
        }

        // Each column is indexed directly, so the row must contain city_unlock, hero_avatar,
        // player_icon, city_face, attribute_client, add_key and gamble. The order of these checks
        // is the display order within one level.
        var rewardCityName = line["city_unlock"];

        if (!string.IsNullOrEmpty(rewardCityName))
        {
            var rewardCity = new Item(string.Format(I18N.T("shop_gold_04"),rewardCityName), string.Empty);
            rewardCity.Icon = "Icon_G_City5";
            rewardCity.IconType = 2;
            rewardCity.ItemType = itemType;

            AddItem(items, rewardCity);
        }

        var rewardHeroId = line["hero_avatar"];

        if (!string.IsNullOrEmpty(rewardHeroId))
        {
            // Hero and head rewards take their display name and icon from a second config table,
            // keyed by the id found in this row.
            var rewardHeroLine = ConfigMgr.Instance.getLine(rewardHeroId, "hero_avatar");

            var rewardHero = new Item(string.Format(I18N.T("shop_6"), I18N.T(rewardHeroLine["name"])), string.Empty);
            rewardHero.Icon = rewardHeroLine["icon"];
            rewardHero.IconType = 2;
            rewardHero.ItemType = itemType;

            AddItem(items, rewardHero);
        }

        var headId = line["player_icon"];

        if (!string.IsNullOrEmpty(headId))
        {
            var headLine = ConfigMgr.Instance.getLine(headId, "lord_head_icon");

            var headItem = new Item(string.Format(I18N.T("shop_6"), I18N.T(headLine["name_key"])), string.Empty);
            headItem.Icon = headLine["icon"];
            headItem.IconType = 2;
            headItem.ItemType = itemType;

            AddItem(items, headItem);
        }

        var cityFaceId = line["city_face"];

        if (!string.IsNullOrEmpty(cityFaceId))
        {

        }

        var attribute_client = line["attribute_client"];

        if (!string.IsNullOrEmpty(attribute_client))
        {
            // Attribute entries are the only ones given a Key and a Val, which lets
            // GetCurrentItems and Init compare them by key and value rather than by name.
            var attributes = attribute_client.ParseAttributes();

            for (var i = 0; i < attributes.Count; i++)
            {
                var attribute = attributes[i];
                var item = new Item(attribute.Name, attribute.KeyName);
                item.Icon = "Icon_G_attribute";
                item.IconType = 2;
                item.ItemType = itemType;
                item.Val = attribute.Value;
                AddItem(items, item);
            }
        }

        var gold_privilege_add = line["add_key"];

        if (!string.IsNullOrEmpty(gold_privilege_add))
        {
            var item = new Item(I18N.T(gold_privilege_add), string.Empty);
            item.Icon = "Icon_G_Effect";
            item.IconType = 2;
            item.ItemType = itemType;
            AddItem(items, item);
        }

        var gamble = line["gamble"];

        // Gamble is a flag column: only the exact text "1" adds the entry.
        if (gamble == "1")
        {
            var item = new Item(I18N.T("shop_gold_privilege_gamble"), string.Empty);
            item.Icon = "Icon_G_dice";
            item.IconType = 2;
            item.ItemType = itemType;
            AddItem(items, item);
        }

        return items;
    }

    private void ShowPrivilegeList(List<Item> items)
    {
        // Rows are created in list order, so reached-level rewards appear first and next-level
        // rewards after them.
        for (int i = 0, j = items.Count; i < j; i++)
        {
            FillItem(_grid.transform, items[i]);
        }

        Repos(true);
    }

    public void Init()
    {
        // Old rows are removed immediately rather than deferred, so the queued reposition sees
        // only the rows this call creates.
        _grid.transform.RemoveAllChildImmediate();

        var current = GetCurrentItems();
        var next = GetNextItems();

        // Walking backwards lets RemoveAt drop entries without shifting the indices still to be
        // visited. A keyless next-level reward is dropped when a reached entry has the same name.
        // A keyed one is dropped only when a reached entry has the same key and the same value:
        // key K at 5 now and 10 next stays as an upgrade, while 5 in both is dropped.
        for (int i = next.Count - 1; i >= 0; i--)
        {
            if (string.IsNullOrEmpty(next[i].Key) && current.Contains(next[i]))
            {
                //如果没有key比较就按name去比较。
                next.RemoveAt(i);
                // After RemoveAt, next[i] names a different entry, or none if i was the last
                // index, so the keyed check must be skipped.
                continue;
            }

            if (!string.IsNullOrEmpty(next[i].Key))
            {
                var j = current.FindIndex(item => item.Key == next[i].Key && item.Val == next[i].Val);

                if (j > -1)
                {
                    next.RemoveAt(i);
                }
            }
        }

        current.AddRange(next);

        ShowPrivilegeList(current);

        var slv = GetElement<UISprite>("Upper_Bg/Icon_VIP/Icon_num");
        // The badge sprite name is built from the level, for example level 3 selects "jinbi_3", so
        // the atlas needs one sprite per level.
        slv.spriteName = string.Format("jinbi_{0}",DataMgr.Instance.UserData.Privilege);

        if (DataMgr.Instance.UserData.Privilege < _maxPrivilegeLevel)
        {
            SetNextTop();
        }
        else
        {
            SetCurrentTop();
        }
    }

    /// <summary>
    /// One reward row. Name and Icon are displayed, IconType picks the icon child, and ItemType is
    /// 1 for reached levels and 2 for the next level. Key and Val are set only for attribute
    /// rewards.
    /// </summary>
    class Item
    {
        public string Name;
        public string Icon;
        public int IconType;
        public int ItemType;

        public readonly string Key;
        public int Val;

        public Item(string name, string key)
        {
            Name = name;
            Key = key;
        }

        public void SetName(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Two items are equal when their names match or when they share a key that is not empty;
        /// keyless items therefore compare by name alone.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Item)
            {
                var item = obj as Item;
                return item.Name == Name
                    || (item.Key == Key && !string.IsNullOrEmpty(Key));
            }

            return false;
        }

        public override int GetHashCode()
        {
            if (!string.IsNullOrEmpty(Key))
            {
                return Key.GetHashCode();
            }

            return Name.GetHashCode();
        }
    }
}
