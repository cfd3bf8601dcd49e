/*
 * Drives one attribute row of a player panel. The constructor reads the row's config, sets the
 * name label and subscribes to attribute updates. Each update for the matching user and attribute
 * id writes a formatted value into the number label, and Dispose removes the subscription.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerInfoItem
{
    public readonly int Id;
    private readonly string _valueType;
    private readonly string _postFix;
    private readonly int _userId;
    private readonly GameObjectFinder _finder;

    public PlayerInfoItem(Transform trans, Dictionary<string, string> data, int userId)
    {
        _userId = userId;
        _finder = new GameObjectFinder(trans);
        Id = int.Parse(data["__id"]);
        _valueType = data["value_type"];
        // value_type is split on '#'. "3#1" gives type "3" and postfix "1", and "2" gives type "2"
        // with no postfix. "1#2#3" logs an error, keeps type "1" and drops the postfix.
        string[] arr = _valueType.Split(new []{'#'});
        _valueType = arr[0];
        if (arr.Length > 2)
        {
            Log.ETag("build", "PlayerInfoItem ctor config error value_type {0}", data["value_type"]);
            _postFix = string.Empty;
        }
        else if (arr.Length == 2)
        {
            _postFix = arr[1];
        }
        else
        {
            _postFix = string.Empty;
        }

        _finder.GetElement<UILabel>("lbl_Name").text = string.Format("{0}：", I18N.T(data["key_name"]));
        EventMgr.Instance.AddEventListener<PlayerAttributeData>(Events.ATTR_INFO_UPDATED, SetBottomPartInfo);
    }

    public void Dispose()
    {
        EventMgr.Instance.RemoveEventListener<PlayerAttributeData>(Events.ATTR_INFO_UPDATED, SetBottomPartInfo);
    }

    private void SetBottomPartInfo(CoreEvent<PlayerAttributeData> e)
    {
        if (e.Data.UserId != _userId)
        {
            return;
        }
        var attributes = e.Data.Attributes;
        if (attributes == null || attributes.Count == 0)
        {
            return;
        }
        if (!attributes.ContainsKey(Id))
        {
            return;
        }
        var attribute = attributes[Id];
        string value = "0";
        switch(_valueType)
        {
            case "1":
                value = attribute.int32value.ToString();
                break;
            case "2":
                value = attribute.int64value.ToString();
                break;
            case "3":
                value = attribute.floatvalue + string.Empty;
                break;
            case "4":
                value = attribute.stringvalue;
                break;
        }
        // An unknown value type stays "0".
        double valueNumber;
        if (!double.TryParse(value, out valueNumber))
        {
            // A value that is no number, a string row's text, is shown as it is.
        }
        else if (string.IsNullOrEmpty(_postFix))
        {
            value = valueNumber.ToString();
        }
        else if (_postFix == "1")
        {
            value = string.Format("{0}%", valueNumber);
        }
        else
        {
            // Any other postfix p scales the value by (p - 1) / 100, so value 250 with postfix "3"
            // gives 250 / 100 * 2 = 5, shown as "5%". A non-numeric postfix makes int.Parse throw.
            value = string.Format("{0}%", (float)valueNumber / 100f * (int.Parse(_postFix) - 1));
        }

        int intValue;
        // Only plain integer text parses here, so percentages and decimals keep their form. An
        // integer such as 1234567 becomes 1,234,567, using the current culture's group separator.
        if (int.TryParse(value, out intValue))
        {
            value = string.Format("{0:N0}", intValue);
        }

        var lbl_Num = _finder.GetElement<UILabel>("lbl_Num");
        if (lbl_Num)
        {
            lbl_Num.text = value;
        }
    }
}
