/*
 * Links a city building to the SelectLand that holds it and drives that land's resource tip. The
 * constructor and UpDateCityResObj register this object and the tip group on the land; ShowTip
 * starts a coroutine that, every three frames, shows or hides the land tip according to the
 * workshop's last update time until Dispose stops it.
 */
using System;
using System.Collections;
using UnityEngine;

public class CityResObj
{
    private bool _disposed;

    public CityResObj(CityBuildInfo build, BuildingType type, ResObjTipGroup group)
    {
        BuildInfo = build;
        // The land is the SelectLand component on the building object's parent; if none is found,
        // registration and landID are skipped.
        if (build != null && build.BuildObj && build.BuildObj.parent)
            Land = build.BuildObj.parent.GetComponent<SelectLand>();
        Type = type;
        if (Land)
        {
            Land.Group = group;
            Land.ResObj = this;
            landID = Land.GetLandID();
        }
    }

    public SelectLand Land { get; private set; }
    public BuildingType Type { get; private set; }
    public CityBuildInfo BuildInfo { get; set; }
    public int landID { get; set; }

    public void UpDateCityResObj(CityBuildInfo build, BuildingType type, ResObjTipGroup group)
    {
        BuildInfo = build;
        if (build != null && build.BuildObj && build.BuildObj.parent)
            Land = build.BuildObj.parent.GetComponent<SelectLand>();
        Type = type;
        if (Land)
        {
            Land.Group = group;
            Land.ResObj = this;
            landID = Land.GetLandID();
        }
    }

    public void Dispose()
    {
        _disposed = true;
    }

    private bool _isShow;

    public void ShowTip(MagicWorkshopRes res)
    {
        // _isShow is never cleared, so only the first call starts a coroutine.
        if (_isShow)
            return;
        _isShow = true;
        GameMgr.Instance.StartCoroutine(EnumShowTip(res));
    }

    private IEnumerator EnumShowTip(MagicWorkshopRes res)
    {
        while (true)
        {
            if (_disposed)
            {
                HideTip();
                break;
            }
            // The tip shows only once the time since WorkshopUpdateTime exceeds
            // WorkshopRefreshTime: update time 1000 and refresh 600 hide it at server time 1500
            // (500 elapsed) and show it at 1700 (700 elapsed).
            if (res == null || res.Data == null || res.Data.WorkshopUpdateTime <= 0 || ((int)DateTimeUtil.ServerTime - res.Data.WorkshopUpdateTime) <= DataMgr.Instance.UserData.WorkshopRefreshTime)
            {
                HideTip();
            }
            else if (BuildInfo.BuildObj == null)
            {
                // Dispose only sets the flag; the next pass hides the tip and ends the loop.
                Dispose();
            }
            else
            {
                ShowTip(new Vector3(1820, 4900, 0), DataMgr.CCastleGuid, Type);
            }
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
        }
    }

    public void ShowWorkshopTip(bool hasItem)
    {
        if (!hasItem)
            HideTip();
        else
            Land.ShowTip(new Vector3(3500, 15000, 0), DataMgr.CCastleGuid, Type);
    }

    private void ShowTip(Vector3 offset, int cityid, BuildingType type)
    {
        if (Land)
            Land.ShowTip(offset, cityid, type);
    }

    private void HideTip()
    {
        if (Land)
            Land.HideTip();
    }

    public void ShowReward(int value)
    {
        if (Land)
            Land.ShowReward(value);
    }


}
