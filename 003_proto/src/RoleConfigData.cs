/*
 * Supplies the player's settings string to DataMgr. A non-empty json is stored as it is, and an
 * empty one is replaced by a default built from the player_set table.
 */
using LitJson;
using Loading;
using proto.new_message;
using System.Collections.Generic;
using UnityEngine;

public class RoleConfigData : ConfigData
{
    public RoleConfigData() : base()
    {
    }

    public override bool Parse(string json)
    {
        DataMgr.Instance.RoleConfigStr = json;
        if (string.IsNullOrEmpty(json))
        {
            var Table = ConfigMgr.Instance.getTable("player_set");
            List<string> configList = new List<string>();
            for (int i = 0, max = Table.Count; i < max; i++)
            {
                configList.Add("0");
            }
            configList.Add("0");
            Dictionary<int, List<int>> dict = new Dictionary<int, List<int>>();
            foreach (var a in Table.Keys)
            {
                var item = Table[a];
                int type = int.Parse(item["type"]);

                if (!dict.ContainsKey(type))
                {
                    dict.Add(type, new List<int>());
                }
                dict[type].Add(int.Parse(a));
                // Row key k sets character k-1 to "0" when initial is 2 and to "1" otherwise, so
                // keys must run from 1 to Count+1. For example, keys 1 and 2 with initial 1 and 2
                // give "100", because the extra trailing slot stays "0".
                configList[int.Parse(a)-1] = int.Parse(item["initial"]) == 2 ? "0" : "1";
            }
            DataMgr.Instance.RoleConfigStr = string.Join(string.Empty, configList.ToArray());
        }
        return true;
    }

    public override void Dispose()
    {
        DataMgr.Instance.RoleConfigStr = string.Empty;
    }
}
