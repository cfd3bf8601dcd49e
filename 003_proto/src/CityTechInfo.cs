using UnityEngine;

/// <summary>
/// 主城科技数据
/// </summary>
public class CityTechInfo
{
    //ID
    public int ID;
    //所在位置
    public int PosNum;
    //开启的等级
    public int Level;
    //所属城堡
    public int ReseCity;
    //研究状态
    public int ReseState;

    public CityTechInfo()
    {

    }
    /// <summary>
    /// 主城科技数据构造
    /// </summary>
    /// <param name="techID"></param>
    /// <param name="cityId"></param>
    /// <param name="state"></param>
    public CityTechInfo(int techID, int cityId,int state)
    {
        ID = techID;
        ReseCity = cityId;
        ReseState = state;
        PosNum = int.Parse(ConfigMgr.Instance.getValue(techID, "position", "Research"));
        Level = int.Parse(ConfigMgr.Instance.getValue(techID, "level", "Research"));
    }

    /// <summary>
    /// 科技更改
    /// </summary>
    /// <param name="cInfo"></param>
    public void UpdateInfo(CityTechInfo cInfo)
    {
        ID = cInfo.ID;
        Level = cInfo.Level;
        ReseCity = cInfo.ReseCity;
        ReseState = cInfo.ReseState;
    } 
}
