/*
 * Enters and leaves the alliance scene, which has its own camera object. Start registers the
 * singleton, places the camera and hides everything. GoTo_AllianceScene waits 0.3 s and then loads
 * the building and castle prefabs. On the first entry it also loads three far lightmaps. One
 * second later Open_AllianceScene sets the scene state, lightmaps, music and UI, and enables the
 * camera and drag. Leave_AllianceScene zooms out and, after 1 s, closes the UI, hides the object
 * and destroys the prefabs. Show_Build_Label toggles the label root that Load_UI_Label fills once
 * per entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllianceSceneMgr : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start from this object's own component, so it is null until Start has run.
    /// </summary>
    static AllianceSceneMgr m_Instance;
    public static AllianceSceneMgr Instance
    {
        get
        {
            return m_Instance;
        }
    }

    public Camera m_AllianCamera;
    GameObject m_AllianceCamera;
    Vector3 m_Build_Pos = new Vector3(-1000, 0, 0);
    Vector3 m_ChengBao_Pos = new Vector3(-1000, 0, 0);
    internal Vector3 m_Camera_Pos = new Vector3(-1043.51f, 175.3f, -143.6f);
    internal Transform m_AllianceBuild;
    internal Transform m_AllianceCastle;

    /// <summary>
    /// True until the lightmaps are first requested; later entries reuse AllianceLightMap and skip
    /// that load.
    /// </summary>
    bool LightmapNUll = true;
    /// <summary>
    /// Field-of-view bounds passed to Drag_Alliance: opening zooms from max to min, and leaving
    /// returns to max.
    /// </summary>
    public float maxFoeldOfView = 85;
    public float minFoeldOfView = 60;
    readonly string lightMap1 = "LightmapFar-0";
    readonly string lightMap2 = "LightmapFar-1";
    readonly string lightMap3 = "LightmapFar-2";

    /// <summary>
    /// Filled in the order the textures are returned, then applied to LightmapSettings.lightmaps
    /// when the scene opens.
    /// </summary>
    public LightmapData[] AllianceLightMap = new LightmapData[3];
    public Drag_Alliance m_Drag_Alliance;
    public DragGestureRecognizer m_DragGestureRecognizer;

    /// <summary>
    /// CanShow means label positions were sent to UIMgr during this entry; Showing means the label
    /// root is requested visible.
    /// </summary>
    public bool m_Label_CanShow;
    public bool m_Label_Showing;

    void Start()
    {
        m_AllianceCamera = gameObject;
        m_Instance = m_AllianceCamera.GetComponent<AllianceSceneMgr>();
        m_AllianceCamera.transform.position = m_Camera_Pos;    
        m_AllianCamera.enabled = false;
        m_Drag_Alliance.enabled = false;
        // The object starts inactive and is activated only in Open_AllianceScene.
        gameObject.SetActive(false);
    }

    
    

    //加载Alliance资源
    void LoadAllianceAssets()
    {
        // The callback treats index 0 as the building prefab and index 1 as the castle prefab,
        // matching the order of the requested names.
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadAllianceRes), "AlliancePrefebs.ab", new string[] { "AllianceBuilding", "LianMengCCastle" });
    }

    void onLoadAllianceRes(List<GameObject> gos)
    {
        // An empty result ends the entry, and the scene stays closed.
        if (gos.Count < 1)
        {
            return;
        }
        m_AllianceBuild = gos[0].transform;
        m_AllianceBuild.transform.position = m_Build_Pos;
        m_AllianceCastle = gos[1].transform;
        m_AllianceCastle.transform.position = m_ChengBao_Pos;
        // Only the first entry loads lightmaps, and its callback opens the scene; later entries
        // open directly after 1 s.
        if (LightmapNUll)
        {        
            LightmapNUll = false;
            AssetsMgr.Instance.GetAsset(new TextureLoadedCallback(onLoadLightMapRes), "Alliancelightmap.ab", new string[] { lightMap1, lightMap2, lightMap3 });
        }
        else
            Invoke("Open_AllianceScene", 1);
    }

    //Alliance的lightMap
    void onLoadLightMapRes(List<Texture2D> gos) 
    {
        if (gos.Count < 1)
            return;
        for (int i = 0; i < gos.Count; i++)
        {
            LightmapData t_low = new LightmapData();
            t_low.lightmapFar = gos[i];
            AllianceLightMap[i] = t_low;
        }
        Invoke("Open_AllianceScene", 1);
    }



    public void GoTo_AllianceScene()
    {
        // Loading starts 0.3 s after the request.
        Invoke("DelayEnter", 0.3f);
    }

    void DelayEnter()
    {
        LoadAllianceAssets();
    }
    public void Leave_AllianceScene()
    {
        // Zooms back to max field of view; closing follows 1 s later.
        m_Drag_Alliance.Set_distance_Smooth(maxFoeldOfView);
        Invoke("Close_AllianceScene", 1f);
    }

    
    void Open_AllianceScene()
    {
        SceneMgr.Instance.Cur_Scene = Scene_Type.Scene_Alliance;
        // Marks the scene change as finished before the UI switches.
        SceneMgr.Instance.Scene_Changing = false;
        m_Drag_Alliance.Set_distance_Smooth(maxFoeldOfView, minFoeldOfView);
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>((int)MyEventType.Check_UIMainCity_SceneState, true));
        LightmapSettings.lightmaps = AllianceLightMap;
        Log.I("music", "Open_AllianceScene PlayBGMusic city_BGMusic");
        GameMgr.Instance.mAudioMgr.PlayBgMusic("city_BGMusic");
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>((int)MyEventType.UIShowOrHideAlliance, true));
        UIMgr.Instance.Hide(EUIPage.UI_Kingdom);
        UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceCity, DataMgr.Instance.LeagueData.SelfLeagueID);
        gameObject.SetActive(true);
        m_AllianCamera.enabled = true;
        m_Drag_Alliance.enabled = true;
        // Runs last because label positions are read from the loaded building prefab.
        Load_UI_Label();
    }


    void Close_AllianceScene()
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>((int)MyEventType.UIShowOrHideAlliance, false));
        UIMgr.Instance.Close(EUIPage.UI_AllianceCity);
        UIMgr.Instance.Show(EUIPage.UI_Kingdom, null);
        m_AllianCamera.enabled = false;
        m_Drag_Alliance.enabled = false;
        gameObject.SetActive(false);
        // The prefabs are destroyed so the next entry loads fresh copies, while the lightmap array
        // stays cached.
        Destory_Asset();
        UnityEngineExtends.ReleaseMemory();
    }

    void Destory_Asset()
    {
        m_AllianceBuild.DestroyObj();
        m_AllianceCastle.DestroyObj();        
        m_AllianceBuild = null;
        m_AllianceCastle = null;
        // The reset lets Load_UI_Label rebuild the labels on the next entry.
        m_Label_CanShow = false;
        UIMgr.Instance.ClearAllianceLabel();
    }

    public void Show_Build_Label(bool _Show)
    {
        if (_Show)
        {
            if (UIMgr.Instance.isTouchPanelOpen)
                return;
            // Showing is set before the CanShow check, so a show request made before the labels
            // exist still blocks later show requests until a hide call clears it.
            if (m_Label_Showing)
                return;
            else
                m_Label_Showing = true;
            if (!m_Label_CanShow)
                return;
            AllianceSceneMgr.Instance.m_Drag_Alliance.Change_Label_Scale();
            UIMgr.Instance.AllianceLabel_Root.gameObject.SetActive(true);
        }
        else
        {
            UIMgr.Instance.AllianceLabel_Root.gameObject.SetActive(false);
            m_Label_Showing = false;
        }
    }

    void Load_UI_Label()
    {
        // Builds the labels once per entry and only when castle state is 1.
        if (m_Label_CanShow == false && DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 1)
        {
            List<Vector3> _NameLabel_Positions = new List<Vector3>();
            List<Vector3> _LevelLabel_Postions = new List<Vector3>();
            // The building prefab must have children named "1" to "10" and "LianMengFX_dengji1" to
            // "LianMengFX_dengji10"; a missing child makes .transform throw.
            for (int i = 1; i < 11; i++)
            {
                _NameLabel_Positions.Add(m_AllianceBuild.transform.FindChild(i.ToString()).transform.position);
                _LevelLabel_Postions.Add(m_AllianceBuild.transform.FindChild("LianMengFX_dengji" + i).transform.position);
            }
            UIMgr.Instance.SetAllianceLabel(_NameLabel_Positions, _LevelLabel_Postions);
            m_Label_CanShow = true;
        }
    }

}
