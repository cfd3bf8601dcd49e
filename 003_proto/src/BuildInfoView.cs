/*
 * Builds the building-picker icons for the current castle from the "city_building" config table.
 * InstContent runs RechangeData first, which sorts table rows into three dictionaries keyed by row
 * key and holding icon names. It then runs CreatBuildIcon, which clones m_BuildIcon once per entry
 * into a matching grid: single outer buildings in TopPart_TopGrid, repeatable outer buildings in
 * TopPart_bottomGrid, inner buildings in Bottom_Grid. Each clone goes through CheckBuildIsCreat,
 * which pushes the castle's existing buildings and their counts into it.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuildInfoView : MonoBehaviour
{

    public GameObject TopPart_TopGrid;
    public GameObject TopPart_bottomGrid;
    public GameObject Bottom_Grid;
    public GameObject m_BuildIcon;
    //所有建筑id
    Dictionary<int, string> BuildIDByType = new Dictionary<int, string>();
    //外城建筑
    Dictionary<int, string> OutsideType = new Dictionary<int, string>();
    //外城多次建筑
    Dictionary<int, string> OutsideType_multi = new Dictionary<int, string>();
    //內城建筑
    Dictionary<int, string> InutsideByType = new Dictionary<int, string>();

    /// <summary>
    /// The order matters, because CreatBuildIcon only reads the dictionaries that RechangeData has
    /// just filled.
    /// </summary>
    public void InstContent()
    {
        RechangeData();
        CreatBuildIcon();

    }

    public void RechangeData()
    {
        // Clearing first lets repeated calls rebuild the groups from the current table and castle
        // instead of adding duplicates.
        BuildIDByType.Clear();
        OutsideType.Clear();
        OutsideType_multi.Clear();
        InutsideByType.Clear();

        foreach (var row in ConfigMgr.Instance.getTable("city_building"))
        {
            int buildType = int.Parse(row.Value["buildingtype"]);
            // Only the first row seen for each building type is kept, so later rows with the same
            // buildingtype never reach the icon groups.
            if (BuildIDByType.ContainsKey(buildType))
            {
                continue;
            }
            BuildIDByType.Add(buildType, row.Key);
        }

        // From here the groups are keyed by the kept row key parsed as an int, not by building
        // type, and store the row's icon name. CreatBuildIcon turns that key back into a string to
        // reread the same row.
        foreach (var item in BuildIDByType)
        {
            int isInSide = int.Parse(ConfigMgr.Instance.getTable("city_building")[item.Value]["outside"]);
            int maxNum = int.Parse(ConfigMgr.Instance.getTable("city_building")[item.Value]["maxnum"]);
            int buildType = int.Parse(item.Value);
            string icon = ConfigMgr.Instance.getTable("city_building")[item.Value]["icon"];
            int race_id = int.Parse(ConfigMgr.Instance.getTable("city_building")[item.Value]["race"]);

            // Rows with outside 0 are split by maxnum: exactly 1 goes to the single group,
            // anything else to the repeatable group.
            if (isInSide == 0)      //外城
            {
                if (maxNum == 1)    //单次建筑
                {
                    if (race_id == 0)//不区分种族
                    {
                        OutsideType.Add(buildType, icon);
                    }
                    else
                    {
                        // A race-specific single building is kept only when its race matches the
                        // castle behind DataMgr.CCastleGuid. Otherwise it is silently dropped.
                        if (race_id == (int)DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Race)
                        {
                            OutsideType.Add(buildType, icon);
                        }
                    }
                }
                else
                {
                    // Repeatable outer buildings skip the race check entirely.
                    OutsideType_multi.Add(buildType, icon);
                }
            }

            // A row whose outside value is neither 0 nor 1 lands in no group and gets no icon.
            if (isInSide == 1)    //內城
            {
                InutsideByType.Add(buildType, icon);
            }
        }
    }

    /// <summary>
    /// Without a template nothing is built. A failed clone stops only its own group's loop, and the
    /// next group still runs.
    /// </summary>
    public void CreatBuildIcon()
    {
        //外城单次建筑
        if (m_BuildIcon == null)
        {
            Log.ETag("build", "m_BuildIcon is null");
            return;
        }
        foreach (var item in OutsideType)
        {
            Transform tempG = m_BuildIcon.transform.InstantiateObj();
            if (tempG == null)
            {
                Log.ETag("build", "OutsideType m_BuildIcon ins fail");
                break;
            }
            tempG.parent = TopPart_TopGrid.transform;
            tempG.localPosition = Vector3.zero;
            tempG.localScale = Vector3.one;
            // item.Key is the row key stored by RechangeData, so this lookup returns the same row
            // the icon name came from.
            string buildName = ConfigMgr.Instance.getTable("city_building")[item.Key.ToString()]["key_name"];
            BuildIcon BI = tempG.GetComponent<BuildIcon>();
            BI.SetIconSp(item.Value,false, I18N.T(buildName));
            // The icon's buildType comes from the row's buildingtype column, not from the
            // dictionary key.
            int buildType = int.Parse(ConfigMgr.Instance.getTable("city_building")[item.Key.ToString()]["buildingtype"]);
            BI.buildType = buildType;
            // Single outer buildings pass false so no count is requested. The repeatable and inner
            // groups below pass true.
            CheckBuildIsCreat(BI, false);
            
        }

        //外城多次建筑
        foreach (var item in OutsideType_multi)
        {
            Transform tempG = m_BuildIcon.transform.InstantiateObj();
            if (tempG == null)
            {
                Log.ETag("build", "OutsideType_multi m_BuildIcon ins fail");
                break;
            }
            tempG.parent = TopPart_bottomGrid.transform;
            tempG.localPosition = Vector3.zero;
            tempG.localScale = Vector3.one;
            string buildName = ConfigMgr.Instance.getTable("city_building")[item.Key.ToString()]["key_name"];
            BuildIcon BI = tempG.GetComponent<BuildIcon>();
            BI.SetIconSp(item.Value,false, I18N.T(buildName));
            int buildType = int.Parse(ConfigMgr.Instance.getTable("city_building")[item.Key.ToString()]["buildingtype"]);
            BI.buildType = buildType;

            CheckBuildIsCreat(BI, true);

        }

        //內城建筑
        foreach (var item in InutsideByType)
        {
            Transform tempG = m_BuildIcon.transform.InstantiateObj();
            if (tempG == null)
            {
                Log.ETag("build", "InutsideByType m_BuildIcon ins fail");
                break;
            }

            tempG.parent = Bottom_Grid.transform;
            tempG.localPosition = Vector3.zero;
            tempG.localScale = Vector3.one;
            string buildName = ConfigMgr.Instance.getTable("city_building")[item.Key.ToString()]["key_name"];
            BuildIcon BI = tempG.GetComponent<BuildIcon>();
            BI.SetIconSp(item.Value,false, I18N.T(buildName));
            int buildType = int.Parse(ConfigMgr.Instance.getTable("city_building")[item.Key.ToString()]["buildingtype"]);
            BI.buildType = buildType;
            CheckBuildIsCreat(BI, true);
            
        }
    }

    /// <summary>
    /// Works on the castle from TownHallMgr.Instance.Castle.GUID. For each existing building, it
    /// passes that building's type, the show-count flag and the total of that type to the icon. A
    /// type with several buildings is reported once per building, each time with the same total.
    /// </summary>
    private void CheckBuildIsCreat(BuildIcon tempBI, bool isShowNUM)
    {
        List<CityBuildInfo> tempList = DataMgr.Instance.GetCityBuildList(TownHallMgr.Instance.Castle.GUID);
        
        for (int i = 0; i < tempList.Count; i++)
        {
           int tempNUm = DataMgr.Instance.GetCityBuildCountByType(TownHallMgr.Instance.Castle.GUID, tempList[i].BuildType);
           tempBI.setSpritColor((int)(tempList[i].BuildType), isShowNUM, tempNUm);
        }
    }


	void Start () {
	}
	
	void Update () {
	}
}
