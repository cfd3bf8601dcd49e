/*
 * Drives the world-map thumbnail view. GoTo_Thumbnail flags the scene, activates this object and
 * loads two prefabs from an asset bundle; OnLoadRes parents the first one under this transform and
 * hides its area layer, then requests kingdom data and places UI tags half a second later. Area
 * data arriving later goes to Init_Area_Info, and SetAreaInfo tints one region mesh from a color
 * table. A map click schedules a short delayed jump into the kingdom scene. Close_ThumbUI restores
 * the kingdom UI, and Clear_Thumbnail_Go destroys the loaded objects and resets every flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ThumbnailMgr : MonoBehaviour
{
    /// <summary>
    /// Side length of the map grid: valid coordinates run from 0 to 767, and Cell/2 = 384 is the
    /// center that sits at this transform's position.
    /// </summary>
    private const int Cell = 768;
    private static ThumbnailMgr _mInstance;
    public Transform MThumbnailPrefab { get; private set; }
    public Transform MWorldMapItem { get; private set; }
    public GameObject ResPic { get; private set; }
    private Transform _mAreaGo;

    public bool ThumbnailInited { get; private set; } 

    public static ThumbnailMgr Instance { get { return _mInstance; } }

    public bool GetAreaInfo { get; private set; }

    protected void Start()
    {
        // Instance stays null until Start has run, and the object starts hidden until
        // GoTo_Thumbnail re-enables it.
        _mInstance = this;
        gameObject.SetActive(false);
    }

    public void GoTo_Thumbnail()
    {
        SceneMgr.Instance.Thumbnail_WorldMap_Scene = true;
        gameObject.SetActive(true);
        LoadAssets();
    }

    private void LoadAssets()
    {
        // OnLoadRes reads gos[0] as ThumbnailPrefab and gos[1] as WorldMapItem, so it relies on
        // the returned list following this name order.
        AssetsMgr.Instance.GetAsset(OnLoadRes, "ThumbnailPrefab.ab",
          new string[] { "ThumbnailPrefab", "WorldMapItem" });
    }

    private void OnLoadRes(List<GameObject> gos)
    {
        if (gos.Count < 1)
        {
            return;
        }
        MThumbnailPrefab = gos[0].transform;
        if (MThumbnailPrefab)
        {
            MThumbnailPrefab.transform.parent = this.transform;
            MThumbnailPrefab.transform.localPosition = Vector3.zero;
            MThumbnailPrefab.transform.localRotation = Quaternion.identity;
            // Queues 3001 and 3002 sit just above Unity's Transparent queue of 3000, so the region
            // lines draw after ordinary transparent geometry and the magic line draws after them.
            UnityEngineExtends.SetMaterialRenderQueue(MThumbnailPrefab.transform.FindChild("area/JianZhu/ThumbnailRegion_Line"), 3001);
            UnityEngineExtends.SetMaterialRenderQueue(MThumbnailPrefab.transform.FindChild("area/JianZhu/MagicLine"), 3002);
            ResPic = MThumbnailPrefab.transform.FindChild("SuoLueTu_ZiYuanDai").gameObject;
            _mAreaGo = MThumbnailPrefab.transform.FindChild("area");
        }
        else
        {
            Log.ETag("thumbNail", "m_Thumbnail_prefab is null");
        }
        MWorldMapItem = gos[1].transform;
        if (MWorldMapItem)
        {
            MWorldMapItem.SetActive(false);
        }
        if (_mAreaGo)
        {
            _mAreaGo.SetActive(false);
        }
        // ThumbnailInited is set before the UI and camera come up. InitTag runs through a
        // string-based Invoke, so renaming that method silently stops the tags from appearing.
        ThumbnailInited = true;
        Show_UI_And_Camera();
        Invoke("InitTag", 0.5f);
    }

    public void Show_UI_And_Camera()
    {
        C2S.ProtoKingdomMgr.Get_One_Kindom_Info_Request(DataMgr.CKingID);

        if (Drag_Zoommap.Instance)
        {
            Drag_Zoommap.Instance.Enable_camera();
        }
    }

    private void InitTag()
    {
        // Tag id 1 marks the map center "384_384" at transform.position, which is exactly what
        // Get_Thumbnail_Pos returns for (384, 384).
        string tag = string.Format("{0}_{1}", Cell / 2, Cell / 2);
        UIMgr.Instance.SetThumbnailTag(1, tag, transform.position, 152);

        // Tag id 2 marks the point the kingdom camera is centered on, and id 3 marks the player's
        // castle.
        tag = KindomSceneMgr.Instance.m_CameraDrag.CenterPositionX + "_" + KindomSceneMgr.Instance.m_CameraDrag.CenterPositionY;
        UIMgr.Instance.SetThumbnailTag(2, tag, Get_Thumbnail_Pos(KindomSceneMgr.Instance.m_CameraDrag.CenterPositionX, KindomSceneMgr.Instance.m_CameraDrag.CenterPositionY), 64);

        var my_pos = DataMgr.CurCastleInfo.Pos;
        tag = my_pos.x + "_" + DataMgr.CurCastleInfo.Pos.y;
        UIMgr.Instance.SetThumbnailTag(3, tag, Get_Thumbnail_Pos(DataMgr.CurCastleInfo.Pos.x, DataMgr.CurCastleInfo.Pos.y), 54);

        //请求地图区域信息
        C2S.ProtoKingdomMgr.Get_Map_Area_Info_Request(DataMgr.CKingID);
    }

    public List<Transform> MMemberList;
    public Transform MLeagueTag;
    public void InitLeagueTag(List<league_coord_data> info)
    {
        for (int i = 0; i < info.Count; i++)
        {
            var tag = string.Format("{0}_{1}", info[i].posx, info[i].posy);
            // Offsetting by 4 keeps league tags clear of the fixed ids 1 to 3; for example,
            // league_type 0 gets id 4.
            UIMgr.Instance.SetThumbnailTag(info[i].league_type + 4, tag, Get_Thumbnail_Pos(info[i].posx, info[i].posy), 64);
        }
    }

    public void Show_League_Info(bool show)
    {
        // With no registered members, nothing is toggled and no notification is shown.
        if (MMemberList == null || MMemberList.Count == 0)
        {
            return;
        }
        // Passing true hides the league tag and all members, while false shows them; each branch
        // posts its own notification text.
        if (show)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("map_4"), false);
            if (MLeagueTag != null)
            {
                MLeagueTag.SetActive(false);
            }
            for (int i = 0; i < MMemberList.Count; i++)
            {
                MMemberList[i].SetActive(false);
            }
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("map_6"), false);
            if (MLeagueTag != null)
            {
                MLeagueTag.SetActive(true);
            }
            for (int i = 0; i < MMemberList.Count; i++)
            {
                MMemberList[i].SetActive(true);
            }
        }
    }

    public void Show_Area_Info(bool show)
    {
        if (show)
        {
            if (_mAreaGo != null)
            {
                _mAreaGo.SetActive(true);
            }
        }
        else
        {
            if (_mAreaGo != null)
            {
                _mAreaGo.SetActive(false);
            }
        }
    }

    public void Init_Area_Info(List<Kingdom_Area_Info> list)
    {
        // Cleared again in Clear_Thumbnail_Go. The magic-net holder on UIMgr is created lazily and
        // reused across visits.
        GetAreaInfo = true;
        
        //初始化地区领土颜色
        if (UIMgr.Instance.m_Thumbnail_magicnet_go == null)
        {
            UIMgr.Instance.m_Thumbnail_magicnet_go = new Thumbnail_Magic_UI_Go();
        }
        UIMgr.Instance.m_Thumbnail_magicnet_go.SetKingdomAreaInfo(list);
    }

    public Vector3 Get_Thumbnail_Pos(int x, int y)
    {
        Vector3 pos;
        var parent_pos = transform.position;
        // The factor 0.0026041667 equals 2/768, so the whole grid spans two world units centered
        // on this transform. For example, x = 0 maps to parent.x - 1 and x = 767 to parent.x +
        // 0.9974. Map y becomes world z, while world y stays at this transform's height.
        pos = new Vector3(parent_pos.x + 0.0026041667f * (x - Cell/2), this.transform.position.y, transform.position.z + 0.0026041667f * (y - Cell / 2));
        return pos;
    }

    //点击世界地图
    public void GotoKingMap(Vctor2 pos)
    {
        // Clicks are accepted only while UICamera reports the main camera's own object as hovered,
        // and only for coordinates inside the 0..767 grid.
        if (UICamera.hoveredObject == UICamera.mainCamera.gameObject)
        {
            int x = pos.x;
            int y = pos.y;
            if (x >= 0 && x < Cell && y >= 0 && y < Cell)
            {
                this._pos = pos;
                // Cancelling before re-invoking debounces clicks, so only the last position within
                // 0.2 seconds is used.
                CancelInvoke("go_to_kingdom");
                Invoke("go_to_kingdom", 0.2f);
            }
        }
    }

    private Vctor2 _pos;
    private void go_to_kingdom()
    {
        // Jumps to the stored click position in the user's own kingdom, then tears the thumbnail
        // down.
        KindomSceneMgr.Instance.GotoTargetPosition(DataMgr.Instance.UserData.KingId, _pos, false);
        Close_ThumbUI();
    }

    public void Close_ThumbUI()
    {
        Drag_Zoommap.Instance.Close_camera();
        transform.SetActive(false);
        // This must run before Clear_Thumbnail_Go nulls _mAreaGo, otherwise the area layer would
        // not be hidden.
        Show_Area_Info(false);
        UIMgr.Instance.Close(EUIPage.UI_Thumbnail);
        KindomSceneMgr.Instance.Open_KingDom_Scene();
        UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
        UIMgr.Instance.Show(EUIPage.UI_Kingdom, null);
        UIMgr.Instance.Show(EUIPage.UI_Over_View, null);
        Clear_Thumbnail_Go();
    }

    public void Clear_Thumbnail_Go()
    {
        MMemberList.Clear();
        MLeagueTag = null;
        ResPic = null;
        _mAreaGo = null;
        if (MThumbnailPrefab != null)
        {
            UnityEngineExtends.DestroyObj(MThumbnailPrefab);
        }
        MThumbnailPrefab = null;
        if (MWorldMapItem != null)
        {
            UnityEngineExtends.DestroyObj(MWorldMapItem);
        }
        MWorldMapItem = null;
        UIMgr.Instance.ClearThumbTag();
        GetAreaInfo = false;
        ThumbnailInited = false;
        // Undoes the flag set in GoTo_Thumbnail, so the next visit reloads the bundle from
        // scratch.
        SceneMgr.Instance.Thumbnail_WorldMap_Scene = false;
    }

    public void SetAreaInfo(Kingdom_Area_Info info)
    {
        string path = string.Format("ThumbnailRegion_{0}", info.area_id);
        var trans = _mAreaGo.FindChild(path);
        if (trans == null)
        {
           Log.ETag("thumbnail", "cant found the path {0}", path);
            return;
        }
        MeshRenderer mesh = trans.GetComponent<MeshRenderer>();
        if (mesh == null)
        {
            Log.ETag("thumbnail", "the child has not MeshRenderer Component");
            return;
        }
        if (mesh.materials == null || mesh.materials.Length == 0)
        {
            Log.ETag("thumbnail", "the child materials length is 0");
            return;
        }
         //按照后端规定 parms是从1开始,但是此颜色数组是从0开始-> <color="red" == _colors[0]>
        for (int i = 0; i < mesh.materials.Length; i++)
        {
            Material mat = mesh.materials[i];
            // Color 3, for example, picks the blue entry. A value of 0 or anything of 14 or more
            // leaves the material unchanged, so entry 0 is never applied.
            if (mat && info.color > 0 && info.color < _colors.Length) 
            {
                mat.SetColor("_EmisColor", _colors[info.color]);
            }
        }
    }

   #region 控制色带
    /// <summary>
    /// Fourteen entries are indexed directly by the server's color value and written to the
    /// shader's _EmisColor property; most entries carry an alpha of 15/255.
    /// </summary>
    private readonly Color[] _colors = new Color[]{
            Color.red,
             new Color(5/255f, 169/255f, 47/255f, 15/255f), //绿
        new Color(71/255f, 0f, 0/255f, 1), //红
new Color(0f,20/255f,223/255f,1), //蓝 dodgerblue
new Color(0f,168/255f,223/255f,15/255f), //青 
 new Color(140/255f,189/255f,0/255f,15/255f),
 new Color(172/255f,89/255f,0/255f,15/255f),
 new Color(255/255f,0/255f,0/255f,15/255f),
 new Color(0/255f,8/255f,30/255f,15/255f),
 new Color(73/255f,111/255f,116/255f,15/255f),
 new Color(81/255f,42/255f,0/255f,15/255f),
 new Color(139/255f,0/255f,118/255f,15/255f),
 new Color(53/255f,0/255f,42/255f,15/255f),
 new Color(230/255f,255/255f,0/255f,15/255f)
    };

    
    #endregion
}
