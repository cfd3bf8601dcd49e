using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Burning effect on a city land (the castle plot) after the castle was attacked. The fire stays for
/// the seconds given and is then removed; Dispose removes it at once.
/// </summary>
public class LandFireEffect : IDisposable
{
    // The city's effects come from this bundle; the burning effect is the one the kingdom map
    // puts on a burning castle.
    private const string BundleName = "buildingeffect.ab";
    private const string EffectName = "FX_Burning";

    private readonly Transform _land;
    private Transform _fire;
    private bool _loading;
    private int _timerId;
    private bool _disposed;

    public LandFireEffect(Transform land)
    {
        _land = land;
    }

    /// <summary>
    /// Shows the fire for the time the current castle still burns (UserCastleInfo.LeftFireTime);
    /// with none left nothing is shown.
    /// </summary>
    public void CreateFire()
    {
        var castle = DataMgr.CurCastleInfo;
        CreateFire(castle == null ? 0 : castle.LeftFireTime);
    }

    /// <summary>
    /// Shows the fire for seconds from now. A fire already burning stays and burns until the new
    /// end.
    /// </summary>
    public void CreateFire(int seconds)
    {
        if (_disposed || _land == null || seconds <= 0)
        {
            return;
        }
        TimerUtil.ClearTimer(_timerId);
        _timerId = TimerUtil.SetCountdown(seconds, RemoveFire);
        if (_fire == null && !_loading)
        {
            _loading = true;
            AssetsMgr.Instance.GetAsset(OnFireLoaded, BundleName, EffectName);
        }
    }

    private void OnFireLoaded(List<GameObject> gos)
    {
        _loading = false;
        // The fire may have run out or been disposed while the effect was loading.
        if (_disposed || _timerId == 0 || _land == null || gos == null || gos.Count == 0 || gos[0] == null)
        {
            return;
        }
        _fire = UnityEngineExtends.InstantiateObj(gos[0].transform);
        _fire.name = EffectName;
        UIUsefulTool.SetGridChild(_fire, _land, true);
    }

    private void RemoveFire()
    {
        _timerId = 0;
        if (_fire != null)
        {
            UnityEngineExtends.DestroyObj(_fire);
            _fire = null;
        }
    }

    public void Dispose()
    {
        _disposed = true;
        TimerUtil.ClearTimer(_timerId);
        RemoveFire();
    }
}
