/*
 * Lists alliance attribute rows from the union_information config and fills in their values from
 * the server. OnEnable rebuilds the rows and sends one request for the ids it kept. The reply
 * arrives as a UNION_ATTRIBUTE event that SetPartInfo handles, matching values to rows by the id
 * and value type stored in each row's object name. The listener is added in Awake and removed in
 * OnDestroy, and Leagueid must be set before the object is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;

public class UIAllianceAttributeStat : MonoBehaviour
{
    private Transform _tabItem;
    private Transform _infoItem;
    private List<Transform> _unionList;
    private UITable _grid;

    public int Leagueid = 0;

    protected void Awake()
    {
        _tabItem = transform.Find("Title");
        _infoItem = transform.Find("Info");
        _grid = transform.Find("view/grid").GetComponent<UITable>();
        EventMgr.Instance.AddEventListener<Dictionary<int, attr_info>>(EventID.UNION_ATTRIBUTE, SetPartInfo);
    }

    protected void OnEnable()
    {
        SetBottomInfo();
    }

    protected void OnDestroy()
    {
        EventMgr.Instance.RemoveEventListener<Dictionary<int, attr_info>>(EventID.UNION_ATTRIBUTE, SetPartInfo);
    }

    private void SetBottomInfo()
    {
        Dictionary<string, Dictionary<string, string>> infoTable = ConfigMgr.Instance.getTable("union_information");

        List<string> indexList = new List<string>(infoTable.Keys);
        string tabType = string.Empty;
        Transform tab = null;
        // Clears earlier rows so re-enabling does not duplicate them, and resets the list that
        // SetPartInfo walks.
        UnityCommon.RemoveAllChild(_grid.transform);
        _unionList = new List<Transform>();
        List<int> partInfo = new List<int>();

        for (int i = 0; i < indexList.Count; i++)
        {
            Dictionary<string, string> info = infoTable[indexList[i]];
            // Target 1 rows always show. Target 2 shows only when Leagueid is the player's own
            // league, and target 3 only when it equals the player's user id; any other target
            // shows.
            if (info["target"] != "1")
            {
                if (info["target"] == "2" && Leagueid != DataMgr.Instance.LeagueData.SelfLeagueID)
                {
                    continue;
                }

                if (info["target"] == "3" && Leagueid != DataMgr.Instance.UserData.UserId)
                {
                    continue;
                }
            }

            // A header is added whenever the type differs from the previous row's, so rows of one
            // type share a header only if they are adjacent in the table's key order.
            if (tabType == string.Empty || tabType != info["type"])
            {
                tabType = info["type"];
                tab = _tabItem.InstantiateObj();
                tab.transform.Find("Label").GetComponent<UILabel>().text = I18N.T(info["key_type_name"]);
                tab.transform.SetParent(_grid.transform, false);
            }

            if (tab != null)
            {
                var item = _infoItem.InstantiateObj();
                // The name encodes the config id and value_type for SetPartInfo, e.g. 12_1#3 for
                // id 12, an int32 value and property type 3.
                item.name = string.Format("{0}_{1}", indexList[i], info["value_type"]);
                item.transform.Find("Label").GetComponent<UILabel>().text = string.Format("{0}：", I18N.T(info["key_name"]));
                item.transform.SetParent(_grid.transform, false);
                _unionList.Add(item.transform);
                partInfo.Add(int.Parse(indexList[i]));
            }
        }

        // No request is sent when every row was filtered out.
        if (partInfo.Count > 0)
        {
            NetMgr.Instance.NetMsgAllianceCastle.Send_League_Attribute_Request(Leagueid, partInfo);
        }
    }

    private void SetPartInfo(CoreEvent<Dictionary<int, attr_info>> e)
    {
        if (e.Data == null)
        {
            return;
        }

        var data = e.Data;

        if (data != null)
        {
            // Reset for each row, so a row without "#" shows a plain value.
            int propertyType = 0;
            for (int i = 0; i < _unionList.Count; i++)
            {
                propertyType = 0;
                Transform item = _unionList[i];
                string partInfoType = item.name;
                // Takes the id before the first underscore; rows whose id is absent from the reply
                // keep their previous text.
                int infoid = int.Parse(partInfoType.Substring(0, partInfoType.IndexOf('_')));
                if (data.ContainsKey(infoid))
                {
                    partInfoType = partInfoType.Substring(partInfoType.IndexOf('_') + 1);
                    if (partInfoType.Contains("#"))
                    {
                        propertyType = int.Parse(partInfoType.Substring(partInfoType.IndexOf('#') + 1));
                        partInfoType = partInfoType.Substring(0, partInfoType.IndexOf('#'));
                    }
                    // Value types 1 to 4 pick the int32, int64, float or string field of the
                    // reply.
                    switch (partInfoType)
                    {
                        case "1":
                            {
                                partInfoType = data[infoid].int32value.ToString();
                            }
                            break;
                        case "2":
                            {
                                partInfoType = data[infoid].int64value.ToString();
                            }
                            break;

                        case "3":
                            {
                                partInfoType = data[infoid].floatvalue.ToString();
                            }
                            break;

                        case "4":
                            {
                                partInfoType = data[infoid].stringvalue;
                            }
                            break;
                    }
                    // Values that do not parse as an integer, such as fractional floats or text,
                    // are shown as received.
                    int tempValue;
                    if (!int.TryParse(partInfoType, out tempValue))
                    {
                        item.Find("lbl_Num").GetComponent<UILabel>().text = partInfoType;
                        continue;
                    }
                    // Property type 0 shows the number and 1 appends %. Higher types scale the
                    // value, e.g. 250 with type 3 gives 250/100*2 = 5%.
                    if (propertyType < 1)
                    {
                        partInfoType = tempValue.ToString();
                    }
                    else if (propertyType == 1)
                    {
                        partInfoType = string.Format("{0}%", tempValue);
                    }
                    else if (propertyType > 1)
                    {
                        partInfoType = string.Format("{0}%", (tempValue / 100f) * (propertyType - 1));
                    }
                    // This parse succeeds only for plain values without %, so only those get
                    // thousand separators, e.g. 12345 becomes 12,345.
                    if (int.TryParse(partInfoType, out tempValue))
                    {
                        partInfoType = string.Format("{0:N0}", tempValue);
                    }
                    item.Find("lbl_Num").GetComponent<UILabel>().text = partInfoType;
                }
            }
        }
        _grid.Reposition();
    }
}
