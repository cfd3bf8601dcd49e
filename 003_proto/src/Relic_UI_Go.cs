/*
 * Places a relic point label on the kingdom map. Its background comes from the relic level. Its
 * icon comes from the relic id, or from KindomSceneMgr.Set_Relic_Icon when a march of type
 * excavate_relic_stay targets the cell. The instance is registered with KindomSceneMgr under the
 * grid position and that march's id, or 0 when there is no such march.
 */
using UnityEngine;

/// <summary>
/// 圣物点UI
/// </summary>
public class Relic_UI_Go : MapBaseUI<MapCellData>, IMapUiSet
{
	#region 字段
	private UISprite _bg;
	#endregion

	#region 构造方法
	public Relic_UI_Go()
		: base("RelicTag")
	
	{
		
	}
	#endregion

	#region 属性
    public Transform Go { get { return base.Go; }
						  set { base.Go = value; } }
	#endregion

	#region 重写
	protected override void Init()
	{
		if (Prefab != null)
		{
			_bg = Prefab.FindChild("Bg").GetComponent<UISprite>();
		}
		else
		{
			Log.E("没有找到圣物预置");
		}
	}

    public void SetInfo(MapDataBase data)
	{
        MapCellData cellData = data as MapCellData;
        if (cellData != null)
		{
			base.SetInfo(cellData);

		}
		else
		{
            Log.ETag("map", "type exception except {0} actual {1}", typeof(MapCellData).Name,
            data.GetType().Name);
		}

	}

    protected override void DoSetInfo(MapCellData uicast)
	{
        int marchId = 0;
        marchinfo tempInfo = DataMgr.Instance.GetmarchInfoByTargetPos(uicast.GridPos, march_Type.excavate_relic_stay);
        if (tempInfo != null)
        {
            marchId = tempInfo.marchID;
        }
      

        
        // The background is set on the template before instantiating so the new instance uses it.
        _bg.spriteName = uicast.m_Relic_Level.Get_Relic_Level_Bg_string();
        Go = Prefab.InstantiateObj();
        UIUsefulTool.SetGridChild(Go, KindomMapLabelRoot, 15, true);
        Go.localRotation = Quaternion.Euler(45, 0, 0);
        UISprite mIcon = Go.FindChild("icon").GetComponent<UISprite>();
        if (tempInfo == null)
        {
            // Without a digging march, the icon sits at this fixed local offset and shows the
            // relic type icon.
            mIcon.transform.localPosition =new Vector3(-20,204,-97); 
            mIcon.spriteName = uicast.m_Relic_id.Get_Relic_Type_Icon_string("icon");
        }
        else
        {
            KindomSceneMgr.Instance.Set_Relic_Icon(uicast.GridPos, Go, marchId);
        }
        Log.DTag("march", "添加圣物UI,坐标({0},{1}),marchId:{2}", uicast.GridPos.x, uicast.GridPos.y, marchId);
        KindomSceneMgr.Instance.Add_build_info(uicast.GridPos, this, marchId);

	    Go.position = uicast.Pos;
    }
	#endregion
}
