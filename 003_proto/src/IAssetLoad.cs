/*
 * Contract for loading named assets from one bundle; it returns an IEnumerator, so it can run as a
 * Unity coroutine, and reports through a loosely typed Delegate.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 加载资源接口
/// </summary>
public interface IAssetLoad
{
    IEnumerator LoadAssetTask(string bundleName, string[] assetNames,System.Delegate callback);
}
