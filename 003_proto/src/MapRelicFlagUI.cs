/*
 * A relic flag that sets the template's icon from the relic id and its background from the relic
 * level. It then instantiates the RelicIcon template, parents it under the map label root and
 * makes it follow Target.
 */
using UnityEngine;

/// <summary>
/// 圣物标识UI
/// </summary>
public class MapRelicFlagUI : MapFlagUI<MapRelicData>
{
	#region 字段
	private UISprite _icon;
	private UISprite _bg;
	#endregion

	#region 构造方法
    public MapRelicFlagUI(Transform target)
        : base(target, "RelicIcon")
	
	{
		
	}
	#endregion

	#region 重写
	protected override void Init()
	{
		_icon = Prefab.FindChild("icon").GetComponent<UISprite>();
		_bg = Prefab.FindChild("Bg").GetComponent<UISprite>();
	}

    protected override void DoSetInfo(MapRelicData uicast)
	{
	    // Sprites are set on the template before instantiating, so this order has to stay.
	    _icon.spriteName = uicast.RelicId.Get_Relic_Type_Icon_string("icon");
	    _bg.spriteName = uicast.Level.Get_Relic_Level_Bg_string();
        Go = Prefab.InstantiateObj();
        UIUsefulTool.SetGridChild(Go.transform, KindomMapLabelRoot, 15, true);
        Go.transform.localRotation = Quaternion.Euler(45, 0, 0);
        Go.gameObject.AddComponent<Follow_Targert>().target = Target;
	}
	#endregion
}
