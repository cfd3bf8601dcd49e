/*
 * Instantiates the PrisonIcon template under the kingdom map label root, tilts it 45 degrees about
 * X and makes it follow Target; the camp data is not read.
 */
using UnityEngine;

/// <summary>
/// 俘虏标识UI
/// </summary>
public class MapPrisonFlagUI : MapFlagUI<MapMarchCampData>
{
	#region 构造方法
    public MapPrisonFlagUI(Transform target)
        : base(target, "PrisonIcon")
	
	{
		
	}
	#endregion

	#region 重写
	protected override void Init()
	{
	}

    protected override void DoSetInfo(MapMarchCampData uicast)
	{
        Go = Prefab.InstantiateObj();
        UIUsefulTool.SetGridChild(Go.transform, KindomMapLabelRoot, 15, true);
        Go.transform.localRotation = Quaternion.Euler(45, 0, 0);
        Go.gameObject.AddComponent<Follow_Targert>().target = Target;

	}
	#endregion
}
