/*
 * Holds one equipment item's stats in four dictionaries (main, sub, refine, gem) keyed by
 * attribute type and fills them from a server EquipmentInfo. From these it derives a combat power
 * figure using the attribute config table, and per-attribute differences between this item and
 * another for comparison. RechangeProData resets all four before refilling, so each load replaces
 * earlier stats. The Merge methods pass this item as the current side and the other as the
 * incoming side into MergeData. They treat the two as the same item when their instance ids match.
 */
using System.Collections.Generic;

public class EquipItemBase : UiComponent
{
    /// <summary>
    /// Attribute type to the raw integer value from the server; values whose attribute type is "2"
    /// are divided by 100 when merged.
    /// </summary>
    protected Dictionary<string, int> EquipMainProperty = new Dictionary<string, int>();
    protected Dictionary<string, int> EquipSubProperty = new Dictionary<string, int>();
    protected Dictionary<string, int> EquipRefineProperty = new Dictionary<string, int>();
    protected Dictionary<string, int> EquipGemProperty = new Dictionary<string, int>();

    public EquipItemBase( UnityEngine.Transform trans ) : base(trans)
    {
    }

    public int EquipItemInstId { get; protected set; }
    /// <summary>
    /// 唯一，或者没有
    /// </summary>
    public int EquipItemId { get; set; }

    /// <summary>
    /// Builds an item with a null transform that only carries the stats of info.
    /// </summary>
    public static EquipItemBase Parse(proto.new_message.EquipmentInfo info)
    {
        var item = new EquipItemBase(null);
        item.RechangeProData(info);
        return item;
    }

    public void ResetProperty()
    {
        EquipMainProperty.Clear();
        EquipSubProperty.Clear();
        EquipRefineProperty.Clear();
        EquipGemProperty.Clear();
    }
    public void RechangeProData(proto.new_message.EquipmentInfo info)
    {
        RechangeProData(info.main_property, info.sub_property, info.refine_property, info.gem_property);
    }
    /// <summary>
    /// Within each list a repeated attribute type keeps the last value; an empty list leaves its
    /// dictionary empty.
    /// </summary>
    private void RechangeProData(List<proto.new_message.EquipProperty> mainProperty, List<proto.new_message.EquipProperty> subProperty,
        List<proto.new_message.EquipProperty> refinProperty,List<proto.new_message.EquipProperty> gemProperty)
    {
        ResetProperty();
        if (mainProperty.Count > 0)
        {
            //一般主属性只有一个，除非被强化
            foreach (var item in mainProperty)
            {
                var typeK = item.propertytype;
                var valueV = item.value;
                EquipMainProperty[typeK] = valueV;
            }
        }
        if(subProperty.Count > 0)
        {
            foreach (var item in subProperty)
            {
                var typeK = item.propertytype;
                var valueV = item.value;
                EquipSubProperty[typeK] = valueV;
            }
        }

        if (refinProperty.Count > 0)
        {
            foreach (var item in refinProperty)
            {
                var typeK = item.propertytype;
                var valueV = item.value;
                EquipRefineProperty[typeK] = valueV;
            }
        }

        if (gemProperty.Count > 0)
        {
            foreach (var item in gemProperty)
            {
                var typeK = item.propertytype;
                var valueV = item.value;
                EquipGemProperty[typeK] = valueV;
            }
        }
    }

    public Dictionary<string, KeyValuePair<double, string>> MergeMainProperty(EquipItemBase baseItem)
    {
        // Equal instance ids mean the item is compared with itself, and MergeData then leaves out
        // attributes only this side has.
        var isSelf = EquipItemInstId == baseItem.EquipItemInstId;
        return MergeData(EquipMainProperty, baseItem.EquipMainProperty, isSelf);
    }
    public Dictionary<string, KeyValuePair<double, string>> MergeSubProperty(EquipItemBase baseItem)
    {
        var isSelf = EquipItemInstId == baseItem.EquipItemInstId;
        return MergeData(EquipSubProperty, baseItem.EquipSubProperty, isSelf);
    }
    public Dictionary<string, KeyValuePair<double, string>> MergeRefineProperty(EquipItemBase baseItem)
    {
        var isSelf = EquipItemInstId == baseItem.EquipItemInstId;
        return MergeData(EquipRefineProperty, baseItem.EquipRefineProperty, isSelf);
    }

    public Dictionary<string, KeyValuePair<double, string>> MergeGemProperty (EquipItemBase baseItem)
    {
        var isSelf = EquipItemInstId == baseItem.EquipItemInstId;
        return MergeData(EquipGemProperty, baseItem.EquipGemProperty, isSelf);
    }

    /// <summary>
    /// Each attribute with a non-empty power entry adds value × 0.01 × power, so value 200 with
    /// power 5 adds 10. Attributes missing from the table or with an empty power add nothing, and a
    /// power that is not an integer makes int.Parse throw.
    /// </summary>
    float CalcEquipPower(Dictionary<string, int> prop)
    {
        var power = 0f;
        var attrTable = ConfigMgr.Instance.getTable("attribute");
        foreach (var key in prop.Keys)
        {
            if (attrTable.ContainsKey(key))
            {
                var attrValue = attrTable[key];
                var attrPower = attrValue["power"];
                if (!string.IsNullOrEmpty(attrPower))
                {
                    var attrP = prop[key];
                    power += attrP * 0.01f * int.Parse(attrPower);
                }
            }
        }
        return power;
    }
    
    /// <summary>
    /// Sums main, sub and refine power and rounds to the nearest integer; gem properties are not
    /// counted.
    /// </summary>
    public int GetEquipPower()
    {
        var power = 0f;
        power += CalcEquipPower(EquipMainProperty);
        power += CalcEquipPower(EquipSubProperty);
        power += CalcEquipPower(EquipRefineProperty);
        return UnityEngine.Mathf.RoundToInt(power);
    }

    /// <summary>
    /// result.K==属性名字
    /// result.V.K==属性差异量
    /// result.V.V==属性原本量
    /// </summary>
    /// <param name="curProperty">原本属性</param>
    /// <param name="willProperty">将要提升到的属性</param>
    /// <returns></returns>
    static Dictionary<string, KeyValuePair<double, string>> MergeData(Dictionary<string, int> curProperty,Dictionary<string,int> willProperty, bool isSelf)
    {
        // Each entry maps an attribute to (incoming minus current, current as text); type "2"
        // values are divided by 100 first, so current 150 and incoming 300 give (1.5, "1.5").
        var dic = new Dictionary<string, KeyValuePair<double, string>>();
        if (curProperty.Count > 0 && willProperty.Count > 0)
        {
            foreach (var valuePair in willProperty)
            {
                var key = valuePair.Key;
                var type = ConfigMgr.Instance.getValue(key, "type", "attribute", true);
                var value = (double)valuePair.Value;
                if (type == "2")
                {
                    value *= 0.01;
                }
                if (curProperty.ContainsKey(key))//属性叠加
                {
                    double value2 = (double)curProperty[key];
                    if (type == "2")
                    {
                        value2 *= 0.01;
                    }
                    // An attribute only on the incoming side is a pure gain shown against "0".
                    dic.Add(key, new KeyValuePair<double, string>(value - value2, value2+""));
                }
                else//没有属性把原本属性加进去
                {
                    dic.Add(key, new KeyValuePair<double, string>(value, "0"));
                }
            }
            // Attributes only on the current item become losses, e.g. current 40 gives (-40,
            // "40"). Add cannot collide with the first loop, which added only keys present in
            // willProperty.
            if (!isSelf)
            {
                //把将要下线的装备属性加上
                foreach (var valuePair in curProperty)
                {
                    var key = valuePair.Key;
                    var type = ConfigMgr.Instance.getValue(key, "type", "attribute", true);
                    var value = (double)valuePair.Value;
                    if (type == "2")
                    {
                        value *= 0.01;
                    }
                    if (!willProperty.ContainsKey(valuePair.Key))
                    {
                        dic.Add(valuePair.Key, new KeyValuePair<double, string>(-value, value+""));
                    }
                }
            }
        }
        else if (curProperty.Count > 0)
        {
            // The incoming item has no stats in this group, so every current attribute is a loss,
            // unless both are the same item, which gives an empty result.
            if (!isSelf)
            {
                foreach (var valuePair in curProperty)
                {
                    var key = valuePair.Key;
                    var type = ConfigMgr.Instance.getValue(key, "type", "attribute", true);
                    var value = (double)valuePair.Value;
                    if (type == "2")
                    {
                        value *= 0.01;
                    }
                    dic.Add(valuePair.Key, new KeyValuePair<double, string>(-value, value + ""));
                }
            }
        }
        else if (willProperty.Count > 0)
        {
            // No current stats, so every incoming attribute is a gain against "0".
            foreach (var valuePair in willProperty)
            {
                var key = valuePair.Key;
                var type = ConfigMgr.Instance.getValue(key, "type", "attribute", true);
                var value = (double)valuePair.Value;
                if (type == "2")
                {
                    value *= 0.01;
                }
                dic.Add(valuePair.Key, new KeyValuePair<double, string>(value, "0"));
            }
        }

        // Empty when both sides are empty.
        return dic;
    }
}
