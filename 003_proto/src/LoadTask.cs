/*
 * Describes one pending asset bundle load: the bundle name, optional asset names and an untyped
 * callback, all fixed at construction, plus a settable temporary flag.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

internal class LoadTask
{
    private readonly Delegate _mCallback = null;

    /// AssetBundle 名称
    private readonly string _mBundleName;

    /// 资源名称
    private readonly string[] _mAssetNames;

    public LoadTask(string bundleName, string[] assetNames, Delegate callback)
    {
        _mBundleName = bundleName;
        _mAssetNames = assetNames;
        _mCallback = callback;
    }

    /// <summary>
    /// This form leaves AssetNames null, so readers of that array must handle null.
    /// </summary>
    public LoadTask(string bundleName, Delegate callback)
    {
        _mBundleName = bundleName;
        _mCallback = callback;
    }

    public string BundleName
    {
        get { return _mBundleName; }
    }

    public string[] AssetNames
    {
        get { return _mAssetNames; }
    }

    public Delegate Callback
    {
        get { return _mCallback; }
    }

    public bool IsTempTask { get; set; }
}
