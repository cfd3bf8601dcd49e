/*
 * Pairs a loaded AssetBundle with a last-used time, stamped from Time.time when the wrapper is
 * created.
 */
using UnityEngine;

/// 包实力
/// 记录包加载时间
internal class BundleInstance
{
    private AssetBundle _mInstance;

    public BundleInstance(AssetBundle bundle)
    {
        _mInstance = bundle;
        LastUsedTime = Time.time;
    }

    public AssetBundle Instance
    {
        get { return _mInstance; }
        set { _mInstance = value; }
    }

    /// 记录上次使用时间,用于定时器回收 
    public float LastUsedTime { get; set; }

    public void Unload()
    {
        if (_mInstance != null)
        {
            // false frees only the bundle itself and keeps assets already loaded from it; nulling
            // the field makes repeat calls do nothing.
            _mInstance.Unload(false);
            _mInstance = null;
        }
    }
}
