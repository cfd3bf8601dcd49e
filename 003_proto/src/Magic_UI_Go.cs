/*
 * Shows a map cell's name on the kingdom map and, while its state is 0 with time left, a
 * countdown. DoSetInfo writes the name into the template, instantiates it, rebinds the time label
 * to the new instance, starts the countdown and registers the instance with KindomSceneMgr at the
 * cell's grid position with id 0. SetInfo forwards only MapCellData.
 */
using UnityEngine;
using System;

/// <summary>
/// 魔网节点UI
/// </summary>
public class Magic_UI_Go : MapBaseUI<MapCellData>, IMapUiSet
{
	#region 字段
	private UILabel _name;
    private UILabel _time;
	#endregion

	#region 构造方法
    public Magic_UI_Go(string name)
        : base(name)
	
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
            _name = Prefab.FindChild("LName").GetComponent<UILabel>();
            _time = Prefab.FindChild("LTime").GetComponent<UILabel>();
		}
		else
		{
			Log.E("没有找到魔网节点预置");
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
        // With a league tag the name reads "(TAG)Name", so tag "ABC" and name "Keep" give
        // "(ABC)Keep".
        if(!String.IsNullOrEmpty(uicast.league_tag))
        _name.text = String.Format("({0}){1}",uicast.league_tag,uicast.grid_name);
        else 
        _name.text = String.Format("{0}",uicast.grid_name);

        Go = Prefab.InstantiateObj();
        UIUsefulTool.SetGridChild(Go, KindomMapLabelRoot, 15, true);
        Go.localRotation = Quaternion.Euler(45, 0, 0);
        // From here _time is the new instance's label, not the template's.
        _time = Go.FindChild("LTime").GetComponent<UILabel>();
        if (uicast.m_state == 0 && uicast.res_lefttime > 0)
        {
            if (_time)
            {
                if (!_time.gameObject.activeSelf)
                {
                    _time.gameObject.SetActive(true);
                }
            }
            // Each call shows the remaining time and then lowers it by one in the shared
            // MapCellData. It returns false and hides the label once the state leaves 0 or no time
            // is left. Starting from 3, the label shows 3, 2 and 1, and the fourth call hides it.
            TimerMgr.Instance.AddTimer(() =>
            {
                if (_time == null)
                {
                    return false;
                }
                if (uicast == null)
                {
                    _time.gameObject.SetActive(false);
                    return false;
                }
                if (uicast.m_state != 0 || uicast.res_lefttime <= 0)
                {
                    _time.gameObject.SetActive(false);
                    return false;
                }
                _time.text = UIUsefulTool.FormatTimeStr((long)uicast.res_lefttime);
                uicast.res_lefttime--;
                return true;
            }, 0f, 1);
        }
        else
        {
            if (_time)
            {
                if (_time.gameObject.activeSelf)
                {
                    _time.gameObject.SetActive(false);
                }
            }
        }

        Go.SetMaterialRenderQueue(5000);
        KindomSceneMgr.Instance.Add_build_info(uicast.GridPos,this,0);
        
        Go.position = uicast.Pos;
    }
	#endregion
}
