/*
 * Lists buyable growth funds, one row per integer fund id, using the "gold_jijin_cz" table loaded
 * in each Item's constructor. Init takes the first table row with this id for the price, sums gold
 * over every row with this id for the total shown, and chooses a name key from the id. Buying goes
 * through GalveniaSDK when it reports valid, and otherwise sends a buy-gift request to the game
 * server. The detail button dispatches the fund id as a string in a detail event. Repos queues
 * grid layout and scroll reset through GameMgr.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GrowthFundInfoList : CsInsList<int>
{
    private readonly UIScrollView _scroll;
    private readonly UIGrid _grid;
    public GrowthFundInfoList(Transform listRoot, Transform item)
        : base(listRoot, item)
    {
        _scroll = listRoot.parent.GetComponent<UIScrollView>();
        _grid = listRoot.GetComponent<UIGrid>();
    }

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
        private readonly Dictionary<string, Dictionary<string, string>> _table;
        private string _tableName = "gold_jijin_cz";

        public Item()
        {
            // Each Item fetches the table once and keeps it; Init and ClickBuy both search it.
            _table = ConfigMgr.Instance.getTable(_tableName);
        }

        public override bool Init(Transform child)
        {
            Log.I("fund", "begin Init data {0}", Data);
            base.Init(child);
            // Appending string.Empty turns the int id into a string so it can be compared with the
            // table's "id" column. If no row matches, FirstOrDefault yields a default pair and
            // item is null.
            var item = _table.FirstOrDefault(item1 => item1.Value["id"] == Data + string.Empty).Value;
            var lbl = Finder.GetElement<UILabel>(child, "Lbl_name");
            var lbl1 = Finder.GetElement<UILabel>(child, "Lbl_info");
            var lbl2 = Finder.GetElement<UILabel>(child, "BtnBuy/Lbl");
            var btn = Finder.GetElement<UIButton>(child, "BtnBuy");
            var btnDetail = Finder.GetElement<UIButton>(child, "BtnDetail");
            if (lbl)
            {
                lbl.text = string.Empty;
                var key = string.Empty;
                // Only ids 151, 152 and 153 have a name key; any other id leaves key empty.
                switch (Data)
                {
                    case 151:
                        {
                            key = "huodong_jijin_01";
                        }
                        break;
                    case 152:
                        {
                            key = "huodong_jijin_02";
                        }
                        break;
                    case 153:
                        {
                            key = "huodong_jijin_03";
                        }
                        break;
                }

                lbl.text = I18N.T(key);
            }

            if (lbl1)
            {
                // The sum counts every table row with this id. For example, three rows for 152
                // with gold 100, 200 and 300 give 600, which is passed to StringExtend.ToPermil
                // for display.
                var gold = _table.Sum(item1 => item1.Value["id"] == Data + string.Empty ? int.Parse(item1.Value["gold"]) : 0);
                // Foreign builds divide the hundredths price by 100, while other builds show the
                // raw field. For example, price "600" shows as "$6" or as "￥600".
                lbl1.text = string.Format(I18N.T("huodong_jijin_04"),
                    VersionMgr.IsForeign ? "$" + int.Parse(item["price"]) / 100f : "￥" + item["price"],
                    StringExtend.ToPermil(gold));
            }

            if (lbl2)
            {
                lbl2.text = VersionMgr.IsForeign ? "$" + int.Parse(item["price"]) / 100f : "￥" + item["price"];
            }

            Event.SetButtonClickEvent(btn, ClickBuy);
            Event.SetButtonClickEvent(btnDetail, ClickDetail);
            Log.I("fund", "end Init data {0}", Data);
            return true;
        }

        private void ClickBuy()
        {
            // This repeats Init's lookup, converting the id with ToString instead of string
            // concatenation.
            var item = _table.FirstOrDefault(item1 => item1.Value["id"] == Data.ToString()).Value;
            var payId = item["payId"];
            // The pay-table line is keyed by the row's payId. The store product code is taken from
            // the column whose name GalveniaSDK.GetIap returns.
            var info = ConfigMgr.Instance.getLine(payId, GalveniaSDK.GetPayTable());
            var code = info[GalveniaSDK.GetIap()];
            var singlePrice = info["price"];
            string description = string.Empty;
            // The description is chosen by payId rather than by Data, so it matches the fund ids
            // only when the two values agree.
            switch (payId)
            {
                case "151":
                    {
                        description = I18N.T("huodong_jijin_01");
                    }
                    break;
                case "152":
                    {
                        description = I18N.T("huodong_jijin_02");
                    }
                    break;
                case "153":
                    {
                        description = I18N.T("huodong_jijin_03");
                    }
                    break;
            }

            // A missing price falls back to "1", which after the division below is sent as "0.01".
            if (string.IsNullOrEmpty(singlePrice))
            {
                singlePrice = "1";
                Log.ETag("shop", "the item has not price");
            }
            // Converts hundredths to a decimal string; for example, "600" becomes 6f and then "6".
            singlePrice = int.Parse(singlePrice) / 100f + string.Empty;
            if (GalveniaSDK.IsSdkValid())
            {
                GalveniaSDK.Pay(code, singlePrice, description,
                    DataMgr.Instance.UserData.PayStr);
            }
            else
            {
                // Without a valid SDK, the payId is parsed as a uint and sent directly in a
                // buy-gift request. No response handler is attached here.
                var req = new proto.new_message.c2s_buy_gift_request();
                req.payid = uint.Parse(payId);
                var msg = req.GetProtocolBuffer();
                NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.message_id.MSG_ID_buy_gift_request,
                    msg);
            }
        }

        private void ClickDetail()
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<string>(EventMgr.Event_Type.Event_GrowFund_Detail,
                Data + string.Empty));
        }
    }
}
