/*
 * Contract with a hook that shows an effect for a CityBuildInfo, plus its own Dispose method,
 * since the interface does not extend IDisposable.
 */
using UnityEngine;

/// <summary>
/// 用于实现土地上的建筑升级开始后和升级结束后的一些功能接口
/// </summary>
public interface ILandBuild
{
   void ShowEffect(CityBuildInfo info);

    void Dispose();

}
