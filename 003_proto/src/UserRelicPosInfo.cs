using System;
using System.Collections.Generic;

using proto.new_message;

/// <summary>
/// 用户遗迹位置信息.
/// </summary>
public class UserRelicPosInfo : RelicPosInfo
{
    /// <summary>
    /// Initializes a new instance of the <see cref="UserRelicPosInfo"/> class.
    /// </summary>
    public UserRelicPosInfo()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="UserRelicPosInfo"/> class.
    /// </summary>
    /// <param name="pos">Position.</param>
    /// <param name="insId">Ins identifier.</param>
    public UserRelicPosInfo(int pos, uint insId)
    {
        UpdateRelicPosInfo(pos, insId);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="UserRelicPosInfo"/> class.
    /// </summary>
    /// <param name="pos">Position.</param>
    public UserRelicPosInfo(RelicPosInfo pos)
    {
        UpdateRelicPosInfo(pos);
    }

    /// <summary>
    /// 遗迹的Id.
    /// </summary>
    public int RelicId { get; private set; }

    /// <summary>
    /// 遗迹的类型.
    /// </summary>
    public int SubType { get; private set; }

    /// <summary>
    /// 更新遗迹的位置信息.
    /// </summary>
    /// <param name="relicPos">Relic position.</param>
    public void UpdateRelicPosInfo(RelicPosInfo relicPos)
    {
        UpdateRelicPosInfo(relicPos.relic_pos, relicPos.this_id);
    }

    /// <summary>
    /// Updates the relic position info.
    /// </summary>
    /// <param name="pos">Position.</param>
    /// <param name="insId">Ins identifier.</param>
    private void UpdateRelicPosInfo(int pos, uint insId)
    {
        Log.I("relic", "begin UpdateRelicPosInfo pos {0} this_id {1}", pos, insId);
        relic_pos = pos;
        // The relic id and sub type are looked up again only when the instance id changes. A
        // position-only update keeps the earlier RelicId and SubType.
        if (this_id != insId)
        {
            this_id = insId;
            UserCastleInfo castle = DataMgr.CurCastleInfo;
            // With no current castle, this_id is still updated while RelicId and SubType keep
            // their old values. A later call with the same id then skips the lookup.
            if (castle != null)
            {
                RelicId = castle.RelicData.GetRelicId((int)this_id);

                // 遗迹类型.
                Dictionary<string, string> dicRelicAttr = ConfigMgr.Instance.getLine((RelicId) + string.Empty, "relic_attribute", true);
                if (dicRelicAttr != null)
                {
                    // Throws if the row has no "type2" column or the value is not an integer. A
                    // missing row leaves SubType at its previous value.
                    SubType = int.Parse(dicRelicAttr["type2"]);
                }
            }
        }

        Log.I("relic", "end UpdateRelicPosInfo pos {0} this_id {1}", pos, insId);
    }

    /// <summary>
    /// Gets the common attribute.
    /// </summary>
    /// <returns>The common attribute.</returns>
    /// <param name="relicsAdd">Relics add.</param>
    public List<KeyValuePair<string, float>> GetCommonAttribute(float relicsAdd)
    {
        return GetCommonAttribute(RelicId, relicsAdd);
    }

    /// <summary>
    /// Gets the common attribute.
    /// </summary>
    /// <returns>The common attribute.</returns>
    /// <param name="relicId">Relic identifier.</param>
    /// <param name="relicsAdd">Relics add.</param>
    public static List<KeyValuePair<string, float>> GetCommonAttribute(int relicId, float relicsAdd)
    {
        List<KeyValuePair<string, float>> list = new List<KeyValuePair<string, float>>();
        Log.I("relic", "begin GetCommonAttribute relicsAdd {0}", relicsAdd);
        // An id of 0 is logged as an error and gives an empty list instead of a config lookup.
        if (relicId == 0)
        {
            Log.ETag("relic", "RelicId is 0");
        }
        else
        {
            // 遗迹属性
            var relicAttr = ConfigMgr.Instance.getValue(relicId, "attribute", "relic_attribute");
            if (!string.IsNullOrEmpty(relicAttr))
            {
                string[] bracket = { "(", ")" };
                list.AddRange(StringExtend.ToAttributeList(relicAttr, (type, val) =>
                {
                    // Type "2" values are treated as percentages and scaled by 0.01 before the
                    // multiplier. For example, 50 with relicsAdd 1.5 gives 0.5 * 1.5 = 0.75, while
                    // other types give 50 * 1.5 = 75.
                    if (type == "2")
                    {
                        val *= .01f;
                    }

                    val *= relicsAdd;
                    return val;
                }, bracket, ';', ':'));
            }
        }

        Log.I("relic", "end GetCommonAttribute relicsAdd {0}", relicsAdd);
        return list;
    }

    /// <summary>
    /// Gets the gold popu attribute.
    /// </summary>
    /// <returns>The gold popu attribute.</returns>
    /// <param name="attrGold">Attribute gold.</param>
    /// <param name="attrPeople">Attribute people.</param>
    public List<KeyValuePair<string, float>> GetGoldPopuAttribute(float attrGold, float attrPeople)
    {
        return GetGoldPopuAttribute(RelicId, attrGold, attrPeople);
    }

    /// <summary>
    /// Gets the gold popu attribute.
    /// </summary>
    /// <returns>The gold popu attribute.</returns>
    /// <param name="relicId">Relic identifier.</param>
    /// <param name="attrGold">Attribute gold.</param>
    /// <param name="attrPeople">Attribute people.</param>
    public static List<KeyValuePair<string, float>> GetGoldPopuAttribute(int relicId, float attrGold, float attrPeople)
    {
        Log.I("relic", "begin GetGoldPopuAttribute attrGold {0} attrPeople {1}", attrGold, attrPeople);
        List<KeyValuePair<string, float>> list = new List<KeyValuePair<string, float>>();
        if (relicId == 0)
        {
            Log.ETag("relic", "RelicId is 0");
        }
        else
        {
            // 遗迹属性
            Dictionary<string, string> dicRelicAttr = ConfigMgr.Instance.getLine((relicId) + string.Empty, "relic_attribute", true);
            if (dicRelicAttr != null)
            {
                // Both output columns are indexed directly, so a row without them throws. An empty
                // value only skips that entry.
                string attr = dicRelicAttr["gold_output"];
                if (!string.IsNullOrEmpty(attr))
                {
                    // The raw gold output is multiplied by attrGold. For example, 120 with
                    // attrGold 1.2 gives 144, keyed by the "mail_71" text id.
                    list.Add(new KeyValuePair<string, float>("mail_71", int.Parse(attr) * attrGold));
                }

                attr = dicRelicAttr["population_output"];
                if (!string.IsNullOrEmpty(attr))
                {
                    list.Add(new KeyValuePair<string, float>("mail_72", int.Parse(attr) * attrPeople));
                }
            }
        }

        Log.I("relic", "end GetGoldPopuAttribute attrGold {0} attrPeople {1}", attrGold, attrPeople);
        return list;
    }

    /// <summary>
    /// Equals the specified obj.
    /// </summary>
    /// <returns>The equals.</returns>
    /// <param name="obj">Object.</param>
    public override bool Equals(object obj)
    {
        bool result = false;
        UserRelicPosInfo info = obj as UserRelicPosInfo;
        if (info == null)
        {
            return false;
        }

        // RelicId takes part in equality even though it is derived from this_id. Two objects with
        // the same slot and id can still differ if one was built without a castle.
        result = info.relic_pos == this.relic_pos && info.this_id == this.this_id && info.RelicId == this.RelicId;
        return result;
    }

    /// <summary>
    /// Gets the hash code.
    /// </summary>
    /// <returns>The hash code.</returns>
    public override int GetHashCode()
    {
        // The hash uses this_id only, which stays consistent with Equals because equal objects
        // always share this_id.
        return this_id.GetHashCode();
    }

    /// <summary>
    /// To the native.
    /// </summary>
    /// <returns>The native.</returns>
    public RelicPosInfo ToNative()
    {
        // Only the slot and instance id are copied. RelicId and SubType are client-side lookups
        // and are not part of the message.
        RelicPosInfo info = new RelicPosInfo();
        info.relic_pos = this.relic_pos;
        info.this_id = this.this_id;
        return info;
    }

    /// <summary>
    /// 获取可用的遗迹时间.
    /// </summary>
    /// <returns>The relics time by this_id.</returns>
    public int GetRelicsTime()
    {
        int time = 0;
        var castle = DataMgr.CurCastleInfo;
        // castle is not null-checked here, unlike in UpdateRelicPosInfo.
        if (castle.RelicData.RelicInfos == null)
        {
            Log.ETag("relic",  "no relics this_id {0}", this_id);
            return time;
        }

        var rlInfo = castle.RelicData.RelicInfos.Find(x => x.this_id == this_id);
        if (rlInfo == null)
        {
            Log.ETag("relic",  "cant found the relic info this_id {0}", this_id);
            return time;
        }

        // Remaining seconds until end_time, measured against server time. The result is negative
        // once the relic has expired, and 0 when it cannot be found.
        time = rlInfo.end_time - (int)DateTimeUtil.ServerTime;
        return time;
    }
}
