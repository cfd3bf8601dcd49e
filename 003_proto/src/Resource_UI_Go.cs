/*
 * Shows a resource point's level, icon and an optional tag sprite on the kingdom map. DoSetInfo
 * writes these into the template, instantiates it and then rebinds the three fields to the new
 * instance, so Remove_Res_Tag and Set_Resource_Tag later change the placed copy. The instance is
 * registered with KindomSceneMgr under its grid position and MarchId.
 */
using UnityEngine;

/// <summary>
/// 资源点UI
/// </summary>
public class Resource_UI_Go : MapBaseUI<MapCellData>,IMapUiSet
{
    private UILabel _lv;
    private UISprite _icon;
    private UISprite _iconTag;
	
	public Resource_UI_Go()
	    : base("RecourceLable")
	{
		
	}

    public Transform Go { get { return base.Go; }
						  set { base.Go = value; } }

    protected override void Init()
    {
        if (Prefab != null)
        {
            _lv = Prefab.FindChild("Lv").GetComponent<UILabel>();
            _icon = Prefab.FindChild("sprite_icon").GetComponent<UISprite>();
            _iconTag =  Prefab.FindChild("sprite_tag").GetComponent<UISprite>();
        }
        else
        {
            Log.E("没有找到资源预置");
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
       

        _lv.text = uicast.Level + "";
        _icon.spriteName = uicast.spriteName;
        if (!string.IsNullOrEmpty(uicast.tagspriteName))
        {
            _iconTag.enabled = true;
            _iconTag.spriteName = uicast.tagspriteName;
            // Raises the template tag depth by 3 for the new copy; the template depth is put back
            // right after instantiating.
            _iconTag.depth += 3;
        }
        else
        {
            _iconTag.enabled = false;
        }

        Go = Prefab.InstantiateObj();
        // The depth is lowered only when it was raised above, which is when the tag is enabled.
        // This keeps the template's depth unchanged between calls.
        if (_iconTag.enabled)
        {
            _iconTag.depth -= 3;
        }
        _lv = Go.FindChild("Lv").GetComponent<UILabel>();
        _icon = Go.FindChild("sprite_icon").GetComponent<UISprite>();
        _iconTag = Go.FindChild("sprite_tag").GetComponent<UISprite>();
        UIUsefulTool.SetGridChild(Go,KindomMapLabelRoot,15,true);

        Go.localRotation = Quaternion.Euler(90, 0, 0);
        // The object is named by level, so Level 3 gives "3".
        Go.name = uicast.Level+"";
        KindomSceneMgr.Instance.Add_build_info(uicast.GridPos,this,uicast.MarchId);
        
        Go.position = uicast.Pos;
    }

    public override string ToString()
    {
        return "资源";
    }

    public void Remove_Res_Tag()
    {
        // Returns early when no tag sprite is bound, for example when Init found no template.
        if (_iconTag == null)
        {
            return;
        }
        Log.DTag("march","隐藏资源标签");
        if (_iconTag)
        {
            _iconTag.enabled = false;
        }
    }

    public void Set_Resource_Tag(int userid,int leagueid)
    {
        if (_iconTag == null)
        {
            return;
        }
        _iconTag.enabled = true;
        // The player's own tag takes priority over the league check. A SelfLeagueID of 0 never
        // matches, so without a league any other owner gets the third sprite.
        if (userid == DataMgr.Instance.UserData.UserId)
        {
            _iconTag.spriteName = "Spr_Ditu_WanJian";
        }
        else if (DataMgr.Instance.LeagueData.SelfLeagueID !=0  && leagueid == DataMgr.Instance.LeagueData.SelfLeagueID)
        {
            _iconTag.spriteName = "Spr_Ditu_MengYou";
        }
        else
        {
            _iconTag.spriteName = "Spr_Ditu_ZhanLing";
        }
       
    }
}
