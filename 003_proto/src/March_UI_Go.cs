/*
 * Holds two map label classes. March_UI_Go puts a march camp's tent label on the kingdom map,
 * names it after its MarchId and registers it with KindomSceneMgr under its grid position and
 * march id. Thumbnail_Magic_UI_Go draws thumbnail-map markers. Its SetCenterKingdom builds the
 * central marker and keeps that marker's owner label in _mCenterCastel. SetKingdomAreaInfo then
 * fills in owners and adds one marker per configured area, so it has to run after
 * SetCenterKingdom.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 在地图上显示建筑动态数据
/// </summary>
public class March_UI_Go : MapBaseUI<MapMarchCampData>,IMapUiSet
{
	public March_UI_Go()
		: base("BarbackLable")
	{
		
	}

	#region 属性
    public Transform Go { get { return base.Go; }
						  set { base.Go = value; } }
	#endregion

	#region 重写
	protected override void Init()
	{
	}

    public void SetInfo(MapDataBase data)
    {
        MapMarchCampData cellData = data as MapMarchCampData;
        if (cellData != null)
        {
            base.SetInfo(cellData);

        }
        else
        {
            Log.ETag("map", "type exception except {0} actual {1}", typeof(MapMarchCampData).Name,
            data.GetType().Name);
        }
    }

    protected override void DoSetInfo(MapMarchCampData uicast)
	{
		Log.DTag("kingdom","在王国地图上放置建筑资源,资源类型:{0}",uicast.Type);
		if (Prefab != null)
		{
		    Go = Prefab.InstantiateObj();
		    UIUsefulTool.SetGridChild(Go, KindomMapLabelRoot, 15, true);
		    Go.localRotation = Quaternion.Euler(90, 0, 0);

		    // The instance is named by march id, so MarchId 1024 gives the object name "1024".
		    Go.name = uicast.MarchId + "";
		    Go.position = uicast.Pos;
		    Log.DTag("march", "添加帐篷UI,坐标({0},{1}),marchId:{2}", uicast.GridPos.x, uicast.GridPos.y, uicast.MarchId);
            KindomSceneMgr.Instance.Add_build_info(uicast.GridPos, this,uicast.MarchId);
        }
        else
        {
            Log.ETag("march", "从对象池中获取帐篷失败");
        }
        
		
	}
	#endregion
}
/// <summary>
/// 魔网节点UI
/// </summary>
public class Thumbnail_Magic_UI_Go : MapBaseUI<MapCellData>
{
    #region 字段

    private UISprite _sprite;
    private UILabel _name;
    private UILabel _owner;
    /// <summary>
    /// Starts as the central marker's Name label and, after SetCenterKingdom, ends as its owner
    /// label, which SetKingdomAreaInfo writes for area 13.
    /// </summary>
    private UILabel _mCenterCastel;

    #endregion

    #region 构造方法
    public Thumbnail_Magic_UI_Go()
        : base("Thumb_MagicNet")
    {

    }
    #endregion


    #region 重写
    protected override void Init()
    {
        if (Prefab != null)
        {
            _sprite = Prefab.FindChild("Icon").GetComponent<UISprite>();
            _name = Prefab.FindChild("Name").GetComponent<UILabel>();

            _owner = Prefab.FindChild("owner").GetComponent<UILabel>();
        }
        else
        {
            Log.E("没有找到缩略图魔网节点预置");
        }
    }

    protected override void DoSetInfo(MapCellData uicast)
    {
    }

    public void SetCenterKingdom(string name, Vector3 pos)
    {
        // The sprite is changed on the template and resized to its native size before
        // instantiating, so the new marker takes this icon.
        _sprite.spriteName = "SuoLueTu_WangGuoShengDi";
        _sprite.MakePixelPerfect();
        Go = Prefab.InstantiateObj();
        UIUsefulTool.SetGridChild(Go.transform, UIMgr.Instance.ThumbnailLabel_Root, true);
        Go.transform.position = pos;
        Transform mIcon = Go.transform.FindChild("Icon");
        mIcon.gameObject.name = name;
        mIcon.localScale = new Vector3(0.5f, 0.5f, 1);
        mIcon.localPosition = new Vector3(5, 53.5f, -25f);
        _mCenterCastel = Go.transform.FindChild("Name").GetComponent<UILabel>();
        _mCenterCastel.transform.localPosition = new Vector3(14, 150, -74.2f);
        // The text is the localized name from row 13 of map_zone_node, the same id
        // SetKingdomAreaInfo treats as the center.
        _mCenterCastel.text = I18N.T(ConfigMgr.Instance.getValue(13,"name","map_zone_node"));
        // The field is reused from here on to hold the owner label, which stays hidden until an
        // area 13 entry arrives.
        _mCenterCastel = Go.transform.FindChild("owner").GetComponent<UILabel>();
        _mCenterCastel.transform.localPosition = new Vector3(14, 6.2f, -74.2f);
        _mCenterCastel.gameObject.SetActive(false);
    }

    public void SetKingdomAreaInfo(List<Kingdom_Area_Info> list)
    {
        Dictionary<string, Dictionary<string, string>> mMagicnet_area = ConfigMgr.Instance.getTable("map_zone_node");
        for (int i = 0; i < list.Count; i++)
        {
            // Area 13 updates the central marker made by SetCenterKingdom instead of creating a
            // new one, so _mCenterCastel must already be set.
            if (list[i].area_id == 13)
            {
                if (!String.IsNullOrEmpty(list[i].league_tag))
                {
                    // The owner text is the localized map_12 template filled with "(TAG)Name", so
                    // tag "ABC" and league "North" give "(ABC)North". Without a tag, the map_13
                    // text is used instead.
                    UiExtend.SetText(_mCenterCastel, string.Format(I18N.T("map_12"), string.Format("({0}){1}", list[i].league_tag, list[i].league_name)));
                }
                else
                {
                    UiExtend.SetText(_mCenterCastel, string.Format(I18N.T("map_12"), I18N.T("map_13")));
                }
                _mCenterCastel.gameObject.SetActive(true);
            }
            else
            {
                Dictionary<string, string> mUniqueLine = ConfigMgr.Instance.getLine(list[i].area_id, "map_zone_node");
                // Areas missing from map_zone_node are skipped entirely, including the
                // ThumbnailMgr.SetAreaInfo call at the end of the loop.
                if (mUniqueLine == null)
                    continue;
                string areaname = I18N.T(mUniqueLine["name"]);
                if (!String.IsNullOrEmpty(list[i].league_tag))
                {
                    // These writes go to the labels and sprite held by
                    // UIMgr.Instance.m_Thumbnail_magicnet_go and happen before InstantiateObj
                    // below. Each area's text and icon are therefore in place when its marker is
                    // made.
                    UIMgr.Instance.m_Thumbnail_magicnet_go._owner.text = 
                        string.Format(I18N.T("map_12"), string.Format("({0}){1}", list[i].league_tag, list[i].league_name));
                }
                else
                {
                    UIMgr.Instance.m_Thumbnail_magicnet_go._owner.text =string.Format(I18N.T("map_12"),I18N.T("map_13"));
                }
                UIMgr.Instance.m_Thumbnail_magicnet_go._name.text = areaname;
                UIMgr.Instance.m_Thumbnail_magicnet_go._sprite.spriteName = mUniqueLine["pic"];
                UIMgr.Instance.m_Thumbnail_magicnet_go._sprite.MakePixelPerfect();
                Transform mObj = Prefab.InstantiateObj();
                UIUsefulTool.SetGridChild(mObj, UIMgr.Instance.ThumbnailArea_Root, true);
                string x = mUniqueLine["loc1_x"];
                string y = mUniqueLine["loc1_y"];
                string pos = string.Format("{0}_{1}", x, y);
                // loc1_x and loc1_y must be integers, because int.Parse throws on anything else
                // and the remaining areas are then not handled.
                Vector3 mTargetPos = ThumbnailMgr.Instance.Get_Thumbnail_Pos(int.Parse(x), int.Parse(y));
                Transform _childIcon = mObj.FindChild("Icon");
                _childIcon.name = pos;
                Vector3 mConerPos;
                if (mUniqueLine["node_type"] == "1")
                {
                    _childIcon.localScale = new Vector3(0.6f, 0.6f, 1);
                    // Node type 1 scales the icon to 0.6 and shifts it by the same amount on y and
                    // -z. A sprite height of 100 gives 100*0.6/2/1.414 ≈ 21.2, so the
                    // localPosition is (0, 21.2, -21.2). Type 2 does the same at 0.3, and other
                    // types keep the template's scale and position.
                    mConerPos = new Vector3(0f,
                        UIMgr.Instance.m_Thumbnail_magicnet_go._sprite.height * 0.6f / 2 / 1.414f,
                        UIMgr.Instance.m_Thumbnail_magicnet_go._sprite.height * 0.6f / 2 / 1.414f);
                    _childIcon.localPosition = new Vector3(mConerPos.x, mConerPos.y, -mConerPos.z);
                }
                else if (mUniqueLine["node_type"] == "2")
                {
                    _childIcon.localScale = new Vector3(0.3f, 0.3f, 1);
                    mConerPos = new Vector3(0f,
                    UIMgr.Instance.m_Thumbnail_magicnet_go._sprite.height * 0.3f / 2 / 1.414f,
                    UIMgr.Instance.m_Thumbnail_magicnet_go._sprite.height * 0.3f / 2 / 1.414f);
                    _childIcon.localPosition = new Vector3(mConerPos.x, mConerPos.y, -mConerPos.z);
                }
                mObj.transform.position = mTargetPos;
            }
            // Every entry that was not skipped, area 13 included, is passed on to ThumbnailMgr.
            ThumbnailMgr.Instance.SetAreaInfo(list[i]);
        }
    }

    #endregion
}
