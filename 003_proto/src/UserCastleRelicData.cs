using System.Collections.Generic;
using proto.new_message;

/// <summary>
/// A castle's relics: the ones it owns (RelicInfos), the ones worshipped in the cloister slots
/// (OblationRelics) and the ones that vanished at the last worship reply. Three worshipped relics
/// form a set; its bonus row in relic_com_attribute is the summed relic level (3 to 18) and its
/// column is "c1" followed by the count of each relic type 1 to 3.
/// </summary>
public class UserCastleRelicData
{
    private readonly UserCastleInfo _castle;

    public UserCastleRelicData(UserCastleInfo castle)
    {
        _castle = castle;
        RelicInfos = new List<CityRelicInfo>();
        OblationRelics = new List<UserRelicPosInfo>();
        DisappearRelics = new List<UserRelicPosInfo>();
    }

    public List<CityRelicInfo> RelicInfos { get; private set; }

    public List<UserRelicPosInfo> OblationRelics { get; private set; }

    public List<UserRelicPosInfo> DisappearRelics { get; private set; }

    public void UpdateRelicInfos(List<CityRelicInfo> relics)
    {
        RelicInfos.Clear();
        RelicInfos.AddRange(relics);
    }

    /// <summary>
    /// Highest relic level first; of equal level, the one that runs out first.
    /// </summary>
    public void SortRelicInfos()
    {
        RelicInfos.Sort((a, b) =>
        {
            int lv = RelicLevel((int)b.relic_id).CompareTo(RelicLevel((int)a.relic_id));
            return lv != 0 ? lv : a.end_time.CompareTo(b.end_time);
        });
    }

    public void UpdateOblationRelics(List<RelicPosInfo> posList)
    {
        OblationRelics.Clear();
        for (int i = 0; i < posList.Count; i++)
        {
            OblationRelics.Add(new UserRelicPosInfo(posList[i]));
        }
    }

    public void UpdateDisappearRelics(List<RelicPosInfo> posList)
    {
        DisappearRelics.Clear();
        for (int i = 0; i < posList.Count; i++)
        {
            DisappearRelics.Add(new UserRelicPosInfo(posList[i]));
        }
    }

    /// <summary>
    /// Takes a relic whose time ran out off its slot.
    /// </summary>
    public void RemoveOblationRelic(UserRelicPosInfo info)
    {
        if (info == null) return;
        OblationRelics.RemoveAll(x => x.relic_pos == info.relic_pos && x.this_id == info.this_id);
    }

    /// <summary>
    /// Config relic id of an owned relic instance; 0 when the castle does not own it.
    /// </summary>
    public int GetRelicId(int insId)
    {
        var relic = RelicInfos.Find(x => x.this_id == (uint)insId);
        return relic == null ? 0 : (int)relic.relic_id;
    }

    /// <summary>
    /// Seconds the worshipped set still lasts: the shortest time left of its relics, 0 with none.
    /// </summary>
    public int GetRelicGroupTime()
    {
        int min = -1;
        for (int i = 0; i < OblationRelics.Count; i++)
        {
            if (OblationRelics[i].this_id == 0) continue;
            int time = OblationRelics[i].GetRelicsTime();
            if (min < 0 || time < min) min = time;
        }
        return min < 0 ? 0 : min;
    }

    /// <summary>
    /// Shortest time left of the worshipped relics, for the main-screen bar.
    /// </summary>
    public int MinTime
    {
        get { return GetRelicGroupTime(); }
    }

    /// <summary>
    /// Row of the worshipped set in relic_com_attribute; 0 when the relics form no set.
    /// </summary>
    public int GetRelicGroupLevel()
    {
        string field;
        return GroupOf(OblationRelics, out field);
    }

    /// <summary>
    /// Column of the worshipped set in relic_com_attribute; empty when the relics form no set.
    /// </summary>
    public string RelicGroupField
    {
        get
        {
            string field;
            GroupOf(OblationRelics, out field);
            return field;
        }
    }

    public string GetRelicGroupTitle()
    {
        return GetRelicGroupTitle(OblationRelics);
    }

    /// <summary>
    /// The set level shown with the set, as "Lv.9"; empty when the relics form no set.
    /// </summary>
    public string GetRelicGroupTitle(List<UserRelicPosInfo> relics)
    {
        string field;
        int level = GroupOf(relics, out field);
        return level > 0 ? string.Format("Lv.{0}", level) : string.Empty;
    }

    /// <summary>
    /// True when the castle owns a relic with time left that is in no slot.
    /// </summary>
    public bool HasNoUse
    {
        get
        {
            int now = (int)DateTimeUtil.ServerTime;
            return RelicInfos.Exists(r => r.end_time > now && !OblationRelics.Exists(x => x.this_id == r.this_id));
        }
    }

    /// <summary>
    /// True when a slot the cloister level has unlocked holds no relic.
    /// </summary>
    public bool HasEmptyPos
    {
        get
        {
            int cloisterLv = _castle.BuildData.GetHighestLvByBuildType(BuildingType.btype_cloister);
            foreach (var unlock in DataMgr.Instance.UnlockPosLevelData)
            {
                if (unlock.Key <= 0 || unlock.Value > cloisterLv) continue;
                if (!OblationRelics.Exists(x => x.relic_pos == unlock.Key && x.this_id != 0)) return true;
            }
            return false;
        }
    }

    private static int RelicLevel(int relicId)
    {
        int lv;
        int.TryParse(ConfigMgr.Instance.getValue(relicId, "level", "relic_attribute"), out lv);
        return lv;
    }

    private static int GroupOf(List<UserRelicPosInfo> relics, out string field)
    {
        field = string.Empty;
        int level = 0;
        var types = new int[3];
        int typed = 0;
        for (int i = 0; i < relics.Count; i++)
        {
            int relicId = relics[i].RelicId;
            if (relics[i].this_id == 0 || relicId == 0) continue;
            level += RelicLevel(relicId);
            int type;
            if (int.TryParse(ConfigMgr.Instance.getValue(relicId, "type", "relic_attribute"), out type) && type >= 1 && type <= 3)
            {
                types[type - 1]++;
                typed++;
            }
        }
        if (level < 3 || level > 18 || typed != 3)
        {
            return 0;
        }
        field = string.Format("c1{0}{1}{2}", types[0], types[1], types[2]);
        return level;
    }
}
