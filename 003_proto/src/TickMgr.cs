/*
 * Tracks countdowns for reward boxes and recharge gift packs from server data. ReqBoxInfo sends a
 * request whose reply arrives in RespBoxInfo, which stores the box records, raises the matching
 * over event when a time has run out and starts a once-per-second coroutine. RespGiftBag rebuilds
 * ActivityItems from the gold_package config and starts the gift countdown. Each coroutine raises
 * its tick event and decrements the shared left_time or Tick fields. The *TickOver flags record
 * whether a coroutine is running, so a new response updates the data instead of starting a second
 * loop. Instance is set in Awake and cleared in OnDestroy.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using proto.new_message;

public class TickMgr : MonoBehaviour
{
    /// <summary>
    /// True while no TickOnline loop runs; responses only start one when this is true.
    /// </summary>
    private bool OnLineTickOver = true;

    /// <summary>
    /// Replaced by each response; the running loop rereads this field every second, so a newer
    /// left_time is what gets counted down.
    /// </summary>
    public DragonBoxInfo onLineBox;

    public event TickHandler OnLineTick;
    public event TickHandler OnLineOver;

    private bool GiftBagTickOver = true;
    internal event EventSysteam.UpdateHander OnRefreshGiftList;

    /// <summary>
    /// Rebuilt by RespGiftBag, sorted, and counted down once per second by TickGiftBag.
    /// </summary>
    internal List<ChargeActivityItem> ActivityItems = new List<ChargeActivityItem>();

    private bool DragonGiftTickOver = true;
    public event TickHandler DragonGiftTick;
    public DragonBoxInfo dragonGoldBox;
    public DragonBoxInfo dragonMagicBox;
    public event TickHandler DragonGoldOver;
    public event TickHandler DragonMagicOver;
    public event TickHandler GiftBagTick;

    public s2c_WorldBoss_State_response WorldBossStateResponse;

    public static TickMgr Instance;

    private void Awake()
    {
        Instance = this;
    }
    private void OnDestroy()
    {
        Instance = null;
    }

    public void ReqBoxInfo(BoxType type)
    {
        c2s_Get_Magic_Box_Info_Request request = new c2s_Get_Magic_Box_Info_Request();
        request.type = (int)type;
        byte[] bytes = Serialize.GetProtocolBuffer<c2s_Get_Magic_Box_Info_Request>(request);
        // The reply is routed to RespBoxInfo as the callback.
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_Magic_Box_Info_Request, bytes, RespBoxInfo);
    }

    /// <summary>
    /// Without an OnLineTick subscriber no countdown runs until a later response starts one. The
    /// event fires before each wait, so left_time 3 ticks at 3, 2 and 1, then the loop ends at 0
    /// without raising OnLineOver.
    /// </summary>
    IEnumerator TickOnline()
    {
        if (onLineBox == null || OnLineTick == null)
        {
            OnLineTickOver = true;
            yield break;
        }
        OnLineTickOver = false;
        while (onLineBox.left_time > 0)
        {
            if (OnLineTick != null)
                OnLineTick();
            yield return new WaitForSeconds(1);
            // Checked after the wait because a response may have cleared the field meanwhile.
            if (onLineBox == null)
                break;
            onLineBox.left_time -= 1;
        }
        OnLineTickOver = true;
    }

    /// <summary>
    /// Runs while either box still has time; each box only decrements while positive, so a finished
    /// box stays at 0 while the other counts down. Losing all subscribers or either box ends the
    /// loop with the flag reset.
    /// </summary>
    IEnumerator TickDragonGift()
    {
        if (dragonGoldBox == null || dragonMagicBox == null)
        {
            DragonGiftTickOver = true;
            yield break;
        }
        DragonGiftTickOver = false;
        while (dragonGoldBox.left_time > 0 || dragonMagicBox.left_time > 0)
        {
            if (DragonGiftTick == null)
            {
                DragonGiftTickOver = true;
                yield break;
            }
            DragonGiftTick();
            yield return new WaitForSeconds(1);
            if (dragonGoldBox == null)
            {
                DragonGiftTickOver = true;
                yield break;
            }
            if (dragonGoldBox.left_time > 0)
                dragonGoldBox.left_time -= 1;
            if (dragonMagicBox == null)
            {
                DragonGiftTickOver = true;
                yield break;
            }
            if (dragonMagicBox.left_time > 0)
                dragonMagicBox.left_time -= 1;
        }
        if (DragonGiftTick == null)
        {
            DragonGiftTickOver = true;
            yield break;
        }
        // A final tick after both reach zero lets listeners show the finished state.
        DragonGiftTick();
        DragonGiftTickOver = true;
    }


    /// <summary>
    /// 充值礼包活动
    /// </summary>
    /// <returns></returns>
    IEnumerator TickGiftBag()
    {
        // The loop has no exit, so the flag stays false and later responses never start a second
        // gift countdown.
        GiftBagTickOver = false;
        while (true)
        {
            if (GiftBagTick != null)
            {
                GiftBagTick();
            }
            yield return new WaitForSeconds(1);
            if (ActivityItems.Count > 0)
            {
                for (int i = ActivityItems.Count - 1; i >= 0; i--)
                {
                    // Ticks stop at zero instead of going negative.
                    if (ActivityItems[i].Tick > 0)
                    {
                        ActivityItems[i].Tick--;
                    }
                }
            }
        }
    }

    public void RespBoxInfo(byte[] msg)
    {
        s2c_Get_Magic_Box_Info_Response response =
            Serialize.Gamelogic_Deserialize<s2c_Get_Magic_Box_Info_Response>(msg);

        var type = (BoxType)response.type;
        Log.D("RespBoxInfo BoxType:{0}", type);
        // Type 0 may carry all three boxes in one response and updates whichever are present.
        if (type == 0)
        {
            if (response.onlineBox != null)
            {
                onLineBox = response.onlineBox;
                // If a loop already runs, replacing onLineBox is enough; a time of 0 or less fires
                // OnLineOver immediately.
                if (OnLineTickOver && onLineBox.left_time > 0)
                {
                    StartCoroutine(TickOnline());
                }
                else if (onLineBox.left_time <= 0)
                {
                    Log.D("RespBoxInfo 在线宝箱时间到");
                    OnLineTickOver = true;
                    if (OnLineOver != null)
                        OnLineOver();
                }
            }

            if (response.dragonGold != null)
            {
                Log.D("RespBoxInfo 刷新金币宝箱,剩余时间:{0}", response.dragonGold.left_time);
                dragonGoldBox = response.dragonGold;
                // Only an exactly zero time raises DragonGoldOver.
                if (dragonGoldBox.left_time == 0 && DragonGoldOver != null)
                {
                    Log.D("RespBoxInfo 金币宝箱时间到");
                    DragonGoldOver();
                }
            }
            if (response.dragonMagic != null)
            {
                Log.D("刷新巨龙卡牌宝箱,剩余时间:{0}", response.dragonMagic.left_time);
                dragonMagicBox = response.dragonMagic;
                if (dragonMagicBox.left_time == 0 && DragonMagicOver != null)
                {
                    Log.D("RespBoxInfo 魔法宝箱宝箱时间到");
                    DragonMagicOver();
                }
            }
            // The shared dragon countdown needs both boxes, matching the null check at the start
            // of TickDragonGift.
            if (response.dragonGold != null && response.dragonMagic != null)
            {
                Log.D("RespBoxInfo 开始打印列表");
                var list = response.boxList;
                for (int i = 0, count = list.Count; i < count; i++)
                {
                    Log.D("RespBoxInfo ID={0},Count={1}", list[i].Item_Id, list[i].Item_count);
                }
                Log.D("RespBoxInfo 结束打印列表,金币Id={0},巨龙宝箱id={1}", dragonGoldBox.itemid, dragonMagicBox.itemid);
                if (DragonGiftTickOver)
                {
                    StartCoroutine(TickDragonGift());
                }
            }
        }
        else if (type == BoxType.OnLine)
        {
            if (response.onlineBox != null)
            {
                Log.D("刷新在线宝箱,剩余时间:{0}", response.onlineBox.left_time);
                onLineBox = response.onlineBox;
                if (OnLineTickOver && onLineBox.left_time > 0)
                {
                    StartCoroutine(TickOnline());
                }
                else if (onLineBox.left_time <= 0)
                {
                    Log.D("RespBoxInfo 在线宝箱时间到");
                    OnLineTickOver = true;
                    if (OnLineOver != null)
                        OnLineOver();
                }
            }
            else
            {
                Log.E("RespBoxInfo onLineBox 服务器返回为空");
            }
        }
        else if (type == BoxType.DragonGold)
        {
            if (response.dragonGold != null)
            {
                Log.D("刷新金币宝箱,剩余时间:{0}", response.dragonGold.left_time);
                dragonGoldBox = response.dragonGold;
                if (dragonGoldBox.left_time == 0 && DragonGoldOver != null)
                {
                    Log.D("RespBoxInfo 金币宝箱时间到");
                    DragonGoldOver();
                }
            }
            else
            {
                Log.E("RespBoxInfo dragonGoldBox 服务器返回为空");
            }
        }
        else if (type == BoxType.DragonMagic)
        {
            if (response.dragonMagic != null)
            {
                Log.D("刷新巨龙卡牌宝箱,剩余时间:{0}", response.dragonMagic.left_time);
                dragonMagicBox = response.dragonMagic;
                if (dragonMagicBox.left_time == 0 && DragonMagicOver != null)
                {
                    Log.D("RespBoxInfo 魔法宝箱宝箱时间到");
                    DragonMagicOver();
                }
            }
            else
            {
                Log.E("RespBoxInfo dragonMagicBox 服务器返回为空");
            }
        }
    }

    public void RespGiftBag(byte[] msg)
    {
        s2c_get_gift_list_response_notify response = Serialize.Gamelogic_Deserialize<s2c_get_gift_list_response_notify>(msg);
        // A nonzero error_id only logs, leaving the current list and countdown unchanged.
        if (response.error_id == 0)
        {
            // Cleared first so the list reflects only the latest response.
            ActivityItems.Clear();
            List<int> idList = response.giftIDlist.ConvertAll(item => (int)item);

            // Milliseconds are turned into whole seconds for every item's Tick: 90500 gives 90.
            uint leftTime = response.leftTime;
            Log.D("刷新充值礼包，礼包刷新倒计时为:{0}", UIUsefulTool.FormatTimeStr((int)leftTime / 1000));
            if (response.giftIDlist.Count == 0)
            {
                Log.ETag("charge", "活动礼包个数:{0}", response.giftIDlist.Count);
                Log.ETag("charge", "s2c_get_gift_list_response_notify:{0}", response.ToJson());
            }
            else
            {
                Log.I("charge", "活动礼包个数:{0}", response.giftIDlist.Count);
            }
            ChargeActivityItem chargActivityItem;
            string tmp = string.Empty;
            var cfgs = ConfigMgr.Instance.getTable("gold_package");
            for (int i = 0, count = idList.Count; i < count; i++)
            {
                // IDs without a gold_package row are logged and skipped.
                if (!cfgs.ContainsKey(idList[i] + string.Empty))
                {
                    Log.ETag("cfg", "gold_package doesnt contains {0}", idList[i]);
                    continue;
                }
                chargActivityItem = new ChargeActivityItem()
                {
                    Id = idList[i],
                    Tick = (int)(leftTime / 1000),
                };

                var cfg = cfgs[chargActivityItem.Id.ToString()];

                tmp = string.Empty;
                if (cfg.ContainsKey("size"))
                {
                    tmp = cfg["size"];
                }

                // An empty or missing size falls back to "768^926", split on '^' into Size (768,
                // 926).
                if (string.IsNullOrEmpty(tmp))
                    tmp = "768^926";
                chargActivityItem.Size = new Vector2(int.Parse(tmp.Split('^')[0]), int.Parse(tmp.Split('^')[1]));

                tmp = string.Empty;
                if (cfg.ContainsKey("bg"))
                {
                    tmp = cfg["bg"];
                }

                if (string.IsNullOrEmpty(tmp))
                    tmp = "jinbilibao_1";
                chargActivityItem.Bg = tmp;

                // Unlike size and bg, "index" has no fallback and is required in the config row.
                chargActivityItem._index = int.Parse(cfg["index"]);
                ActivityItems.Add(chargActivityItem);
            }
            // Sorting happens before OnRefreshGiftList, so listeners see the final order.
            ActivityItems.Sort();
            if (OnRefreshGiftList != null)
            {
                OnRefreshGiftList();
            }
            if (GiftBagTickOver)
            {
                StartCoroutine(TickGiftBag());
            }

        }
        else
        {
            Log.E("GetGiftResp Request error id is {0}", response.error_id);
        }
    }
}
