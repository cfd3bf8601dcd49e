/*
 * Shows a scrolling list of month cards, one row per integer card id, and fills each row from the
 * "gold_yueka" config line for that id. Every row starts in the not-bought layout. When a
 * month-card info event carries an entry whose card_id matches the row, the row switches to the
 * bought layout and starts a repeating countdown of the remaining time. Buy and claim clicks send
 * requests carrying the row's card id. Repos does not lay out the grid inline: it queues a null
 * entry on GameMgr, then queues the grid reposition and scroll reset.
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class GameActMonthCardList : CsInsList<int>
{
    private readonly UIScrollView _scroll;
    private readonly UIGrid _grid;
    public GameActMonthCardList(Transform listRoot, Transform item)
        : base(listRoot, item)
    {
        // The scroll view is looked up on the list root's parent and the grid on the root itself.
        // Either may be absent, and Repos checks both before using them.
        _scroll = listRoot.parent.GetComponent<UIScrollView>();
        _grid = listRoot.GetComponent<UIGrid>();
    }

    /// <summary>
    /// The data argument is not used here; Init reads the card id from Data instead.
    /// </summary>
    protected override ICsInsListItem<int> CreateItem(int data)
    {
        return new Item();
    }

    protected override void Repos()
    {
        GameMgr.Instance.Enqueue(null);
        GameMgr.Instance.Enqueue(() =>
        {
            if (_grid)
            {
                _grid.Reposition();
            }

            if (_scroll)
            {
                _scroll.ResetPosition();
            }
        });
    }

    public class Item : CommonInsListItem<int>
    {
        private UILabel _lblTime;
        private UISprite _sprGoldIcon;
        private UIButton _btnBuy;
        private UIButton _btnGet;
        private UILabel _btnLabel;
        /// <summary>
        /// _timer stores the id returned by TimerMgr.AddTimer. _timerVersion is incremented on each
        /// SetBuyed so that callbacks from an earlier countdown can tell they are out of date.
        /// </summary>
        private int _timer;
        private int _timerVersion;
        private string _tableName = "gold_yueka";

        public Item()
        {
        }

        public override bool Init(Transform trans)
        {
            base.Init(trans);
            _lblTime = Finder.GetElement<UILabel>(trans, "Lbl_time");
            _sprGoldIcon = Finder.GetElement<UISprite>(trans, "Icon_jinbi");
            _btnBuy = Finder.GetElement<UIButton>(trans, "BtnBuy");
            _btnGet = Finder.GetElement<UIButton>(trans, "BtnGet");
            // This config line supplies the icon, name, comment, gold, gold_daily and price fields
            // read below, keyed by this row's card id.
            var line = ConfigMgr.Instance.getLine(Data, _tableName);
            var iconObj = Finder.GetElement<UISprite>("Icon");
            if (iconObj && !string.IsNullOrEmpty(line["icon"]))
            {
                iconObj.spriteName = line["icon"];
            }

            var lblObj = Finder.GetElement<UILabel>("Lbl");
            if (lblObj)
            {
                lblObj.text = I18N.T(line["name"]);
            }

            var lblInfoObj = Finder.GetElement<UILabel>("Lbl_info");
            if (lblInfoObj)
            {
                // The translated comment text is used as a format string, with gold filling {0}
                // and gold_daily filling {1}.
                lblInfoObj.text = string.Format(I18N.T(line["comment"]), line["gold"], line["gold_daily"]);
            }

            var lblBuyObj = Finder.GetElement<UILabel>("BtnBuy/Lbl");
            if (lblBuyObj)
            {
                // The price is stored in hundredths. For example, "3000" becomes 3000 / 100f = 30
                // and displays as "￥30", or "$30" on foreign builds. int.Parse throws if the field
                // is missing or not numeric.
                lblBuyObj.text = string.Format("{0}{1}", VersionMgr.IsForeign ? "$" : "￥",
                    int.Parse(line["price"]) / 100f);
            }

            _btnLabel = Finder.GetElement<UILabel>("BtnGet/Lbl");
            Event.SetButtonClickEvent(_btnBuy, ClickBuy);
            Event.SetButtonClickEvent(_btnGet, ClickGet);
            // A row stays in the not-bought layout until an event reports this card.
            SetUnBuyed();
            return true;
        }

        public override void AddEventListener()
        {
            // Each row subscribes on its own, so every AddEventListener must be paired with
            // RemoveEventListener to avoid handlers left on discarded rows.
            EventMgr.Instance.AddEventListener<List<MonthCardInfo>>(
                EventMgr.Event_Type.Event_MonthCard_Info, OnGet_MonthCard_Info);
        }

        public override void RemoveEventListener()
        {
            EventMgr.Instance.RemoveEventListener<List<MonthCardInfo>>(
                EventMgr.Event_Type.Event_MonthCard_Info, OnGet_MonthCard_Info);
        }

        private void OnGet_MonthCard_Info(CoreEvent<List<MonthCardInfo>> arg)
        {
            // Find returns null when the list has no matching card_id. The row then keeps whatever
            // layout it already has; it is not reset to not-bought.
            var item = arg.Data.Find(item1 => item1.card_id == Data);
            if (item != null)
            {
                SetBuyed(item);
            }
        }

        private void ClickBuy()
        {
            Utils.ReqBuyGoldEx(Data);
        }

        private void ClickGet()
        {
            NetMgr.Instance.UIActivityManager.ReqMonthCardReward(Data);
        }

        private void SetUnBuyed()
        {
            // The activeSelf checks skip SetActive when an object is already in the wanted state.
            if (_btnBuy && !_btnBuy.gameObject.activeSelf)
            {
                _btnBuy.gameObject.SetActive(true);
            }

            if (_btnGet && _btnGet.gameObject.activeSelf)
            {
                _btnGet.gameObject.SetActive(false);
            }

            if (_lblTime && _lblTime.gameObject.activeSelf)
            {
                _lblTime.gameObject.SetActive(false);
            }

            if (_sprGoldIcon && _sprGoldIcon.gameObject.activeSelf)
            {
                _sprGoldIcon.gameObject.SetActive(false);
            }

            if (_btnLabel)
            {
                _btnLabel.text = I18N.T("union_gift_UI_5");
            }
        }

        private void SetBuyed(MonthCardInfo cardInfo)
        {
            if (_btnBuy)
            {
                _btnBuy.transform.SetActive(false);
            }
            else
            {
                Log.ETag("act", "_btnBuy is null");
            }

            if (_btnGet)
            {
                _btnGet.transform.SetActive(true);
                // Any reward value other than 1 leaves the claim button enabled with the
                // "dragon_gift_7" label. A value of 1 disables it and shows "sevenday_target_10"
                // instead.
                _btnGet.isEnabled = cardInfo.reward != 1;
                if (_btnGet.isEnabled)
                {
                    if (_btnLabel)
                    {
                        _btnLabel.text = I18N.T("dragon_gift_7");
                    }
                    else
                    {
                        Log.ETag("act", "_btnLabel is null");
                    }
                }
                else
                {
                    if (_btnLabel)
                    {
                        _btnLabel.text = I18N.T("sevenday_target_10");
                    }
                    else
                    {
                        Log.ETag("act", "_btnLabel is null");
                    }
                }
            }
            else
            {
                Log.ETag("act", "_btnGet is null");
            }

            if (_lblTime)
            {
                _lblTime.transform.SetActive(true);
                _lblTime.text = string.Format(I18N.T("race_info_18"),
                    UIUsefulTool.FormatTimeStrByDay(cardInfo.left_time));
                // The new version is captured by the closure. For example, a first event makes
                // version 1 and a second makes it 2; the first timer's callback then sees 1 != 2
                // and returns false, so only the newest countdown writes the label.
                var version = ++_timerVersion;
                _timer = TimerMgr.Instance.AddTimer(() =>
                {
                    // The callback also returns false once the label has been destroyed or the
                    // countdown has gone below zero.
                    if (_lblTime == null || cardInfo.left_time < 0 || version != _timerVersion)
                        return false;

                    _lblTime.text = string.Format(I18N.T("race_info_18"),
                        UIUsefulTool.FormatTimeStrByDay(cardInfo.left_time));
                    // This decrements the MonthCardInfo object taken from the event itself. A
                    // left_time of 2 shows 2, then 1, then 0, and on the next tick the value is -1
                    // and the callback returns false.
                    cardInfo.left_time -= 1;
                    return true;
                }, 0f, 1f, 0f);
            }
            else
            {
                Log.ETag("act", "_lblTime is null");
            }

            if (_sprGoldIcon)
            {
                _sprGoldIcon.transform.SetActive(true);
            }
            else
            {
                Log.ETag("act", "_sprGoldIcon is null");
            }
        }
    }
}
