/*
 * Abstract base for map label UIs that keep the Transform passed in as their Target.
 */
using UnityEngine;

/// <summary>
/// 不在地图或者缩略地图上，在主城等地方使用。
/// 地图标识UI
/// </summary>
public abstract class MapFlagUI<T> : MapBaseUI<T> where T: MapDataBase
{
	#region 字段
	protected Transform Target;
	#endregion

	#region 构造方法
	protected MapFlagUI(Transform target, string name)
		: base(name)
	
	{
		Target = target;
	}
	#endregion
}
