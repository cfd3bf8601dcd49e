/*
 * Parses equipment extension JSON with LitJson into a hole count and a list of gem slots, logging
 * under the gem tag when a key is absent.
 */
using System.Collections.Generic;
using LitJson;

/// <summary>
/// {"max_hole" : 2, "gem_info" : [{"pos" : 0 ,"gem_id" : 14000}, {"pos" : 1 ,"gem_id" : 14010}]}
/// </summary>
public class EquipmentInfoExtendData
{
    public readonly List<GemInfo> Infos;

    public EquipmentInfoExtendData(string json)
    {
        // On null or empty input the constructor returns early, so Infos stays null and MaxHole
        // stays 0; callers must check Infos before iterating.
        if (string.IsNullOrEmpty(json))
        {
            Log.ETag("gem", "the extend info is empty");
            return;
        }
        JsonData data = JsonMapper.ToObject(json);
        if (data.Contains("max_hole"))
        {
            MaxHole = int.Parse(data["max_hole"].ToString());
        }
        else
        {
            Log.ETag("gem", "does not contains max_hole {0}", json);
        }
        // Once the JSON has parsed, Infos is non-null even when gem_info is absent, in which case
        // it is an empty list.
        Infos = new List<GemInfo>();
        if (data.Contains("gem_info"))
        {
            JsonData gems = data["gem_info"];
            for (int i = 0, imax = gems.Count; i < imax; ++i)
            {
                JsonData gemInfo = gems[i];
                // Each entry's pos goes to the GemInfo constructor and gem_id to GemId; both are
                // read as text and passed to int.Parse, so a non-numeric value throws.
                Infos.Add(new GemInfo(int.Parse(gemInfo["pos"].ToString()))
                              {
                                  GemId = int.Parse(gemInfo["gem_id"].ToString())
                              });
            }
        }
        else
        {
            Log.ETag("gem", "does not contains gem_info {0}", json);
        }
    }

    public int MaxHole { get; private set; }
}
