/*
 * Static helpers for game code: encoding and decoding grid position strings, setting render
 * queues, mapping quality numbers to sprite names, drawing count, owned-count and corner badges on
 * item icons, toggling scene cameras and objects, and sending protobuf requests through NetMgr.
 * Item badges flow from the dictionary overloads down to the string overload, which defers the
 * drawing via TimerMgr and ends with CreateCorner. The label template _lbl and the pay table
 * _payPointData are cached in static fields on first use and shared by all later calls. Purchases
 * go to the game server or to the payment SDK depending on SDK validity.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using proto;
using proto.new_message;
using UnityEngine;

#endregion

public static class Utils
{
    /// <summary>
    /// Template label found once on the main menu page and cloned for every count text; stays null
    /// if that lookup throws.
    /// </summary>
    private static Transform _lbl;

    /// <summary>
    /// Pay table filled by ReqBuyGold on its first call; each row is keyed by pay id and holds a
    /// packetID column.
    /// </summary>
    private static Dictionary<string, Dictionary<string, string>> _payPointData;

    /// <summary>
    /// Type first, then row and col each padded to two digits: type 3, row 5, col 12 gives "30512".
    /// Row and col must lie in 0..99 for the fixed-width decoding below to read them back.
    /// </summary>
    public static string GetPos(int type, int row, int col)
    {
        return type + row.ToString().PadLeft(2, '0') + col.ToString().PadLeft(2, '0');
    }

    /// <summary>
    /// Reads the two characters four from the end: "30512" gives "05", so 5.
    /// </summary>
    public static int GetRow(string pos)
    {
        return int.Parse(pos.Substring(pos.Length - 4, 2));
    }

    public static int GetCol(string pos)
    {
        return int.Parse(pos.Substring(pos.Length - 2));
    }

    /// <summary>
    /// Everything before the last four characters is the type, so a multi-digit type such as 12 in
    /// "120512" is read back whole.
    /// </summary>
    public static int GetTp(string pos)
    {
        return int.Parse(pos.Substring(0, pos.Length - 4));
    }

    public static void SetQ(Renderer render, int q)
    {
        if (render.material != null)
        {
            render.material.renderQueue = q;
        }
    }

    /// <summary>
    /// Does nothing when the transform has no MeshRenderer; the child overload below likewise does
    /// nothing when the named child is absent.
    /// </summary>
    public static void SetQ(Transform trans, int q)
    {
        var m = trans.GetComponent<MeshRenderer>();
        if (m != null)
        {
            SetQ(m, q);
        }
    }

    public static void SetQ(Transform trans, string child, int q)
    {
        Transform t = trans.FindChild(child);
        if (t)
        {
            SetQ(t, q);
        }
    }

    /// <summary>
    /// Maps quality strings "1" to "6" to item background sprite names; any other value, null
    /// included, gives an empty string.
    /// </summary>
    public static string GetQ(this string quality)
    {
        if (quality == "1")
        {
            return "ItemBack_White";
        }
        if (quality == "2")
        {
            return "ItemBack_Green";
        }
        if (quality == "3")
        {
            return "ItemBack_Blue";
        }
        if (quality == "4")
        {
            return "ItemBack_Violet";
        }
        if (quality == "5")
        {
            return "ItemBack_Orange";
        }
        return quality == "6" ? "ItemBack_Red" : string.Empty;
    }

    /// <summary>
    /// Unlike GetQ, an unknown quality falls back to the white sprite rather than an empty name.
    /// </summary>
    public static string GetEquipQ(int quality)
    {
        if (quality == 1)
        {
            return "equip_white";
        }
        if (quality == 2)
        {
            return "equip_green";
        }
        if (quality == 3)
        {
            return "equip_blue";
        }
        if (quality == 4)
        {
            return "equip_purple";
        }
        if (quality == 5)
        {
            return "equip_orange";
        }
        return quality == 6 ? "equip_red" : "equip_white";
    }

    /// <summary>
    /// Offsets the quality by 33: quality 1 gives "forge_34", quality 6 gives "forge_39".
    /// </summary>
    public static string GetEquipQKey(int quality)
    {
        return string.Format("forge_{0}", 33 + quality);
    }

    /// <summary>
    /// Draws nothing at all unless data has left_corner; without a value entry the count text is
    /// empty, so only the owned count and the corner can appear.
    /// </summary>
    public static void CreateItemCount(this Component p, Dictionary<string, string> data, string quality, int cnt)
    {
        if (data.ContainsKey("left_corner"))
        {
            if (data.ContainsKey("value"))
            {
                CreateItemCount(p, data["value"], quality, cnt, data["left_corner"]);
            }
            else
            {
                CreateItemCount(p, string.Empty, quality, cnt, data["left_corner"]);
            }
        }
    }

    /// <summary>
    /// Adds a corner sprite over the lower-left of p: its right edge is anchored 40 × scaleX and
    /// its top 40 × scaleY from p's left and bottom edges, so at scale 1 it is a 40-unit square.
    /// Returns with no object when the sprite name is empty, and logs on each other failure.
    /// </summary>
    private static void CreateCorner(Component p, string left_corner, float scaleX, float scaleY)
    {
        if (string.IsNullOrEmpty(left_corner))
        {
            return;
        }

        if (p == null)
        {
            Log.ETag("item", "CreateCorner p is null");
            return;
        }

        Transform corner = p.transform.InstantiateObj();
        if (!corner)
        {
            Log.ETag("item", "CreateCorner p ins fail");
            return;
        }

        UIWidget w = corner.GetComponent<UIWidget>();
        if (w == null)
        {
            Log.ETag("item", "CreateCorner bg no UIWidget");
            return;
        }

        UISprite mBg = corner.GetComponent<UISprite>();
        if (mBg == null)
        {
            Log.ETag("item", "CreateCorner bg no UISprite");
            return;
        }

        mBg.keepAspectRatio = UIWidget.AspectRatioSource.Free;

        // Adds 10 to the new widget's depth so it sorts above anything at its former depth.
        w.depth += 10;
        corner.name = "corner_bg";
        // Passing false keeps local values instead of world position, so the anchors set next are
        // measured from p.
        corner.transform.SetParent(p.transform, false);

        mBg.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
        mBg.SetAnchor(mBg.transform.parent.gameObject, 0, 0, 0, 0);

        float value = 40 * scaleX;
        mBg.rightAnchor.Set(0, value);

        value = 40 * scaleY;
        mBg.topAnchor.Set(0, value);

        mBg.spriteName = left_corner;

        // Strips whatever children came with the instantiated object, leaving only the corner
        // sprite.
        corner.RemoveAllChildImmediate();
    }	//CreateCorner

    #region data
    /// <summary>
    /// With showHaveCnt false the owned count is 0, which skips the owned-count bar; otherwise the
    /// count is looked up in the bag by id.
    /// </summary>
    public static void CreateItemCount(this Component p, Dictionary<string, string> data, string quality, bool showHaveCnt = false, int id =0)
    {
        CreateItemCount(p, data, quality, !showHaveCnt ? 0 : ItemMgr.Instance.GetHaveCountByItemID_Bag(id));	//id may -1, -1 卡片集合的情况
    }

    public static void CreateItemCount(this Component p, Dictionary<string, string> data, bool showHaveCnt = false, int id =0)
    {

        // Needs a rare entry to choose the background; without one, nothing is drawn and an error
        // is logged.
        if (data.ContainsKey("rare"))
        {
            CreateItemCount(p, data, data["rare"], showHaveCnt, id);
        }
        else
        {
            Log.ETag("item", "data does not contains rare");
        }
    }
    #endregion

    #region cnt

    public static void CreateItem_NeeSowCount(Component p, Dictionary<string, string> data, int _count)
    {
        // Indexes rare directly, so data without it throws KeyNotFoundException; _count is drawn
        // as the owned count.
        CreateItemCount(p, data, data["rare"], _count);
    }

    /// <summary>
    /// Builds up to three badges on p: a count bar, an owned-count bar and a corner sprite, all
    /// scaled against a 90-unit reference size. The work is passed to TimerMgr with 0.1 as its
    /// delay argument, so p is checked again inside before use; every path of the callback returns
    /// false.
    /// </summary>
    public static void CreateItemCount(this Component p, string cnt, string quality, int cnt2, string left_corner)
    {
        TimerMgr.Instance.AddTimer(() =>
        {
            if (!p)
            {
                return false;
            }
            UIWidget w = p.GetComponent<UIWidget>();
            if (!w)
            {
                Log.ETag("item", "CreateItemCount p no UIWidget");
                return false;
            }

            // A 90 by 90 widget gives scale 1; a 120 by 120 one gives 1.33, making the count bar
            // round(22 × 1.33) = 29 units tall.
            float scaleX = w.width / 90.0f;
            float scaleY = w.height / 90.0f;

            // 清空所有子物体
            int cnt3 = p.transform.childCount;
            // Children are destroyed from the last index down so indices stay valid during removal
            // and repeated calls replace badges instead of stacking them.
            for (int i = cnt3 - 1; i >= 0; i--)
            {
                Transform t2 = p.transform.GetChild(i);
                if (t2)
                {
                    t2.DestroyImmediateObj();
                }
            }

            // Appends 2 to the background name: quality "3" becomes "ItemBack_Blue2". An unknown
            // quality yields just "2", which fails the ItemBack_ check below and suppresses the
            // count bar.
            quality = GetQ(quality) + 2; //还是用2副图

            if (_lbl == null)
            {
                try
                {
                    _lbl = UIMgr.Instance.GetPage(EUIPage.UI_MainMenu).UIGo.transform.FindChild("Top/Resource/btn_Food/lbl_Count");
                }
                catch
                {
                    Log.ETag("item", "error not found Top/Resource/btn_Food/lbl_Count");
                }
            }

            // 物品数量
            if (!string.IsNullOrEmpty(cnt) && quality.StartsWith("ItemBack_"))
            {
                // The count bar drops any anchors, sits at 0.17 × p's height on the local y axis,
                // and is 10 units narrower than the instantiated sprite.
                Transform corner = p.transform.InstantiateObj();
                if (!corner)
                {
                    Log.ETag("item", "CreateItemCount p ins fail");
                    return false;
                }

                UIWidget widget = corner.GetComponent<UIWidget>();
                if (widget == null)
                {
                    Log.ETag("item", "CreateItemCount bg no UIWidget");
                    return false;
                }

                UISprite mBg = corner.GetComponent<UISprite>();
                if (mBg == null)
                {
                    Log.ETag("item", "CreateItemCount bg no UISprite");
                    return false;
                }
                mBg.SetAnchor(null);
                mBg.keepAspectRatio = UIWidget.AspectRatioSource.Free;
                widget.depth += 10;
                corner.name = "cnt_bg";
                corner.transform.parent = p.transform;
                corner.transform.localPosition = new Vector3(0, 0.17f * w.height, 0);
                corner.transform.localScale = Vector3.one;
                mBg.height = Mathf.RoundToInt(22 * scaleY);
                mBg.width -= 10;
                mBg.spriteName = quality;

                // Clones the cached template label; if it is missing, the half-built bar is
                // destroyed before returning so no empty background remains.
                Transform t = _lbl != null ? _lbl.InstantiateObj() : null;
                if (!t)
                {
                    Log.ETag("item", "CreateItemCount _lbl ins fail");
                    corner.DestroyImmediateObj();
                    return false;
                }

                Transform trans = t;
                trans.name = "Cnt";

                UIWidget widget2 = trans.GetComponent<UIWidget>();
                if (widget2 == null)
                {
                    Log.ETag("item", "CreateItemCount widget2 no UIWidget");
                    corner.DestroyImmediateObj();
                    return false;
                }
                widget2.pivot = UIWidget.Pivot.Center;
                widget2.depth = widget.depth + 10;
                trans.parent = corner.transform;
                trans.localScale = Vector3.one;
                trans.localPosition = Vector3.zero;

                UILabel l = trans.GetComponent<UILabel>();
                if (l == null)
                {
                    Log.ETag("item", "CreateItemCount lbl no UILabel");
                    return false;
                }
                l.text = cnt;
                // Font size follows height, 20 × scaleY, and the outline plus vertical gradient
                // style the count text.
                l.fontSize = Mathf.RoundToInt(20 * scaleY);
                l.color = Color.white;
                l.effectStyle = UILabel.Effect.Outline;
                l.effectColor = new Color(146.0f / 255.0f, 45.0f / 255.0f, 12.0f / 255.0f);
                l.effectDistance = new Vector2(1.0f, 1.0f);
                l.gradientTop = new Color(1.0f, 142.0f / 255.0f, 0.0f);
                l.gradientBottom = new Color(1.0f, 248.0f / 255.0f, 0.0f);
                l.applyGradient = true;
            }

            // 拥有数量
            if (cnt2 > 0)
            {
                // The owned-count bar is 18 × scaleY tall, anchored to p from 40 units in on the
                // left to p's right edge, with its top 20 × scaleY above p's bottom.
                Transform corner = p.transform.InstantiateObj();
                if (!corner)
                {
                    Log.ETag("item", "CreateItemCount p ins fail");
                    return false;
                }

                cnt3 = corner.childCount;
                for (int i = cnt3 - 1; i >= 0; i--)
                {
                    Transform t2 = corner.GetChild(i);
                    if (t2)
                    {
                        t2.DestroyImmediateObj();
                    }
                }

                UIWidget widget = corner.GetComponent<UIWidget>();
                if (widget == null)
                {
                    Log.ETag("item", "CreateItemCount bg2 no UIWidget");
                    return false;
                }
                widget.depth += 1;
                corner.name = "cntHave_bg";
                corner.transform.parent = p.transform;
                corner.transform.localPosition = new Vector3(0, (22 - widget.height) / 2.0f, 0);
                corner.transform.localScale = Vector3.one;

                UISprite mBg = corner.GetComponent<UISprite>();
                if (mBg == null)
                {
                    Log.ETag("item", "CreateItemCount bg2 no UISprite");
                    return false;
                }
                mBg.height = Mathf.RoundToInt(18 * scaleY);
                mBg.width = widget.width - 10;
                mBg.spriteName = "ItemBack_Have";
                mBg.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
                mBg.SetAnchor(mBg.transform.parent.gameObject, 0, 0, 0, 0);
                mBg.leftAnchor.Set(0, 40);
                mBg.topAnchor.Set(0, 20 * scaleY);
                // Switching to OnStart after the anchors are set means they are applied once
                // rather than every frame.
                mBg.updateAnchors = UIRect.AnchorUpdate.OnStart;

                Transform t = _lbl != null ? _lbl.transform.InstantiateObj() : null;
                if (!t)
                {
                    Log.ETag("item", "CreateItemCount _lbl ins fail");
                    corner.DestroyImmediateObj();
                    return false;
                }

                Transform trans = t.transform;
                trans.name = "HaveCnt";

                UIWidget widget2 = trans.GetComponent<UIWidget>();
                if (widget2 == null)
                {
                    Log.ETag("item", "CreateItemCount lbl2 no UIWidget");
                    return false;
                }
                widget2.pivot = UIWidget.Pivot.Right;
                widget2.depth = widget.depth + 15;
                trans.parent = corner.transform;
                trans.localScale = Vector3.one;
                trans.localPosition = Vector3.zero;

                UILabel l = trans.GetComponent<UILabel>();
                if (l == null)
                {
                    Log.ETag("item", "CreateItemCount lbl2 no UILabel");
                    return false;
                }
                l.text = cnt2.ToString();
                l.fontSize = Mathf.RoundToInt(16 * scaleY);
                l.color = new Color(195 / 255.0f, 195 / 255.0f, 195 / 255.0f);
                l.updateAnchors = UIRect.AnchorUpdate.OnStart;
                l.width = widget.width + 15;
                l.height = 20;
                // The right-pivoted label is anchored to the bar with its right edge 10 units in,
                // so the number is right-aligned; UpdateAnchors applies this at once.
                l.SetAnchor(l.transform.parent.gameObject, 0, 0, -10, 0);
                l.UpdateAnchors();
            }

            // Reached only when no earlier section returned; an empty left_corner makes it a
            // no-op.
            CreateCorner(p, left_corner, scaleX, scaleY);
            
            return false;
        }, 0.1f);
    }	//CreateItemCount

    /// <summary>
    /// Same owned-count choice as the dictionary overload, but the count text and corner sprite are
    /// passed directly.
    /// </summary>
    public static void CreateItemCounts(Component p, string cnt, string quality, string left_corner, bool showHaveCnt = false, int id =0)
    {
        CreateItemCount(p, cnt, quality, !showHaveCnt ? 0 : ItemMgr.Instance.GetHaveCountByItemID_Bag(id)	//id may -1, -1 卡片集合的情况
            , left_corner);
    }
    #endregion

    /// <summary>
    /// 控制画面显示
    /// </summary>
    /// <param name="visible"></param>
    public static void SetCameraVisible(bool visible)
    {
        // Looks up both cameras by name on each call; a missing camera or scene object is skipped.
        // The kingdom page is shown or hidden only if the UI manager already has it.
        GameObject go = GameObject.Find("AllianceCamera");
        if (go)
        {
            go.GetComponent<Camera>().enabled = visible;
        }
        go = GameObject.Find("Main Camera");
        if (go)
        {
            go.GetComponent<Camera>().enabled = visible;
        }

        if (CitySceneMgr.Instance.mCity)
        {
            CitySceneMgr.Instance.mCity.gameObject.SetActive(visible);
        }
        if (AllianceSceneMgr.Instance.m_AllianceBuild)
        {
            AllianceSceneMgr.Instance.m_AllianceBuild.SetActive(visible);
        }
        if (AllianceSceneMgr.Instance.m_AllianceCastle)
        {
            AllianceSceneMgr.Instance.m_AllianceCastle.SetActive(visible);
        }
        if (UIMgr.Instance.GetPage(EUIPage.UI_Kingdom) != null)
        {
            if (visible)
            {
                UIMgr.Instance.Show(EUIPage.UI_Kingdom, null);
            }
            else
            {
                UIMgr.Instance.Hide(EUIPage.UI_Kingdom);
            }
        }
    }

    /// <summary>
    /// The box type is sent as its integer value, and call receives the reply.
    /// </summary>
    public static void ReqOpenBox(BoxType type, uint id, NetCall call)
    {
        c2s_Open_Magic_Box_Request c = new c2s_Open_Magic_Box_Request
        {
            type = (int)type,
            box_Id = id
        };

        byte[] b = Serialize.GetProtocolBuffer(c);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Open_Magic_Box_Request, b, call);
    }

    public static void BattleGuide()
    {
    }

    #region 商城

    /// <summary>
    /// Sends an empty request; call, if given, receives the reply.
    /// </summary>
    public static void ReqGetGiftList(NetCall call = null)
    {
        c2s_get_gift_list_request c = new c2s_get_gift_list_request
            {
            };

        byte[] b = Serialize.GetProtocolBuffer(c);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_gift_list_request, b, call);
    }

    /// <summary>
    /// Without a valid SDK the purchase goes to the game server by pay id; otherwise the SDK is
    /// asked to pay using the pay-table row whose packetID equals giftid.
    /// </summary>
    public static void ReqBuyGoldEx(int giftid, NetCall call = null)
    {
        if (!GalveniaSDK.IsSdkValid())
        {
            ReqBuyGold(giftid, call);
            Log.I("shop", "buy {0}", giftid);
        }
        else
        {
            // The match compares text, so giftid 5 matches packetID "5"; a row must exist, since
            // no match leaves dic null.
            var dic = ConfigMgr.Instance.getTable(GalveniaSDK.GetPayTable()).FirstOrDefault(item => item.Value["packetID"] == giftid + string.Empty).Value;
            string id = dic[GalveniaSDK.GetIap()];
            string price = dic["price"];
            if (string.IsNullOrEmpty(price))
            {
                price = "1";
                Log.ETag("shop", "the shop has not price");
            }
            // Table prices are in hundredths: "600" becomes "6"; a missing price falls back to
            // "1", so "0.01".
            price = (int.Parse(price) / 100.0f) + string.Empty;
            GalveniaSDK.Pay(id, price, "金币", DataMgr.Instance.UserData.PayStr);
        }
    }

    /// <summary>
    /// Loads and caches the pay table on first call, then sends as payid the key of the row whose
    /// packetID equals id; that key must parse as uint.
    /// </summary>
    private static void ReqBuyGold(int id, NetCall call)
    {
        if (_payPointData == null)
        {
            string tableName = GalveniaSDK.GetPayTable();
            _payPointData = ConfigMgr.Instance.getTable(tableName);
        }
        string key = _payPointData.FirstOrDefault(item => item.Value["packetID"] == id + string.Empty).Key;
        c2s_buy_gift_request c = new c2s_buy_gift_request
        {
            payid = uint.Parse(key)
        };
        Log.I("shop", "payid {0}", c.payid);
        byte[] b = Serialize.GetProtocolBuffer(c);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_buy_gift_request, b, call);
    }
    #endregion

    /// <summary>
    /// 获取世界boss战斗状态
    /// </summary>
    public static void ReqWorldBoss()
    {
        // No callback is passed, unlike the other request helpers.
        c2s_WorldBoss_State_request c = new c2s_WorldBoss_State_request();

        byte[] b = Serialize.GetProtocolBuffer(c);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_WorldBoss_State_request, b, null);
    }
}
