/*
 * Lists the level rewards of one growth fund; each row is a dictionary carrying id, level, gold
 * and icon. A row's status compares the player's level with the row's level. Clicking a reached
 * row sends a reward request for that level, and a success response greys the row and opens the
 * reward popup with the gold amount. Rows also listen for the fund detail event, whose list holds
 * levels followed by the fund id, and grey out any row whose level appears there. Repos queues the
 * layout work through GameMgr in the same way as the other lists.
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class GrowthFundDetailInfoList : CsInsList<Dictionary<string, string>>
{
    private readonly UIScrollView _scroll;
    private readonly UIGrid _grid;
    public GrowthFundDetailInfoList(Transform listRoot, Transform item)
        : base(listRoot, item)
    {
        _scroll = listRoot.parent.GetComponent<UIScrollView>();
        _grid = listRoot.GetComponent<UIGrid>();
    }

    protected override ICsInsListItem<Dictionary<string, string>> CreateItem(Dictionary<string, string> data)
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

    public class Item : CommonInsListItem<Dictionary<string, string>>
    {
        /// <summary>
        /// Level is parsed from Data["level"] and serves both the reached check and the reward
        /// request.
        /// </summary>
        public int Level { get; private set; }
        private int _gold;
        private UIButton _btn;
        private UILabel _lblStatus;

        public override bool Init(Transform trans)
        {
            base.Init(trans);
            Level = int.Parse(Data["level"]);
            var iconObj = Finder.GetElement<UISprite>(trans, "Icon_picture");
            var lbl1 = Finder.GetElement<UILabel>(trans, "Lbl_info");
            var lbl2 = Finder.GetElement<UILabel>(trans, "Lbl_desc");
            _lblStatus = Finder.GetElement<UILabel>(trans, "Lbl_status");
            // The status label is forced to left alignment, a width of 100 and clamped content,
            // whatever the prefab sets.
            _lblStatus.alignment = NGUIText.Alignment.Left;
            _lblStatus.overflowMethod = UILabel.Overflow.ClampContent;
            _lblStatus.width = 100;
            // int.Parse throws if the gold field is missing or not numeric.
            _gold = int.Parse(Data["gold"]);
            _btn = Finder.GetElement<UIButton>(trans, "bg");

            if (iconObj)
            {
                iconObj.spriteName = Data["icon"];
            }

            if (lbl1)
            {
                lbl1.text = string.Format(I18N.T("huodong_denglu_03"), Data["level"]);
            }

            if (lbl2)
            {
                // The gold amount is wrapped in an NGUI color tag, so 500 becomes "[FFD46D]500[-]"
                // before it is inserted into the translated format string.
                lbl2.text = string.Format(I18N.T("huodong_jijin_07"),
                    string.Format("[{0}]{1}[-]", "FFD46D",
                        _gold)); // no convert
            }

            if (_lblStatus)
            {
                // A row counts as reached when the player's level equals its own level. For
                // example, player level 10 and row level 10 shows the green "huodong_jijin_09"
                // text.
                if (DataMgr.Instance.UserData.Level >= Level)
                {
                    SetStatus("huodong_jijin_09", "00F600");
                }
                else
                {
                    SetStatus("huodong_jijin_10", "C1C1C1");
                }
            }

            Event.SetButtonClickEvent(_btn, ClickItem);
            return true;
        }

        private void ClickItem()
        {
            // The level is checked again at click time, so a row whose status text is stale still
            // cannot send a request. The notice includes the required level.
            if (Level > DataMgr.Instance.UserData.Level)
            {
                UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("huodong_denglu_04"), Level), false);
                return;
            }

            var req = new c2s_get_found_reward_request();
            req.get_level = Level;
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_found_reward_request,
                req.GetProtocolBuffer(), RespGetFundReward);
        }

        private void RespGetFundReward(byte[] msg)
        {
            var rsp = msg.Gamelogic_Deserialize<s2c_get_found_reward_response>();
            DataMgr.Instance.UserData.AddGrowthFundLevel(rsp.get_level);
            if(rsp.error_code == 0)
            {
                DisableBtn();
                var itemList = new List<RewardListItem>();
                // The popup receives a single backpack entry: the gold resource with this row's
                // _gold as its count.
                itemList.Add(new RewardListItem()
                    {
                        ItemCount = _gold,
                        ItemId = (int)Res_Type.gold,
                        ItemType = ItemMgr.ItemType.backpack
                    });
                UIMgr.Instance.OpenWithList(EUIPage.UI_Get_LiveNessBox, itemList);
            }
            else
            {
                UIMgr.Instance.PopupServerErrorDialog(null, rsp.error_code);
            }
        }

        private void DisableBtn()
        {
            // Disabling the UIButton component, tinting its sprite black and switching the status
            // to grey "huodong_jijin_08" is the same greyed state used both after a successful
            // claim and for levels listed in the detail event.
            _btn.enabled = false;
            var spr = _btn.GetComponent<UISprite>();
            if (spr)
            {
                spr.color = Color.black;
            }

            if (_lblStatus)
            {
                SetStatus("huodong_jijin_08", "C1C1C1");
            }
        }

        private void SetStatus(string key, string cl)
        {
            // The label color is set to white so that the inline tag decides the visible color.
            // For example, SetStatus("huodong_jijin_09", "00F600") produces "[00F600]<translated
            // text>[-]".
            _lblStatus.color = Color.white;
            _lblStatus.text = string.Format("[{0}]{1}[-]", cl,
                I18N.T(key));
        }

        public override void AddEventListener()
        {
            EventMgr.Instance.AddEventListener<List<int>>(
                EventMgr.Event_Type.Event_GrowFund_Detail_Info, OnGet_FundDetail_Info);
        }

        public override void RemoveEventListener()
        {
            EventMgr.Instance.RemoveEventListener<List<int>>(
                EventMgr.Event_Type.Event_GrowFund_Detail_Info, OnGet_FundDetail_Info);
        }

        private void OnGet_FundDetail_Info(CoreEvent<List<int>> arg)
        {
            var infos = arg.Data;
            if (infos == null)
            {
                return;
            }

            // The last element is the fund id and the earlier elements are levels. For example,
            // [5, 10, 151] means fund 151 with levels 5 and 10. A fund id of 0 makes every row
            // ignore the event.
            var curFundId = infos[infos.Count - 1];
            if (curFundId == 0)
            {
                return;
            }

            if (Data["id"] == curFundId.ToString())
            {
                // The loop stops at imax - 1 so that the trailing fund id is never compared as a
                // level.
                for (int i = 0, imax = infos.Count; i < imax - 1; i++)
                {
                    var level = infos[i];
                    if (level == Level)
                    {
                        DisableBtn();
                    }
                }
            }
        }
    }
}
