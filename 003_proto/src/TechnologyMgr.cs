/*
 * Caches city technology records in two maps: CityTechnology is keyed by research position and
 * cityTechnology by technology id. AddTechInfo fills both maps, and the lookups read one or the
 * other. IsDevelopedTech compares a technology's configured position and level with the cached
 * record at that position.
 */
using System.Collections.Generic;

/// <summary>
/// 城内科技
/// </summary>
public class TechnologyMgr
{
    public Dictionary<int, CityTechInfo> CityTechnology = new Dictionary<int, CityTechInfo>();
    public Dictionary<int, CityTechInfo> cityTechnology = new Dictionary<int, CityTechInfo>(); 

    public TechnologyMgr()
    {
        
    }

    /// <summary>
    /// 添加科技信息
    /// </summary>
    /// <param name="tInfo"></param>
    public void AddTechInfo(CityTechInfo tInfo)
    {
        // An existing record at the position is updated in place, but the id map below stores the
        // passed object. For a known position the two maps can therefore hold different instances.
        if (CityTechnology.ContainsKey(tInfo.PosNum))
        {
            CityTechnology[tInfo.PosNum].UpdateInfo(tInfo);
        }
        else
        {
            CityTechnology.Add(tInfo.PosNum, tInfo);
        }
        cityTechnology[tInfo.ID] = tInfo;
    }

    /// <summary>
    /// 获取科技信息
    /// </summary>
    /// <param name="posNum"></param>
    /// <returns></returns>
    public CityTechInfo GetCityTechInfo(int posNum)
    {
        CityTechInfo tInfo = null;
        // Position 0 is treated as no position and yields null.
        if (posNum == 0)
        {
            return tInfo;
        }
        if (CityTechnology.ContainsKey(posNum))
        {
            tInfo = CityTechnology[posNum];
        }        
        return tInfo;
    }

    /// <summary>
    /// 获取科技信息
    /// </summary>
    /// <param name="techId"></param>
    /// <returns></returns>
    public CityTechInfo GetCityTechInfoById(int techId)
    {
        CityTechInfo info = null;
        cityTechnology.TryGetValue(techId, out info);
        return info;
    }

    /// <summary>
    /// 刷新科技信息
    /// </summary>
    public void RefreshCurTechInfo()
    {
        NetMgr.Instance.UINetCastleMsg.showPop = true;
        NetMgr.Instance.UINetCastleMsg.Send_Get_TechnologyInfo_Request(DataMgr.Instance.UserData.UserId);
    }

    /// <summary>
    /// 是否研发  通过科技id来判断  不要再运行时取因为会出现刷新时取出的是过时数据
    /// </summary>
    /// <param name="techId"></param>
    /// <returns></returns>
    public bool IsDevelopedTech(int techId)
    {
        bool isdeveloped = false;
        int posTarget = int.Parse(ConfigMgr.Instance.getValue(techId, "position", "Research"));
        int levelTarget = int.Parse(ConfigMgr.Instance.getValue(techId, "level", "Research"));

        // With ReseState 0 the cached level must exceed the target level; in any other state,
        // reaching it is enough. Example: target 3 with cached level 3 gives false when ReseState
        // is 0 and true otherwise. A position with no record gives false.
        if (CityTechnology.ContainsKey(posTarget))
        {
            if (CityTechnology[posTarget].ReseState == 0)
            {
                if (levelTarget < CityTechnology[posTarget].Level)
                {
                    isdeveloped = true;
                }
            }
            else
            {
                if (levelTarget <= CityTechnology[posTarget].Level)
                {
                    isdeveloped = true;
                }
            }
        }
        return isdeveloped;
    }
}
