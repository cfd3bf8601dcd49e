/*
 * Runs a questionnaire popup. After the prefab loads, it fills the title, info and button texts
 * from localization keys and binds the reward slots to the rewards listed in config row 2002.
 * Pressing the button opens an external survey page. Each slot under Bottom/Grid gets one Item
 * wrapper, kept in _items and cleared both before a refill and on Dispose. When a ClientAction
 * data change shows event 2002, the button switches to a second label.
 */
using UnityEngine;


/// <summary>
/// 问卷调查
/// </summary>
public class UiQuestionPop : UIBase
{
    private UILabel _btnText;

    /// <summary>
    /// One wrapper per reward slot, in the same order as the grid's children.
    /// </summary>
    private readonly System.Collections.Generic.List<Item> _items = new System.Collections.Generic.List<Item>();

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "QuestionnairePOP" });
    }

    protected override void fillContent()
    {
        var mask = getChild("Bg_mask");
        // Without the mask the popup has no tap-outside close, so it closes at once instead of
        // being filled.
        if (mask == null)
        {
            Log.ETag("ui", "mask is null");
            CloseWindow();
            return;
        }

        UIEventListener.Get(mask).onClick = CloseWindow;

        var lblTitle = this.getElement<UILabel>("Lbl_Title");
        if (lblTitle)
        {
            lblTitle.text = I18N.T("facebook_10");
        }

        var lblInfo = this.getElement<UILabel>("Mid/Lbl_info");
        if (lblInfo)
        {
            lblInfo.text = I18N.T("facebook_11");
        }

        var btn = this.getElement<UIButton>("Btn");
        if (btn)
        {
            SetButtonClickEvent(btn, ClickGotoAsk);
        }

        // _btnText may be null when the label is missing; SetBtnText checks before writing.
        _btnText = this.getElement<UILabel>("Btn/Lbl");
        SetBtnText(I18N.T("facebook_12"));
        InitReward();
    }

    public override void Dispose()
    {
        ClearItems();
        base.Dispose();
    }

    private void ClearItems()
    {
        for (int i = 0; i < _items.Count; i++)
        {
            _items[i].Dispose();
        }
        _items.Clear();
    }

    private void InitReward()
    {
        Log.I("ui", "begin InitReward");

        // Clearing first keeps a repeated call from piling up wrappers for the same slots.
        ClearItems();

        var grid = getChild("Bottom/Grid");

        if (grid == null)
        {
            return;
        }

        // Reads the "reward" column of row 2002 in "first_action_mail"; an empty value leaves the
        // slots as the prefab has them.
        var l = ConfigMgr.Instance.getValue(2002, "reward", "first_action_mail");

        if (string.IsNullOrEmpty(l))
        {
            return;
        }

        var rewards = StringExtend.ParseItemData(l);

        // Rewards are paired with slots by index, so the counts must match exactly: 3 rewards for
        // 3 slots fill them all, 3 for 4 fill none.
        if (rewards.Count != grid.childCount)
        {
            Log.ETag("ui", "the reward count is not equal the childCount reward {0} childCount {1}", rewards.Count, grid.childCount);
            return;
        }

        for (int i = 0; i < grid.childCount; i++)
        {
            var t = grid.GetChild(i);
            if (t)
            {
                var item = new Item(t);
                item.Init(rewards[i]);
                _items.Add(item);
            }
            else
            {
                // A null child is logged and skipped; the other slots keep their index pairing.
                Log.ETag("ui", "child is null index {0}", i);
            }
        }
    }

    private void SetBtnText(string txt)
    {
        if (_btnText)
        {
            _btnText.text = txt;
        }
    }

    protected override void UserGameDataChanged(UserGameContext context)
    {
        // The label changes only when CheckSelf passes and the change concerns ClientAction data;
        // nothing here switches the label back.
        if (!context.CheckSelf())
        {
            return;
        }

        var att = context.Att;

        if (att != UserGameDataAtt.ClientAction)
        {
            return;
        }

        if (context.UserData.HasEvt(2002))
        {
            SetBtnText(I18N.T("facebook_13"));
        }
    }

    private void ClickGotoAsk()
    {
        var user = GalveniaSDK.SdkUser.Instance;

        // The decoded string is a format template. It is filled, in order, with the SDK user id,
        // token, timestamp, the language key without its first character, CKingID and the game
        // user id, then opened with the tag "ask". CurLangKey needs at least one character for
        // Substring(1).
        GalveniaSDK.OpenUrl(
            string.Format(Base64.DecodeBase64("aHR0cDovL3NlY29uZGFnZS5lZnVuLmNvbS9ldmVudC9xdWVzdGlvbi8/dWlkPXswfSZzaWduPXsxfSZ0aW1lc3RhbXA9ezJ9Jmxhbmd1YWdlPXszfSZzZXZlcmNvZGU9ezR9JnJvbGVpZD17NX0="),
                user.UserId,
                user.Token,
                user.TimeStamp,
                ConfigMgr.CurLangKey.Substring(1),
                DataMgr.CKingID,
                DataMgr.Instance.UserData.UserId
                ), "ask");
    }

    private void CloseWindow()
    {
        Close();
    }

    class Item
    {
        private readonly UISprite _icon;
        private readonly UISprite _box;
        private readonly UILabel _lblName;

        /// <summary>
        /// Binds to one slot: the slot's own UISprite is the icon, and the "Box" and "Lbl" children
        /// show quality and name; any of the three may be absent.
        /// </summary>
        public Item(Transform trans)
        {
            var finder = new GameObjectFinder(trans);
            _icon = trans.GetComponent<UISprite>();
            _box = finder.GetElement<UISprite>("Box");
            _lblName = finder.GetElement<UILabel>("Lbl");
        }

        public void Dispose()
        {

        }

        public void Init(RewardListItem item)
        {
            // Each widget is written only if it was found, with icon, quality sprite and name
            // looked up from the reward's item id and item type.
            if (_icon)
            {
                _icon.spriteName = ItemMgr.Instance.GetItemIcon(item.ItemId, item.ItemType);
            }
            if (_box)
            {
                _box.spriteName = ItemMgr.Instance.GetItemQuality(item.ItemId,item.ItemType);
            }
            if (_lblName)
            {
                _lblName.text = ItemMgr.Instance.GetItemName(item.ItemId,item.ItemType);
            }
        }
    }
}
