using System;
using System.Collections.Generic;
using System.Globalization;
using LitJson;
using UnityEngine;

/// <summary>
/// Text helpers: numbers with thousands separators, NGUI colour markup, and the parsing of the
/// item and attribute strings in configs and replies. An item string is a JSON array of
/// {"Item", "Count", "ItemType"} with ItemType one of res, item, equip, material, gem...; an
/// attribute string is "(key:value);(key:value)".
/// </summary>
public static class StringExtend
{
    /// <summary>
    /// 1234567 gives "1,234,567".
    /// </summary>
    public static string ToPermil(this int num)
    {
        return num.ToString("#,##0", CultureInfo.InvariantCulture);
    }

    public static string ToPermil(this long num)
    {
        return num.ToString("#,##0", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Keeps up to two decimals: 1234.5 gives "1,234.5".
    /// </summary>
    public static string ToPermil(this float num)
    {
        return num.ToString("#,##0.##", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A number in text is grouped the same way; other text comes back as it is.
    /// </summary>
    public static string ToPermil(this string num)
    {
        long l;
        if (long.TryParse(num, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return l.ToPermil();
        double d;
        if (double.TryParse(num, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d.ToString("#,##0.##", CultureInfo.InvariantCulture);
        return num;
    }

    /// <summary>
    /// Drops trailing zeros after the decimal point, and the point itself: "1.50" gives "1.5",
    /// "2.00" gives "2"; text without a point is unchanged.
    /// </summary>
    public static string TrimEndDotZero(this string num)
    {
        if (string.IsNullOrEmpty(num) || num.IndexOf('.') < 0) return num;
        return num.TrimEnd('0').TrimEnd('.');
    }

    /// <summary>
    /// The whole numbers in a list such as "3|5|7" (also split at ',' and ';').
    /// </summary>
    public static List<int> ToIntArray(string text)
    {
        var list = new List<int>();
        if (string.IsNullOrEmpty(text)) return list;
        foreach (var part in text.Split(new[] { '|', ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
            int v;
            if (int.TryParse(part.Trim(), out v)) list.Add(v);
        }
        return list;
    }

    /// <summary>
    /// Attributes of a string like "(atk:5);(def:10)": the brackets are removed, entries split at
    /// entrySep, key and value at valueSep; each value goes through convert with the attribute's
    /// type from the attribute table.
    /// </summary>
    public static List<KeyValuePair<string, float>> ToAttributeList(string text, Func<string, float, float> convert,
        string[] brackets, char entrySep, char valueSep)
    {
        var list = new List<KeyValuePair<string, float>>();
        if (string.IsNullOrEmpty(text)) return list;
        foreach (var b in brackets) text = text.Replace(b, string.Empty);
        foreach (var entry in text.Split(new[] { entrySep }, StringSplitOptions.RemoveEmptyEntries))
        {
            var kv = entry.Split(valueSep);
            float val;
            if (kv.Length < 2 || !float.TryParse(kv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out val))
            {
                Log.ETag("attribute", "bad attribute {0}", entry);
                continue;
            }
            string key = kv[0].Trim();
            string type = ConfigMgr.Instance.getValue(key, "type", "attribute", true);
            list.Add(new KeyValuePair<string, float>(key, convert == null ? val : convert(type, val)));
        }
        return list;
    }

    /// <summary>
    /// Attributes of "(key:value);(key:value)" with whole-number values.
    /// </summary>
    public static List<AttributeItem> ParseAttributes(this string text)
    {
        var list = new List<AttributeItem>();
        foreach (var kv in ToAttributeList(text, null, new[] { "(", ")" }, ';', ':'))
        {
            list.Add(new AttributeItem(kv.Key, (int)kv.Value));
        }
        return list;
    }

    /// <summary>
    /// Reward items of an item string; "{}" or empty text gives none.
    /// </summary>
    public static List<RewardListItem> ParseItemData(this string text)
    {
        var list = new List<RewardListItem>();
        JsonData items = ItemEntries(text);
        for (int i = 0; items != null && i < items.Count; i++)
        {
            string type = items[i]["ItemType"].ToString();
            list.Add(new RewardListItem
            {
                ItemId = int.Parse(items[i]["Item"].ToString()),
                ItemCount = int.Parse(items[i]["Count"].ToString()),
                ItemType = ItemMgr.Instance.GetItemTypeByType(type),
                RewardType = ItemMgr.Instance.GetRewardType(type),
            });
        }
        return list;
    }

    /// <summary>
    /// Items of an item string with the table and icon node of each kind, as the mail and task
    /// rewards show them; an unknown kind is shown as a bag item.
    /// </summary>
    public static List<Materialitem> ParseMaterialitemList(this string text)
    {
        var list = new List<Materialitem>();
        JsonData items = ItemEntries(text);
        for (int i = 0; items != null && i < items.Count; i++)
        {
            var item = new Materialitem
            {
                Matial_id = int.Parse(items[i]["Item"].ToString()),
                count = int.Parse(items[i]["Count"].ToString()),
            };
            switch (items[i]["ItemType"].ToString())
            {
                case "res":
                    item.Matial_type = MaterialType.res; item.table_name = "item_bag"; item.sprite_name = "spr_item";
                    break;
                case "equip":
                    item.Matial_type = MaterialType.equip; item.table_name = "item_equipment"; item.sprite_name = "spr_equip";
                    break;
                case "gem":
                    item.Matial_type = MaterialType.gem; item.table_name = "item_gem"; item.sprite_name = "spr_gem";
                    break;
                case "material":
                    item.Matial_type = MaterialType.material; item.table_name = "item_material"; item.sprite_name = "spr_material";
                    break;
                default:
                    item.Matial_type = MaterialType.item; item.table_name = "item_bag"; item.sprite_name = "spr_item";
                    break;
            }
            list.Add(item);
        }
        return list;
    }

    /// <summary>
    /// True when the text is a JSON object or array (a chat line that carries a share rather
    /// than plain words).
    /// </summary>
    public static bool IsJson(string text)
    {
        if (string.IsNullOrEmpty(text)) return false;
        string t = text.Trim();
        if (!(t.StartsWith("{") && t.EndsWith("}")) && !(t.StartsWith("[") && t.EndsWith("]"))) return false;
        try
        {
            JsonMapper.ToObject(t);
            return true;
        }
        catch (JsonException)
        {
            return false;
        }
    }

    private static JsonData ItemEntries(string text)
    {
        if (string.IsNullOrEmpty(text)) return null;
        // A table cell holds no comma: an item string read from a table stores its commas as "^",
        // as the tables' texts do.
        JsonData data = JsonMapper.ToObject(text.Replace("^", ","));
        return data != null && data.IsArray ? data : null;
    }

    /// <summary>
    /// NGUI colour markup: "[rrggbb]text[-]".
    /// </summary>
    public static string UseColor(this string text, string colorValue)
    {
        return string.Format("[{0}]{1}[-]", colorValue, text);
    }

    public static string UseColor(this string text, Color color)
    {
        return text.UseColor(Mathf.RoundToInt(color.r * 255f), Mathf.RoundToInt(color.g * 255f), Mathf.RoundToInt(color.b * 255f));
    }

    public static string UseColor(this string text, int r, int g, int b)
    {
        return text.UseColor(string.Format("{0:X2}{1:X2}{2:X2}", r & 0xff, g & 0xff, b & 0xff));
    }
}
