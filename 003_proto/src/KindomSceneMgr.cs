/*
 * Drives the hex-grid kingdom world map as a scene-wide singleton. It enters and leaves the map,
 * keeps a 3×3 window of reusable terrain chunks of 32×32 cells, and keeps a 14 × 23 block of
 * per-cell KLandMgr objects around the current target. It places castles, monsters, resources,
 * relics, effects and march routes on those cells. Entry runs as a chain of delayed calls
 * (GotoKingdom or Goto_KingDom, then EnterKindomScene(Ex), then Invok_GoTo(Ex)) that builds the
 * chunk pools and cells once, then recentres through GotoTargetPosition, which resets the chunks
 * and starts addLand. Cell content comes from DataMgr.Instance.LandBuildingInfo and
 * marchingInfoDictionary, and live views are tracked in m_Kland_Dic, RoadArmyInfo_GO and
 * RoadArmyInfo_Back. Several steps are started by method name through Invoke, InvokeRepeating and
 * StartCoroutine, so renaming those methods breaks them without a compile error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using LitJson;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Published as Instance in Awake and cleared in OnDestroy. Most methods read DataMgr state
/// directly, so they expect the data layer to be filled before they run.
/// </summary>
public class KindomSceneMgr : MonoBehaviour
{
    /// <summary>
    /// Map size in cells. Valid cell coordinates run 0..767 on each axis, and 768 / 32 gives 24
    /// chunks per side. Init_Mesh_By_Pos gives cells outside this range the mMeshLand1 mesh instead
    /// of mMeshLand.
    /// </summary>
    public const int WIDTH = 768;
    public const int HEIGHT = 768;
    /// <summary>
    /// World height given to chunk objects by GetContPositionByXY.
    /// </summary>
    public const float land_offset = 150;

    private static KindomSceneMgr m_Instance;
    /// <summary>
    /// Set once the chunk pools and the first land block are built by EnterKindomScene or
    /// EnterKindomSceneEx. Leave_KingDom clears it so the next entry builds them again.
    /// </summary>
    public bool Scene_AlReady = false;
    public bool isLoading;
    public bool KingdomCamera_Following;

    public bool KingdomAssetsLoadDone = false;
    /// <summary>
    /// Raised by DelayEnterEx before it either loads assets or enters. Cleared as soon as
    /// EnterKindomScene or EnterKindomSceneEx runs.
    /// </summary>
    public bool isEnterKingdomScene = false;
    public CameraDrag m_CameraDrag;
    private TweenPosition KingdomCamera_TP;
    public bool isCamerashutdown;
    public Transform mKingdom01;
    public Transform mKingdom02;
    public Transform mMeshLand;
    public Transform mMeshLand1;
    public Transform mMeshLandGreen;
    public Transform mMeshLandRed;
    public Transform mTree_Monster_Boot;
    public Transform m_Alliance_Root;
    public Transform m_Relic_Build;
    public Transform m_SealAltar;
    public Transform m_OrdTower;
    public Transform m_HolyPlace;
    public Transform mroadpath;
    public Transform mbuffpath;
    public Transform mCardsItem;
    public int loadCont;

    public Transform m_EffectRoot;
    public LightmapData[] KingdomLightMap = new LightmapData[1];
    public readonly string lightMap1 = "LightmapFar-0";
    private GameObject landRoot;
    public GameObject areaRoot;
    private GameObject roadRoot;
    private GameObject treeRoot;
    public Dictionary<string, Transform> mUI_effect = new Dictionary<string, Transform>();
    public Dictionary<string, Transform> mScene_effect = new Dictionary<string, Transform>();
    public readonly string AssetName1 = "cont01";
    public readonly string AssetName2 = "land0";
    public readonly string AssetName3 = "Monster_Root";
    public readonly string AssetName4 = "walkroad1";
    public readonly string AssetName11 = "buffroad";
    public readonly string AssetName5 = "LianMengChengBao_01";
    public readonly string AssetName6 = "cont02";
    public readonly string AssetName7 = "land1";
    public string AssetName9 { get { return "Card_Dissolve_new"; } }
    public string AssetName10 { get { return "Card_Selected"; } }
    public string AssetName12 { get { return "FX_UI026"; } }
    public string AssetName13 { get { return "FX_UI025"; } }
    public string AssetName14 { get { return "FX_UpLvUI"; } }
    public string AssetName15 { get { return "landGreen"; } }
    public string AssetName16 { get { return "landRed"; } }
    public string AssetName17 { get { return "ShengWuBuild"; } }
    public string AssetName18 { get { return "FengYinJiTanPrefab"; } }
    public string AssetName19 { get { return "ZhiXuZhiTaPrefab"; } }
    public string AssetName20 { get { return "WangGuoShengDi2"; } }
    private readonly string CardsItem1 = "CardsItem";

    /// <summary>
    /// Cell the view is centred on. GotoTargetPosition, GuideGoToTargetPos and addNewLand set it;
    /// InitWildMapInfo, InitEnemyCastle and IsTooFarToPoint read it.
    /// </summary>
    private Vctor2 targetPosition;

    /// <summary>
    /// Camera start coordinates written by InitCameraPosition; both stay -1 until the first
    /// computation.
    /// </summary>
    public float m_CameraInitPositionX = -1f;
    public float m_cameraInitPositionZ = -1f;

    public bool Show_Magic_Buff = false;
    public List<Transform> m_Magic_path_show;
    /// <summary>
    /// Cells marked while buff lines are shown, mapped to the buff id of the line starting there,
    /// with 0 for the own castle cell. Show_Buff_line creates it lazily.
    /// </summary>
    public Dictionary<Vctor2, int> m_Magic_buff_show;

    /// <summary>
    /// March id whose army InitmarchRoad should auto-click once routes are drawn. Zero means none,
    /// and the value is reset after one attempt.
    /// </summary>
    public int m_Need_Follow_Army_Id = 0;

    /// <summary>
    /// Hex outline planes, one per pooled chunk (eighteen after Init_ContGameObject), toggled
    /// together by ShowLandGrid and HideLandGrid.
    /// </summary>
    public List<Transform> mLiuBianXing = new List<Transform>();
    /// <summary>
    /// Cache of chunk type per chunk coordinate, read from the map_all table the first time
    /// GetContMap meets a chunk. Value 2 selects an mKingdom02 chunk; any other value selects
    /// mKingdom01.
    /// </summary>
    public Dictionary<Vctor2, int> m_contType = new Dictionary<Vctor2, int>();
    /// <summary>
    /// The two chunk pools, nine instances each. Keys start as placeholder coordinates and move to
    /// real chunk coordinates when GetContMap hands an entry out. isUsed tells whether the chunk
    /// belongs to the current window.
    /// </summary>
    private Dictionary<Vctor2, contMapInfo> m_ContGameObject01 = new Dictionary<Vctor2, contMapInfo>();
    private Dictionary<Vctor2, contMapInfo> m_ContGameObject02 = new Dictionary<Vctor2, contMapInfo>();

    /// <summary>
    /// Live land cells keyed by cell coordinate. InitLand and addLand fill it, RemoveUnusedArea
    /// trims it, and Clear_kingdom_info empties it.
    /// </summary>
    public Dictionary<Vctor2, KLandMgr> m_Kland_Dic = new Dictionary<Vctor2, KLandMgr>();
    public Dictionary<int, walkInfo> RoadArmyInfo_GO = new Dictionary<int, walkInfo>(); //行军路线，采集和攻打
    public Dictionary<int, walkInfo> RoadArmyInfo_Back = new Dictionary<int, walkInfo>(); //行军路线 采集和驻扎
    /// <summary>
    /// Cell to centre on when entering the map; GotoKingdom and Goto_KingDom overwrite it.
    /// </summary>
    public Vctor2 m_Vec_TiaoZhuang = new Vctor2(50, 50);

    /// <summary>
    /// Cell to auto-click after march routes load. (0,0) means nothing is pending.
    /// </summary>
    public Vctor2 m_GoToTar_Vec = new Vctor2( 0 , 0 );

    /// <summary>
    /// Cell set rebuilt by Add_Vctor; ContainsPoint tests only its keys.
    /// </summary>
    private readonly Dictionary<Vctor2 , bool> _landHasBuildInfo = new Dictionary<Vctor2 , bool>();

    public bool can_move_castle = true;
    /// <summary>
    /// Current castle-move mode, where 0 means not moving. Modes 1 and 4 use the 19-cell footprint
    /// and the alliance preview model. Modes 2, 3, 5, 6 and 7 use the 7-cell footprint.
    /// </summary>
    public int Move_Castle_Model = 0;
    public int m_State_Move_Mass = 0;
    /// <summary>
    /// Cells currently highlighted for a castle move, mapped to the mode that added them.
    /// Clear_Land_From_Dic restores and empties them.
    /// </summary>
    public Dictionary<Vctor2, int> m_Move_Land_Dic = new Dictionary<Vctor2, int>();
    public int m_Mass_Need_Target;
    /// <summary>
    /// Preview model shown while placing an alliance castle. Creat_Alliance_Move_Model creates it;
    /// Reset_Move_Model destroys it in modes 1 and 4.
    /// </summary>
    private Transform m_Alliance_Castel_Model;
    private Material tm;
    public bool SDKLoginSuc = false;
    private GameObject LandLightObj;
    /// <summary>
    /// Speed factor for the dragon effects: 1.4 during the guide drama, otherwise 1. It also
    /// divides a single camera-shake delay, and it keeps its last value between effects.
    /// </summary>
    private float zoom = 1f;
    public static float RawSensitivity = 4.2f;
    public static KindomSceneMgr Instance
    {
        get {return m_Instance;}
    }

    /// <summary>
    /// Looked up by name on first access and cached. GameObject.Find only sees active objects, so
    /// when nothing is found the field stays null and the .transform access throws. AreaRoot,
    /// TreeRoot and RoadRoot below follow the same pattern.
    /// </summary>
    public Transform LandRoot
    {
        get
        {
            if (landRoot == null)
                landRoot = GameObject.Find("LandRoot");
            return landRoot.transform;
        }
    }

    /// <summary>
    /// Parent of every land cell. Show_MagicEffect and GetLandLightPrefab search it by child name.
    /// Creat_Alliance_Move_Model reads the areaRoot field directly, so that field must already be
    /// set, by this property or in the inspector.
    /// </summary>
    public Transform AreaRoot
    {
        get
        {
            if (areaRoot == null)
                areaRoot = GameObject.Find("AreaRoot");
            return areaRoot.transform;
        }
    }

    public Transform TreeRoot
    {
        get
        {
            if (treeRoot == null)
                treeRoot = GameObject.Find("TreeRoot");
            return treeRoot.transform;
        }
    }

    public Transform RoadRoot
    {
        get
        {
            if (roadRoot == null)
                roadRoot = GameObject.Find("RoadRoot");
            return roadRoot.transform;
        }
    }

    /// <summary>
    /// Created in Awake; it is asked to load the kingdom assets when the config finishes and on
    /// entry if they are not loaded yet.
    /// </summary>
    public KindomAssetsMgr KdAssetMgr { get; private set; }

    /// <summary>
    /// Answers from the block last built by Add_Vctor, not from the loaded cells in m_Kland_Dic.
    /// </summary>
    public bool ContainsPoint(Vctor2 vec) {
        return _landHasBuildInfo.ContainsKey(vec);
    } 
    /// <summary>
    /// Burning duration used by Judge_Castle_OnFire, in the same units as DateTimeUtil.ServerTime.
    /// </summary>
    private ulong m_Fire_Time = 3600;

    /// <summary>
    /// Registers for the guide-arrow and config-loaded events early, so both are caught even if
    /// they fire before Start. RealStartGuide removes its own listener after the first call.
    /// </summary>
    protected void Awake()
    {
        isLoading = true;
        m_Instance = this;
        KdAssetMgr = new KindomAssetsMgr();
        EventMgr.Instance.AddEventListener<bool>(EventID.START_GUIDE_ARROW, RealStartGuide);
        EventMgr.Instance.AddEventListener<int>(EventID.CONFIG_PARA_COMPLETED, OnConfigFileLoadDone);
        Log.I("ui","KindomSceneMgr Awake");
    }

    /// <summary>
    /// Only the config listener is removed here; RealStartGuide removes the guide-arrow listener
    /// itself when it runs.
    /// </summary>
    public void OnDestroy() {
        EventMgr.Instance.RemoveEventListener<int>(EventID.CONFIG_PARA_COMPLETED, OnConfigFileLoadDone);
        m_Instance = null;
    }

    /// <summary>
    /// Needs an EffectRoot object, CameraDrag.Instance and a TweenPosition on the kingdom camera,
    /// which ShakeCamera drives. The map starts hidden, and the UI effects load asynchronously into
    /// mUI_effect.
    /// </summary>
    private void Start()
    {
        m_EffectRoot = GameObject.Find("EffectRoot").transform;
        m_CameraDrag = CameraDrag.Instance;
        var camera = Director.Instance.GetCamera(CameraType.KingdomCamera);
        KingdomCamera_TP = camera.GetComponent<TweenPosition>();
        Close_KingDom_Scene();
        LoadUIEffect();
    }

    /// <summary>
    /// Kingdom assets and the cards item start loading only after the config tables are ready.
    /// </summary>
    private void OnConfigFileLoadDone(CoreEvent<int> e) {
        KdAssetMgr.LoadKingdomAssets();
        LoadCardsItems();
    }

    /// <summary>
    /// Enables the kingdom camera and drag input. Close_KingDom_Scene does the reverse and runs
    /// once in Start, so the map begins hidden.
    /// </summary>
    public void Open_KingDom_Scene()
    {
        Log.I("kingdom","Open_KingDom_Scene");
        Director.Instance.SetCameraEnable(CameraType.KingdomCamera, true);
        
        m_CameraDrag.enabled = true;
        
    }

    public  void Close_KingDom_Scene()
    {
        Log.I("kingdom","Close_KingDom_Scene");
         Director.Instance.SetCameraEnable(CameraType.KingdomCamera, false);

        m_CameraDrag.enabled = false;

    }

    /// <summary>
    /// Returns true only when the cell is loaded, has a UI object, and its stored march id maps to
    /// a non-null entry in marchingInfoDictionary.
    /// </summary>
    public bool JugeMarchStay(Vctor2 vec)
    {
        if (Instance.LandMgr_Dic_ContainKey(vec) && Instance.m_Kland_Dic[vec].m_UI_GO != null)
        {
            marchinfo minfo = null;
            if (DataMgr.Instance.marchingInfoDictionary.ContainsKey(Instance.m_Kland_Dic[vec].m_marchid))
            {
                minfo = DataMgr.Instance.marchingInfoDictionary[Instance.m_Kland_Dic[vec].m_marchid];
            }
            if (minfo != null)
            {
                return true;
            }
        }
        return false;
    }

    public void LoadTMShader(Transform g)
    {
    }

    
    public void LoadShader<T>(Transform go) where  T : Renderer
    {
    }

    /// <summary>
    /// Renderer.materials hands back the renderer's own material instances. Each shader is swapped
    /// for the one Shader.Find returns under the same name; materials without a shader are left as
    /// they are.
    /// </summary>
    void LoadMat(Renderer render)
    {
        var mats = render.materials;
        for(int i=0;i<mats.Length;i++)
        {
            var shader = mats[i].shader;
            if (shader)
            {
                mats[i].shader = Shader.Find(shader.name);
            }
        }
    }

    void LoadTextureShader(GameObject g)
    {
    }

    public void LoadCardsItems()
    {
        AssetsMgr.Instance.GetAsset(onLoadCardsItem, "ui.ab",
            new string[]
            {
                CardsItem1
            });
    }

    /// <summary>
    /// onLoadUIEffect reads the result by position, so the order of names here must match the order
    /// it indexes.
    /// </summary>
    public void LoadUIEffect()
    {
        AssetsMgr.Instance.GetAsset(onLoadUIEffect, "kingdomprefabs.ab",
            new string[]
            {
                AssetName9,AssetName10,AssetName12,AssetName13,AssetName14
            });
    }

    void onLoadUIEffect(List<GameObject>  gos)
    {
        // gos must hold five objects in request order. Each one is stored by name and parked
        // inactive under m_EffectRoot as a template.
        mUI_effect.Add(AssetName9, gos[0].transform);
        gos[0].transform.SetSafeActive_Parent(false, m_EffectRoot);

        mUI_effect.Add(AssetName10, gos[1].transform);
        // Only the up child of this effect gets render queue 4500. The next three effects get it
        // on their whole hierarchy, which draws them after the default transparent range.
        gos[1].transform.FindChild("up").SetMaterialRenderQueue(4500);
        gos[1].transform.SetSafeActive_Parent(false, m_EffectRoot);

        mUI_effect.Add(AssetName12, gos[2].transform);
        gos[2].transform.SetMaterialRenderQueue(4500);
        gos[2].transform.SetSafeActive_Parent(false, m_EffectRoot);

        mUI_effect.Add(AssetName13, gos[3].transform);
        gos[3].transform.SetMaterialRenderQueue(4500);
        gos[3].transform.SetSafeActive_Parent(false, m_EffectRoot);

        mUI_effect.Add(AssetName14, gos[4].transform);
        gos[4].transform.SetMaterialRenderQueue(4500);
        gos[4].transform.SetSafeActive_Parent(false, m_EffectRoot);

    }

    void onLoadCardsItem(List<GameObject> gos)
    {
        // An empty result is reported as an exception and leaves mCardsItem unset.
        if (gos.Count < 1)
        {
            GalveniaSDK.ReportException(GetType().Name, "onLoadCardsItem fail", CardsItem1);
            return;
        }
        mCardsItem = gos[0].transform;
        mCardsItem.SetSafeActive_Parent(false, m_EffectRoot);

    }

    /// <summary>
    /// Builds the two chunk pools, nine chunks each. They are keyed by placeholder coordinates
    /// -7..-5 on both axes, below any chunk a window around a non-negative cell reaches (its lowest
    /// is -1), so GetContMap can rekey them without clashing.
    /// </summary>
    public void Init_ContGameObject()
    {
        Log.DTag("logic", "初始化王国地块");
        // Leftover entries from an earlier build are only dropped from the dictionary here; their
        // objects are not destroyed.
        if (m_ContGameObject01.Count > 0)
        {
            Log.ETag("kingdom", "m_ContGameObject01初始化个数竟然不为0");
            m_ContGameObject01.Clear();
        }
        if (m_ContGameObject02.Count > 0)
        {
            Log.ETag("kingdom", "m_ContGameObject02初始化个数竟然不为0");
            m_ContGameObject02.Clear();
        }

        // i and j serve only as distinct keys. Three by three gives nine chunks per pool, enough
        // for a 3×3 window whose chunks all have the same type.
        for (int i = -7; i < -4; i++)
        {
            for (int j = -7; j < -4; j++)
            {
                contMapInfo conSum = new contMapInfo();
                conSum.contMap = UnityEngineExtends.InstantiateObj(mKingdom01, transform.position, transform.rotation);
                if (conSum.contMap != null)
                {
                    conSum.m_ShowParent = conSum.contMap.transform.FindChild("ShowParent").gameObject;
                    conSum.isUsed = false;
                    m_ContGameObject01[new Vctor2(i,j)] = conSum;
                    // The outline plane starts hidden and is kept in mLiuBianXing for
                    // ShowLandGrid.
                    conSum.m_ShowParent.transform.FindChild("Plane_liubianxing").SetActive(false);
                    mLiuBianXing.Add(conSum.m_ShowParent.transform.FindChild("Plane_liubianxing"));
                    UIUsefulTool.SetGridChild(conSum.contMap, LandRoot, true);
                }
                else
                {
                    Log.ETag("kingdom", "地块克隆失败");
                }
                    
                contMapInfo conSum1 = new contMapInfo();
                conSum1.contMap = UnityEngineExtends.InstantiateObj(mKingdom02, transform.position, transform.rotation);
                if (conSum1.contMap != null)
                {
                    conSum1.m_ShowParent = conSum1.contMap.transform.FindChild("ShowParent").gameObject;
                    conSum1.isUsed = false;
                    m_ContGameObject02[new Vctor2(i, j)] = conSum1;

                    conSum1.m_ShowParent.transform.FindChild("Plane_liubianxing").SetActive(false);
                    mLiuBianXing.Add(conSum1.m_ShowParent.transform.FindChild("Plane_liubianxing"));
                    UIUsefulTool.SetGridChild(conSum1.contMap, LandRoot, true);
                }
                else
                {
                    Log.ETag("kingdom", "地块克隆失败");
                }
                   
            }
        }

    }

    /// <summary>
    /// Builds the first view around cell cInfo. It places the 3×3 chunks around chunk cInfo / 32,
    /// then creates land cells from 7 columns left to 6 right and 10 rows below to 12 above, 14 ×
    /// 23 = 322 cells. Each cell is named, parented to AreaRoot, positioned and registered.
    /// Example: cInfo (100,70) uses chunks x 2..4, y 1..3 and cells x 93..106, y 60..82.
    /// </summary>
    public void InitLand(Vctor2 cInfo)
    {
        for (int i = -1; i < 2; i++)
        {
            for (int j = -1; j < 2; j++)
            {
                int xCont = cInfo.x / 32 + i;
                int yCont = cInfo.y / 32 + j;
                Transform tm = GetContMap(xCont,yCont);
                if (tm != null)
                {
                    // The cont{x}_{y} name is only a label; chunk lookups go through the pool
                    // dictionaries.
                    tm.name = "cont" + xCont + "_" + yCont;
                    tm.position = GetContPositionByXY(xCont, yCont);
                }
                else
                {
                    Log.ETag("logic", "生成地块失败！ x:{0} y:{1}" , xCont , yCont);
                }
                
            }
        }

        for (int i = -7; i < 7; ++i)
        {
            for (int j = -10; j < 13; ++j)
            {
                // Init_Mesh_By_Pos returns null on failure and that cell is skipped; addLand
                // creates cells that are missing from m_Kland_Dic on later recentres.
                var landobj = Init_Mesh_By_Pos(cInfo.x + i, cInfo.y + j);

                if (!landobj)
                    continue;
                
                landobj.name = string.Format("land{0}_{1}",(cInfo.x + i),(cInfo.y + j));
                UIUsefulTool.SetGridChild(landobj, AreaRoot, true);
                InitLandPosition(landobj, cInfo.x + i, cInfo.y + j);
                // The cell name land{x}_{y} matters: Show_MagicEffect finds cells by this exact
                // name under AreaRoot.
                Add_To_LandMgrDic(new Vctor2(cInfo.x + i, cInfo.y + j), landobj.GetComponent<KLandMgr>());
            }
        }

        // Computes the camera start coordinates only; resetKingdomMap later also moves CameraDrag.
        InitCameraPosition(cInfo);
    }

    /// <summary>
    /// Hands out a free pooled chunk for chunk (x,y). The type comes from m_contType or, the first
    /// time, from map_all at row y + 1, column x{x + 1}. Type 2 draws from m_ContGameObject02, any
    /// other from m_ContGameObject01. The first entry with isUsed false is activated by
    /// Init_Land_State and rekeyed to (x,y). Returns null when that pool has no free chunk.
    /// Example: chunk (2,3) reads row 4, column x3.
    /// </summary>
    private Transform GetContMap(int x,int y)
    {
        var vec = new Vctor2(x,y);

        Transform retObj = null;
        if (m_contType.ContainsKey(vec))
        {
            if (m_contType[vec] == 2)
            {
                foreach (var kv in m_ContGameObject02)
                {
                    if (kv.Value == null)
                    {
                        continue;
                    }

                    if (kv.Value.isUsed == false)
                    {
                        Init_Land_State(kv.Value , x, y);
                        retObj = kv.Value.contMap;
                        // Changing the dictionary inside its own foreach works here only because
                        // the loop breaks immediately; continuing the enumeration afterwards would
                        // throw.
                        m_ContGameObject02[vec] = kv.Value;
                        m_ContGameObject02.Remove(kv.Key);
                        break;
                    }
                }
            }
            else
            {
                foreach (var kv in m_ContGameObject01)
                {
                    if (kv.Value == null)
                    {
                        continue;
                    }
                    if (kv.Value.isUsed == false)
                    {
                        Init_Land_State(kv.Value, x, y);
                        retObj = kv.Value.contMap;
                        m_ContGameObject01[vec] = kv.Value;
                        m_ContGameObject01.Remove(kv.Key);
                        break;
                    }
                }
            }
        }
        else
        {
            var statekey = "x" + (x + 1);
            var contType = 2;
            var state = ConfigMgr.Instance.getValue(y + 1, statekey, "map_all");
            // TryParse writes 0 into contType when it fails, so an unparsable entry is treated as
            // a non-2 type and served from m_ContGameObject01.
            if (!int.TryParse(state, out contType))
            {
                Log.I("map", "data exception,id:{0},field:{1},table:map_all,content:\"{2}\"" , y + 1, statekey , state);
            }
            // The type is cached even when parsing failed, so the table is read at most once per
            // chunk.
            m_contType.Add(vec, contType);

            if (contType == 2)
            {
                foreach (var kv in m_ContGameObject02)
                {
                    if (kv.Value == null)
                    {
                        continue;
                    }

                    if (kv.Value.isUsed == false)
                    {
                        Init_Land_State(kv.Value , x , y);
                        retObj = kv.Value.contMap;
                        m_ContGameObject02[vec] = kv.Value;
                        m_ContGameObject02.Remove(kv.Key);
                        break;
                    }
                }
            }
            else
            {
                foreach (var kv in m_ContGameObject01)
                {
                    if (kv.Value == null)
                    {
                        continue;
                    }
                    if (kv.Value.isUsed == false)
                    {
                        Init_Land_State(kv.Value , x,y);
                        retObj = kv.Value.contMap;
                        m_ContGameObject01[vec] = kv.Value;
                        m_ContGameObject01.Remove(kv.Key);
                        break;
                    }
                }
            }
        }

        return retObj;
    }

    /// <summary>
    /// 216 equals 16 × 13.5, the width of 32 cell columns, and 249.28 equals 32 × 7.79, the depth
    /// of 32 rows. The z offset is half a chunk deep. Example: chunk (2,3) gives (536.625, 150,
    /// 872.48).
    /// </summary>
    public Vector3 GetContPositionByXY(int x, int y)
    {
        return new Vector3(x*216 + 104.625f, land_offset, y*249.28f + 124.64f);
    }

    /// <summary>
    /// Offset-column hex layout: each pair of columns spans 13.5 in x and each row 7.79 in z. Odd
    /// columns shift by half a pair (6.75) and half a row (3.895). Example: (4,10) gives (27, 0.5,
    /// 77.9) and (3,10) gives (20.25, 0.5, 81.795). For negative odd x, C# x % 2 is -1, so those
    /// cells also take the odd branch: x = -1 gives -6.75.
    /// </summary>
    void InitLandPosition(Transform obj, int x, int y)
    {
        if(obj == null)
            return ;
        
        if (x % 2 == 0)
        {
            obj.localPosition = new Vector3(13.5f * (x / 2), 0.5f, 7.79f * y);
        }
        else
        {
            obj.localPosition = new Vector3(13.5f * ((x - 1) / 2) + 6.75f, 0.5f, 7.79f * y + 3.895f);
        }
    }

    /// <summary>
    /// Same layout as InitLandPosition, with a fixed y of 150.3 instead of a local 0.5. Effects,
    /// paths and the move preview use this value as their position.
    /// </summary>
    public Vector3 GetLandPositionByXY(Vctor2 pos)
    {
        int x = pos.x;
        int y = pos.y;
        if (x % 2 == 0)
        {
            return new Vector3(13.5f * (x / 2), 150.3f, 7.79f * y);
        }
        return new Vector3(13.5f * ((x - 1) / 2) + 6.75f, 150.3f, 7.79f * y + 3.895f);
    }

    /// <summary>
    /// Inverts the layout. An x in the first half of a 13.5 column pair is an even column;
    /// otherwise the cell is odd, and the half-pair and half-row offsets are removed. The map then
    /// recentres there without an enter-map request. Example: (20.25, 81.795): 20.25 % 13.5 = 6.75
    /// is not below 6.75, so the cell is odd, at column 1 × 2 + 1 = 3, row 77.9 / 7.79 = 10.
    /// </summary>
    public void Get_GridXY_ByPos(float x, float y)
    {
        Vctor2 pos;
        if (x % 13.5 < 6.75)
        {
            pos = new Vctor2((int)(x / 13.5f) * 2, (int)(y / 7.79f));
        }
        else {
            pos = new Vctor2((int)((x - 6.75f) / 13.5f) * 2 + 1, (int)((y - 3.895) / 7.79f));
        }
        Log.E("需要前往的X：{0} Y:{1}", pos.x, pos.y);
        GotoTargetPosition(DataMgr.CCastleGuid, pos, false);
    }

    /// <summary>
    /// Sets the camera start x to the cell's x. The start z is the cell's z, pulled back by 127 /
    /// tan(angleOffset) and then by 50, 48 or 49.4. The extra amount depends on whether the row
    /// sits near the top of a chunk (y % 32 ≥ 30), near its bottom (≤ 1), or between. angleOffset
    /// is passed straight to Mathf.Tan, which works in radians. Example: y = 40 gives 40 % 32 = 8,
    /// so 49.4.
    /// </summary>
    private void InitCameraPosition(Vctor2 pos)
    {
        int x = pos.x;
        int y = pos.y;
        Log.I("login", "begin InitCameraPosition ({0},{1})" , x , y);
        float angleOffset = 90 - m_CameraDrag.cameraOffSet;
        if (x % 2 == 0)
        {
            this.m_CameraInitPositionX = 13.5f * (x / 2);

            if (y % 32 >= 30)
            {
                this.m_cameraInitPositionZ = 7.79f * y - 127.0f / Mathf.Tan(angleOffset) - 50f;
            }
            else if (y % 32 <= 1)
            {
                this.m_cameraInitPositionZ = 7.79f * y - 127.0f / Mathf.Tan(angleOffset) - 48f;
            }
            else
            {
                this.m_cameraInitPositionZ = 7.79f * y - 127.0f / Mathf.Tan(angleOffset) - 49.4f;
            }
        }
        else
        {
            this.m_CameraInitPositionX = 13.5f * ((x - 1) / 2) + 6.75f;

            if (y % 32 >= 30)
            {
                this.m_cameraInitPositionZ = 7.79f * y + 3.895f - 127.0f / Mathf.Tan(angleOffset) - 50f;
            }
            else if (y % 32 <= 1)
            {
                this.m_cameraInitPositionZ = 7.79f * y + 3.895f - 127.0f / Mathf.Tan(angleOffset) - 48f;
            }
            else
            {
                this.m_cameraInitPositionZ = 7.79f * y + 3.895f - 127.0f / Mathf.Tan(angleOffset) - 49.4f;
            }
        }
        Log.I("login", "end InitCameraPosition ({0},{1})" , x , y);
    }

    /// <summary>
    /// Entry used by the guide path. After a 0.1 s wait, DelayEnterEx either starts asset loading
    /// or calls EnterKindomSceneEx.
    /// </summary>
    public void GotoKingdom(Vctor2 target)
    {
        Log.I("guide","GotoKingdom pos:{0}" , target);
        m_Vec_TiaoZhuang = target;
        StartCoroutine(DelayEnterEx());
    }

    /// <summary>
    /// isEnterKingdomScene is raised here whichever branch runs, and EnterKindomSceneEx clears it.
    /// </summary>
    private IEnumerator DelayEnterEx()
    {
        yield return new WaitForSeconds(0.1f);
        Log.I("guide", "DelayEnterEx KingdomAssetsLoadDone:{0}", KingdomAssetsLoadDone);
        isEnterKingdomScene = true;
        if (!KingdomAssetsLoadDone)
        {
            KdAssetMgr.LoadKingdomAssets();
        }
        else
        {
            EnterKindomSceneEx();
        }
    }

    /// <summary>
    /// Builds the pools and the first land block only when Scene_AlReady is false. Invok_GoToEx
    /// runs 0.1 s later.
    /// </summary>
    public void EnterKindomSceneEx()
    {
        Log.I("guide", "EnterKindomSceneEx Scene_AlReady:{0}", Scene_AlReady);
        isEnterKingdomScene = false;
        if (!Scene_AlReady)
        {
            Init_ContGameObject();
            Log.I("kingdom","EnterKindomSceneEx InitLand {0}" , m_Vec_TiaoZhuang);
            InitLand(m_Vec_TiaoZhuang);
            Scene_AlReady = true;
        }
        GameMgr.Instance.mAudioMgr.PlayBgMusic("Kingdom_BGMusic");
        // Invoke finds the method by its name string, so renaming Invok_GoToEx stops this call
        // without any compile error.
        Invoke("Invok_GoToEx", 0.1f);
    }

    private void Invok_GoToEx()
    {
        Log.DTag("guide", "Invok_GoToEx");
        SceneMgr.Instance.Cur_Scene = Scene_Type.Scene_KingDom;
        SceneMgr.Instance.Scene_Changing = false;
        Open_KingDom_Scene();
        changeLightMap();

        // In the main guide drama (and not the amended guide), the view recentres with the guide
        // request only while the step is below 15; later steps leave it alone. Every other state
        // takes the normal GotoTargetPosition with an enter-map request.
        if (GuideDramaMgr.IsGuideDramaing && !GuideDramaAmendMgr.IsGuideDAing)
        {
            Log.I("guide", "in drama guide step:{0}", (eDramaStep)GuideDramaMgr.GuideDramaStep);
            if (GuideDramaMgr.GuideDramaStep < 15)
                GuideGoToTargetPos(DataMgr.CKingID, m_Vec_TiaoZhuang, true);
        }
        else
        {
            Log.ETag("guide", "unbelievable exception can not enter this condition");
            GotoTargetPosition(DataMgr.CKingID, m_Vec_TiaoZhuang, true);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventID.EVENT_FIRST_COMING_KINGDOM_EX, true));
    }

    /// <summary>
    /// Normal entry. DelayEnter runs 0.3 s later and either loads assets or calls EnterKindomScene.
    /// </summary>
    public void Goto_KingDom(Vctor2 target)
    {
        m_Vec_TiaoZhuang = target;
        Invoke("DelayEnter", 0.3f);
    }

    /// <summary>
    /// Unlike DelayEnterEx, this path does not raise isEnterKingdomScene.
    /// </summary>
    private void DelayEnter()
    {
        Log.I("kingdom", "DelayEnter KingdomAssetsLoadDone {0}", KingdomAssetsLoadDone);
        if (!KingdomAssetsLoadDone)
        {
            KdAssetMgr.LoadKingdomAssets();
        }
        else
        {
            EnterKindomScene();
        }
    }

    /// <summary>
    /// Outside the amended guide, the field of view starts at 17 and is smoothed 1.3 s later.
    /// Invok_GoTo runs after 1.0 s in every case.
    /// </summary>
    public void EnterKindomScene()
    {
        Log.I("guide", "EnterKindomScene Scene_AlReady {0} IsGuideDAing {1}", Scene_AlReady, GuideDramaAmendMgr.IsGuideDAing);
        isEnterKingdomScene = false;
        if (!Scene_AlReady)
        {
            Init_ContGameObject();
            Log.I("kingdom","EnterKindomScene InitLand {0}" , m_Vec_TiaoZhuang);
            InitLand(m_Vec_TiaoZhuang);
            Scene_AlReady = true;
        }
        GameMgr.Instance.mAudioMgr.PlayBgMusic("Kingdom_BGMusic");
        
        if (!GuideDramaAmendMgr.IsGuideDAing)
        {
            // 进入王国地图相机拉近效果
            m_CameraDrag.InitFov(17f);
            Invoke("Set_KingDom_Cam_Smooth", 1.3f);
        }
        Invoke("Invok_GoTo", 1.0f);
    }

    /// <summary>
    /// Marks the kingdom as the current scene and clears Scene_Changing first. LoadMarchRoadAndArmy
    /// and CreateMarchBackMapView refuse to draw while either check fails.
    /// </summary>
    private void Invok_GoTo()
    {
        Log.I("login", "begin Invok_GoTo IsGuideDramaing {0} IsGuideDAing {1} GuideDramaStep {2}", GuideDramaMgr.IsGuideDramaing, GuideDramaAmendMgr.IsGuideDAing, GuideDramaMgr.GuideDramaStep);
        SceneMgr.Instance.Cur_Scene = Scene_Type.Scene_KingDom;
        SceneMgr.Instance.Scene_Changing = false;
        Open_KingDom_Scene();
        changeLightMap();

        // During the amended guide the drama starts here (RealStartGuide), with no first-entry
        // event and no camera move.
        if (GuideDramaAmendMgr.IsGuideDAing)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventID.START_GUIDE_ARROW, true));
        }
        else if (GuideDramaMgr.IsGuideDramaing && !GuideDramaAmendMgr.IsGuideDAing)
        {
            // Step 15 and later of the main drama get neither the first-entry event nor a camera
            // move.
            if (GuideDramaMgr.GuideDramaStep < 15)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventID.EVENT_FIRST_COMING_KINGDOM, true));
                GuideGoToTargetPos(DataMgr.CKingID, m_Vec_TiaoZhuang, true);
            }
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventID.EVENT_FIRST_COMING_KINGDOM, true));
            GotoTargetPosition(DataMgr.CKingID, m_Vec_TiaoZhuang, true);
        }

        // The mail warning is raised 0.5 s later; Leave_KingDom and ChangeCityPosView lower it
        // again.
        Invoke("delay_ShowDisMark", 0.5f);

        Log.I("login", "InvokeGoto TaskGuidWaited {0} TaskWaiting {1} CreateAllianceCity {2}", TaskGuideMgr.Instance.TaskGuidWaited, GameMgr.Instance.LiveNessController.TaskWaiting, DataMgr.Instance.CreateAllianceCity);
        if (TaskGuideMgr.Instance.TaskGuidWaited)
        {
            TaskGuideMgr.Instance.Task_Guide_Monster();
        }
        if (GameMgr.Instance.LiveNessController.TaskWaiting)
        {
            GameMgr.Instance.LiveNessController.Task_Guide_Monster(m_Vec_TiaoZhuang.x, m_Vec_TiaoZhuang.y);
        }
        // The flag is cleared first, so this prompt appears once. The touch panel opens in mode 4
        // only if league gold covers Creat_Castle_Cost; otherwise a notice is shown.
        if (DataMgr.Instance.CreateAllianceCity)
        {
            DataMgr.Instance.CreateAllianceCity = false;
            if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold >= DataMgr.Instance.AlliaCasDataMgr.Creat_Castle_Cost)
            {
                UIMgr.Instance.OpenWithInt(EUIPage.UI_TouchPanel_Moved, 4);  
            }
            else
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("union_4"), false);
            }
        }

        Log.I("login", "end Invok_GoTo");
    }

    /// <summary>
    /// One-shot handler for START_GUIDE_ARROW. It unregisters itself before the checks that can
    /// return early, so a failed attempt is not retried. It then loads network data and adds
    /// GuideDramaMgr and GuideDramaAmendMgr to the GuideDrama object under the UI root. It reports
    /// the drama state and seeds the enemy castle at GuideDramaAmendMgr.VecTiaozhuanPot. Each
    /// failing step is reported, and the later steps still run.
    /// </summary>
    void RealStartGuide(CoreEvent<bool> arg)
    {
        Log.I("guide", "RealStartGuide arg:{0}", arg.Data);

        if (GuideMgr.Instance != null && GuideMgr.Instance.NpcMgr != null)
        {
            GuideMgr.Instance.NpcMgr.ChangedNpc(1, I18N.T("newplayer_guide_introduce2"), false);
        }
        else
        {
            Log.ETag("guide", "GuideMgr.Instance or GuideMgr.Instance.NpcMgr is null");
        }

        EventMgr.Instance.RemoveEventListener<bool>(EventID.START_GUIDE_ARROW, RealStartGuide);

        if (GameMgr.Instance.Uiroot == null)
        {
            GalveniaSDK.ReportException("fatal", "UIMgr.Instance.UIROOT is null", "RealStartGuide");
            return;
        }
        var transform = GameMgr.Instance.Uiroot.transform.Find("GuideDrama");
        if (transform == null)
        {
            GalveniaSDK.ReportException("fatal", "can not found GuideDrama in UIMgr.Instance.UIROOT", "RealStartGuide");
            return;
        }

        Log.I("guide", "begin InitNetDataInfo");
        DataMgr.Instance.InitNetDataInfo();
        Log.I("guide", "end InitNetDataInfo");
        var go = transform.gameObject;
        try
        {
            go.AddComponent<GuideDramaMgr>();
            Log.I("guide", "AddComponent<GuideDramaMgr>");
        }
        catch
        {
            GalveniaSDK.ReportException("fatal", "AddComponent GuideDramaMgr fail", "RealStartGuide");
        }
        try
        {
            go.AddComponent<GuideDramaAmendMgr>();
            Log.I("guide", "AddComponent<GuideDramaAmendMgr>");
        }
        catch
        {
            GalveniaSDK.ReportException("fatal", "AddComponent GuideDramaAmendMgr fail", "RealStartGuide");
        }
        // Checked because either AddComponent above may have thrown.
        if (GuideDramaMgr.Instance)
        {
            GuideDramaMgr.Instance.SendSeverGuiDramaState();
        }
        if (GuideDramaAmendMgr.Instance)
        {
            try
            {
                GuideDramaAmendMgr.Instance.InitWildMapEnemy(GuideDramaAmendMgr.VecTiaozhuanPot);
            }
            catch (Exception e)
            {
                GalveniaSDK.ReportException("fatal", "InitWildMapEnemy fail msg " + e.Message, "RealStartGuide");
            }
        }
    }

    private void delay_ShowDisMark()
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventID.SHOW_NEW_MAIL_WARNING, true));
    }

    /// <summary>
    /// Teardown is staged. Clear_kingdom_info runs after 0.2 s and removes the map data, march
    /// views and land cells. Invok_Leave runs after 0.5 s, destroys the chunk pools and closes the
    /// camera. Scene_AlReady is cleared first so the next entry rebuilds everything.
    /// </summary>
    public void Leave_KingDom()
    {
        Scene_AlReady = false;
        Claer_kingdommap();
        C2S.ProtoKingdomMgr.LeaveMapInfoRequest(DataMgr.Instance.UserData.UserId);
        Invoke("Invok_Leave", 0.5f);
    }

    private void Invok_Leave()
    {
        Release_KingdomAssect();
        Close_KingDom_Scene();
        changeDisableLightMap();
        // Leave_KingDom cleared Scene_AlReady, so this reset runs only if an entry rebuilt the
        // scene during the half-second wait.
        if (Scene_AlReady)
        {
            resetKingdomMap(DataMgr.CurCastleInfo.Pos);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventID.SHOW_NEW_MAIL_WARNING, false));

        UnityEngineExtends.ReleaseMemory();
    }

    // 离开王国地图删除各种动态加载
    void Release_KingdomAssect()
    {
        foreach (var continfo in m_ContGameObject01.Values)
        {
            if (continfo.contMap != null)
            {
                continfo.contMap.DestroyObj();
            }
        }
        m_ContGameObject01.Clear();
        foreach (var continfo in m_ContGameObject02.Values)
        {
            if (continfo.contMap != null)
            {
                continfo.contMap.DestroyObj();
            }
        }
        m_ContGameObject02.Clear();
        for (var i = 0; i < mLiuBianXing.Count; i++)
        {
            mLiuBianXing[i].DestroyObj();
        }
        mLiuBianXing.Clear();
        foreach (var g in m_Kland_Dic.Values)
        {
            if (g.gameObject != null)
            {
                g.transform.DestroyObj();
            }
        }
        m_Kland_Dic.Clear();
    }

    void Set_KingDom_Cam_Smooth()
    {
        m_CameraDrag.Set_distance_Smooth();
    }

    /// <summary>
    /// Recentres the whole view on target. It records the kingdom id and target, resets the chunk
    /// window and camera, and lets addLand fill missing cells over the next frames. It then
    /// announces the kingdom id and, when isenterMap is true, asks the server for the map around
    /// target.
    /// </summary>
    public void GotoTargetPosition(int kingid , Vctor2 target, bool isenterMap)
    {
        int xi = target.x;
        int yi = target.y;
        Log.I("login", "begin GotoTargetPosition kingid {0} x {1} y {2} isenterMap {3} IsGuideDramaing {4}" , kingid , xi , yi , isenterMap , GuideDramaMgr.IsGuideDramaing);

        DataMgr.CKingID = kingid;

        targetPosition = target;


        if (GuideDramaMgr.IsGuideDramaing)
        {
            GuideDramaMgr.CityPos = targetPosition;
        }
        resetKingdomMap(target);
        StartCoroutine(addLand(target));
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>( EventID.KINGDOM_CHANGESTATE , kingid));
        if (isenterMap)
        {
            C2S.ProtoKingdomMgr.EnterMapInfoRequest(target, kingid, DataMgr.Instance.UserData.UserId);
        }
        Log.I("login", "end GotoTargetPosition");
    }

    /// <summary>
    /// Same recentring as GotoTargetPosition, but it leaves DataMgr.CKingID untouched and sends no
    /// KINGDOM_CHANGESTATE event. The enter request is the guide variant and takes plain
    /// coordinates.
    /// </summary>
    public void GuideGoToTargetPos(int kingid , Vctor2 pos, bool isenterMap)
    {
        Log.I("login", "begin GuideGoToTargetPos kingid {0} x {1} y {2} isenterMap {3} IsGuideDramaing {4}" , kingid , pos.x , pos.y , isenterMap , GuideDramaMgr.IsGuideDramaing);
        targetPosition = pos;
        if (GuideDramaMgr.IsGuideDramaing)
        {
            GuideDramaMgr.CityPos = targetPosition;
        }
        int xi = pos.x;
        int yi = pos.y;
        
        resetKingdomMap(pos);
        StartCoroutine(addLand(pos));
        
        if (isenterMap)
        {
            C2S.ProtoKingdomMgr.GuideEnterMapInfoRequest(xi, yi);
        }
        Log.I("login", "end GuideGoToTargetPos");
    }

    /// <summary>
    /// Installs the kingdom lightmap set; called on each entry once the camera is enabled.
    /// </summary>
    void changeLightMap()
    {
        LightmapSettings.lightmaps = KingdomLightMap;
    }

    void changeDisableLightMap()
    {
    }

    /// <summary>
    /// Works in two passes. First every pooled chunk is hidden and marked free, but keeps its key.
    /// Then each of the 3×3 chunks around pos / 32 is reactivated if a pool still holds its key, or
    /// taken from a free slot through GetContMap. Only chunks taken from free slots are renamed and
    /// moved; the camera is reset last.
    /// </summary>
    void resetKingdomMap(Vctor2 pos)
    {
        Log.I("kingdom", " begin resetKingdomMap ({0},{1})", pos.x, pos.y);

        foreach (var kv in m_ContGameObject01)
        {
            if (kv.Value == null)
            {
                Log.ETag("kingdom", "resetKingdomMap contMapInfo is null");
                continue;
            }
            kv.Value.isUsed = false;
            if (kv.Value.contMap)
            {
                kv.Value.contMap.SetActive(false);
            }
            else
            {
                Log.ETag("kingdom", "resetKingdomMap contMapInfo.contMap is null");
            }
        }
        foreach (var kv in m_ContGameObject02)
        {
            if (kv.Value == null)
            {
                Log.ETag("kingdom", "resetKingdomMap contMapInfo is null");
                continue;
            }
            kv.Value.isUsed = false;
            if (kv.Value.contMap)
            {
                kv.Value.contMap.SetActive(false);
            }
            else
            {
                Log.ETag("kingdom", "resetKingdomMap contMapInfo.contMap is null");
            }
        }

        for (int i = -1; i < 2; ++i)
        {
            for (int j = -1; j < 2; ++j)
            {
                int x = pos.x / 32 + i;
                int y = pos.y / 32 + j;
                Vctor2 vec = new Vctor2(x, y);
                if (m_ContGameObject01.ContainsKey(vec))
                {
                    Init_Land_State(m_ContGameObject01[vec] , x , y);
                }
                else if (m_ContGameObject02.ContainsKey(vec))
                {
                    Init_Land_State(m_ContGameObject02[vec] , x , y);
                }
                else
                {
                    var go = GetContMap(x , y);
                    if (go != null)
                    {
                        go.name = "cont" + (pos.x / 32 + i) + "_" + (pos.y / 32 + j);
                        go.position = GetContPositionByXY((pos.x / 32 + i), (pos.y / 32 + j));
                    }
                    else
                    {
                        Log.ETag("kingdom", "resetKingdomMap X:{0} Y:{1}  can not found land contX{2} contY{3}", pos.x, pos.y, x, y);
                    }
                }
            }
        }

        InitCameraPosition(pos);
        m_CameraDrag.InitCameraPosition(pos);
        Log.I("kingdom", "end resetKingdomMap ({0},{1})", pos.x, pos.y);
    }

    /// <summary>
    /// Shifts the 3×3 chunk window by one chunk. Jumps of two or more on either axis return here
    /// and need resetKingdomMap. A straight step frees the trailing row or column and fills the
    /// leading one. Example: old (5,5) to new (5,6) frees row y = 4 (x 6, 5, 4) and fills row y = 7
    /// (x 4, 5, 6).
    /// </summary>
    public void UpdateContPoint(int newarearX, int newarearY, int oldarearX, int oldarearY)
    {
        int xi  = newarearX - oldarearX;
        int yi  = newarearY - oldarearY;
        if (Mathf.Abs(xi) >= 2 || Mathf.Abs(yi) >= 2)
        {
            return;
        }

        int new_positionX;
        int new_positionY;
        int old_positionX;
        int old_positionY;
        if (xi == 0)
        {
            for (int i = -1; i < 2; ++i)
            {
                new_positionX = newarearX + i;
                new_positionY = newarearY + yi;
                old_positionX = oldarearX - i;
                old_positionY = oldarearY - yi;
                changeContPosition(new_positionX, new_positionY, old_positionX, old_positionY);
            }
        }
        else if (yi == 0)
        {
            for (int i = -1; i < 2; ++i)
            {
                new_positionX = newarearX + xi;
                new_positionY = newarearY + i;
                old_positionX = oldarearX - xi;
                old_positionY = oldarearY - i;
                changeContPosition(new_positionX, new_positionY, old_positionX, old_positionY);
            }
        }
        else
        {
            // Diagonal step: cells of the new window that overlap the old one are skipped, leaving
            // five pairs. Example: old (5,5) to new (6,6) fills (7,5), (7,6), (5,7), (6,7), (7,7)
            // and frees (4,6), (4,5), (6,4), (5,4), (4,4).
            for (int j = -1; j < 2; j++)
            {
                for (int i = -1; i < 2; ++i)
                {
                    new_positionX = newarearX + xi * i;
                    new_positionY = newarearY + yi * j;
                    if(Mathf.Abs(new_positionX - oldarearX) <= 1 && Mathf.Abs(new_positionY - oldarearY) <= 1)
                        continue;
                    old_positionX = oldarearX - xi * i;
                    old_positionY = oldarearY - yi * j;
                    changeContPosition(new_positionX, new_positionY, old_positionX, old_positionY);
                }
            }
        }
    }

    /// <summary>
    /// Frees the chunk at from before placing to: it is hidden and marked unused, and keeps its key
    /// so it can be handed out again. This lets a same-type move reuse the chunk just freed. A
    /// chunk already keyed at to is only reactivated. Otherwise GetContMap supplies one, whose
    /// combined trees are reset before it is renamed and moved.
    /// </summary>
    void changeContPosition(int new_positionX, int new_positionY, int old_positionX, int old_positionY)
    {
        var from = new Vctor2(old_positionX, old_positionY);
        var to = new Vctor2(new_positionX , new_positionY);

        if (m_ContGameObject01.ContainsKey(from))
        {
            m_ContGameObject01[from].contMap.SetActive(false);
            m_ContGameObject01[from].isUsed = false;
        }
        else if (m_ContGameObject02.ContainsKey(from))
        {
            m_ContGameObject02[from].contMap.SetActive(false);
            m_ContGameObject02[from].isUsed = false;
        }

        if (m_ContGameObject01.ContainsKey(to))
        {
            Init_Land_State(m_ContGameObject01[to], new_positionX, new_positionY);
        }
        else if (m_ContGameObject02.ContainsKey(to))
        {
            Init_Land_State(m_ContGameObject02[to], new_positionX, new_positionY);
        }
        else
        {
            var go = GetContMap(new_positionX, new_positionY);
            go.FindChild("ShowParent/Tree").GetComponent<combineTree>().Reset();
            go.name = "cont" + new_positionX + "_" + new_positionY;
            go.position = GetContPositionByXY(new_positionX, new_positionY);
        }

    }

    public void addNewLand(Vctor2 vec)
    {
        StartCoroutine(addLand(vec));
        targetPosition = vec;
    }

    /// <summary>
    /// Creates only the cells of the 14 × 23 block around pos that m_Kland_Dic lacks, all within
    /// one frame. It then waits a frame and drops distant cells through RemoveUnusedArea.
    /// Exceptions from that step are logged, so the coroutine still ends normally.
    /// </summary>
    IEnumerator addLand(Vctor2 pos)
    {
        for (int i = -7; i < 7; ++i)
        {
            for (int j = -10; j < 13; ++j)
            {
                int landx = pos.x + i;
                int landy = pos.y + j;
                var vec = new Vctor2(landx , landy);
                if (!LandMgr_Dic_ContainKey(vec))
                {
                    Transform go = Init_Mesh_By_Pos(landx, landy);
                    if (go == null)
                    {
                        Log.ETag("kingdom", "Init_Mesh_By_Pos fail {0}", vec);
                        continue;
                    }
                    go.name = "land" + landx + "_" + landy;
                    if (AreaRoot)
                    {
                        UIUsefulTool.SetGridChild(go, AreaRoot, true);
                    }
                    else
                    {
                        Log.ETag("kingdom", "addLand AreaRoot is null");
                        continue;
                    }
                    
                    InitLandPosition(go, landx, landy);
                    Add_To_LandMgrDic(vec, go.GetComponent<KLandMgr>());
                }

            }
        }

        yield return null;

        try
        {
            RemoveUnusedArea(pos);
        }
        catch (Exception e)
        {
            Log.ETag("asset", "Addland RemoveUnusedArea exception msg {0}" , e.Message);
        }
        
    }

    /// <summary>
    /// Rebuilds the lookup used by ContainsPoint: 14 columns (x − 7 .. x + 6) by 19 rows (y − 9 ..
    /// y + 9), 266 cells around pos. The ContainsKey test after the Clear never finds a duplicate,
    /// because each pair is visited once.
    /// </summary>
    public void Add_Vctor(Vctor2 pos)
    {
        _landHasBuildInfo.Clear();
        for (int i = -7; i < 7; ++i)
        {
            for (int j = -9; j < 10; ++j)
            {
                int landx = pos.x + i;
                int landy = pos.y + j;
                Vctor2 vec = new Vctor2(landx, landy);
                if (!_landHasBuildInfo.ContainsKey(vec))
                {
                    _landHasBuildInfo.Add(vec, true);
                }

            }
        }
    }

    /// <summary>
    /// Instantiates one land cell. Coordinates outside 0..767 get mMeshLand1; in-map cells get
    /// mMeshLand plus border effects on edge cells. Columns 0 and 767 get the side border, the
    /// latter turned 180°. Rows 0 and 767 get a bottom border whose variant, B0 or B1, alternates
    /// with column parity, and the top row is turned 180°. Corner cells get both borders. Any
    /// exception is logged, and whatever was instantiated so far is returned.
    /// </summary>
    private Transform Init_Mesh_By_Pos(int _X, int _Y)
    {
        Transform ret = null;
        try
        {
            if (_X < 0 || _Y < 0 || _X > WIDTH - 1 || _Y > HEIGHT - 1)
            {
                if (mMeshLand1 == null)
                {
                    GalveniaSDK.ReportException("assets", "mMeshLand1 is null", "KindomSceneMgr.Init_Mesh_By_Pos");
                    return null;
                }

                if (transform)
                {
                    ret = UnityEngineExtends.InstantiateObj(mMeshLand1, transform.position, transform.rotation);
                }
            }
            else
            {
                if (mMeshLand == null)
                {
                    GalveniaSDK.ReportException("assets", "mMeshLand is null", "KindomSceneMgr.Init_Mesh_By_Pos");
                    return null;
                }

                if (transform)
                {
                    ret = UnityEngineExtends.InstantiateObj(mMeshLand, transform.position, transform.rotation);
                }
                else
                {
                    Log.ETag("assets" , "the transform is null");
                }
                if (ret == null)
                {
                    Log.ETag("assets" , "mMeshLand ins fail ({0},{1})",_X,_Y);
                    return null;
                }
                if (_X == 0)
                {
                    var trans = LoadEffect("FX_wordmapBorder_L");
                    if (trans)
                    {
                        UIUsefulTool.SetGridChild(trans, ret.transform, true);
                    }

                    if (_Y == 0)
                    {
                        trans = LoadEffect("Fx_wordmapBorder_B1");
                        if (trans)
                        {
                            UIUsefulTool.SetGridChild(trans, ret.transform, true);
                        }
                    }
                    else if (_Y == HEIGHT - 1)
                    {
                        trans = LoadEffect("Fx_wordmapBorder_B0");
                        if (trans)
                        {
                            UIUsefulTool.SetGridChild(trans, ret.transform, 1f, Vector3.zero, Quaternion.Euler(0, 180, 0), true);
                        }
                    }
                }
                else if (_X == HEIGHT - 1)
                {
                    var trans = LoadEffect("FX_wordmapBorder_L");
                    if (trans)
                    {
                        UIUsefulTool.SetGridChild(trans, ret.transform, 1f, Vector3.zero, Quaternion.Euler(0, 180, 0), true);
                    }

                    if (_Y == 0)
                    {
                        trans = LoadEffect("Fx_wordmapBorder_B0");
                        if (trans)
                        {
                            UIUsefulTool.SetGridChild(trans, ret.transform, true);
                        }
                    }
                    else if (_Y == HEIGHT - 1)
                    {
                        trans = LoadEffect("Fx_wordmapBorder_B1");
                        if (trans)
                        {
                            UIUsefulTool.SetGridChild(trans, ret.transform, 1f, Vector3.zero, Quaternion.Euler(0, 180, 0), true);
                        }
                    }
                }
                else if (_Y == 0)
                {
                    Transform trans;
                    if (_X % 2 == 0)
                    {
                        trans = LoadEffect("Fx_wordmapBorder_B1");
                    }
                    else
                    {
                        trans = LoadEffect("Fx_wordmapBorder_B0");
                    }
                    if (trans)
                    {
                        UIUsefulTool.SetGridChild(trans, ret.transform, true);
                    }
                }
                else if (_Y == HEIGHT - 1)
                {
                    Transform trans;
                    if (_X % 2 == 0)
                    {
                        trans = LoadEffect("Fx_wordmapBorder_B0");
                    }
                    else
                    {
                        trans = LoadEffect("Fx_wordmapBorder_B1");
                    }
                    if (trans)
                    {
                        UIUsefulTool.SetGridChild(trans, ret.transform, 1f, Vector3.zero, Quaternion.Euler(0, 180, 0), true);
                    }
                }
            }
        }
        catch
        {
            Log.ETag("kingdom" , "Init_Mesh_By_Pos fail");
        }
        return ret;
    }

    /// <summary>
    /// Shows and claims a chunk. Its ShowParent content is visible only for chunk coordinates
    /// 0..31; other chunks show only their base object.
    /// </summary>
    void Init_Land_State(contMapInfo contmap , int x , int y)
    {
        if (contmap == null || contmap.contMap == null)
        {
            Log.ETag("kingdom", "_contmap or _contmap.contMap is null");
            return;
        }
        contmap.contMap.SetActive(true);
        contmap.isUsed = true;

        if (contmap.m_ShowParent == null)
        {
            Log.ETag("kingdom", "_contmap.m_ShowParent is null");
            return;
        }
        if (x < 0 || y < 0 || x > 31 || y > 31) // 0--31
        {
            contmap.m_ShowParent.SetActive(false);
        }
        else
        {
            contmap.m_ShowParent.SetActive(true);
        }
    }

    /// <summary>
    /// Forwards to the combineTree of the chunk that holds vec (vec / 32). Callers pass isPlant
    /// true for cells without a building and false before placing something there. Nothing happens
    /// when that chunk is not in either pool.
    /// </summary>
    public void Planet_DeleteTree(Vctor2 vec, bool isPlant,bool isMoveMap)
    {
        if (Get_Cont_byVec(vec) != null)
        {
            Get_Cont_byVec(vec).FindChild("ShowParent/Tree").GetComponent<combineTree>().Set_Tree_State(vec, isPlant);
        }
    }

    /// <summary>
    /// Keeps cells with |x − area.x| ≤ 7 and y − area.y between −9 and 13; every other cell has its
    /// content destroyed and is removed. Keys are gathered first, because removing from a
    /// Dictionary inside its foreach throws. Entries whose component is already destroyed are
    /// skipped and stay in the map.
    /// </summary>
    void RemoveUnusedArea(Vctor2 area)
    {
        if (m_Kland_Dic.Count == 0)
        {
            return;
        }
        var delKeys = new List<Vctor2>();
        foreach (var kv in m_Kland_Dic)
        {
            if (!kv.Value)
                continue;
            var vec = kv.Key;
            int xi = vec.x;
            int yi = kv.Key.y;
            if (Mathf.Abs(xi - area.x) >= 8 || (yi - area.y >= 14 || yi - area.y <= -10))
            {
                kv.Value.Destory_All();
                delKeys.Add(kv.Key);
            }
        }
        for (int i = 0; i < delKeys.Count; ++i)
        {
            Delete_From_LandMgrDic(delKeys[i]);
        }
    }

    /// <summary>
    /// The mail warning is lowered, then raised again only when the castle is found; if it is not
    /// found, the warning stays lowered. A non-zero delayTime defers the recentring by that many
    /// seconds.
    /// </summary>
    public void ChangeCityPosView(int cityId, int delayTime)
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventID.SHOW_NEW_MAIL_WARNING, false));
        var info = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (info != null)
        {
            if (delayTime == 0)
            {
                GotoTargetPosition(info.KingID, info.Pos, false);
            }
            else
            {
                StartCoroutine(ChangeCityPos(info, delayTime));
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventID.SHOW_NEW_MAIL_WARNING, true));
        }
    }

    IEnumerator ChangeCityPos(UserCastleInfo cInfo, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        GotoTargetPosition(cInfo.KingID, cInfo.Pos, false);
    }

    /// <summary>
    /// An ongoing castle move is re-validated against the new data first. Both coroutines are
    /// started by name, so Stop_InitWildMap can stop them by name; StopCoroutine(string) only
    /// reaches coroutines started with the string overload.
    /// </summary>
    public void InitWildMapInfo()
    {
        if (Move_Castle_Model > 0)
        {
            Update_After_Get_Data();
        }
        StartCoroutine("InitWildMap", targetPosition);

        StartCoroutine("InitmarchRoad");
    }

    public void Stop_InitWildMap()
    {
        CancelInvoke("Tick");
        StopCoroutine("InitWildMap");
        StopCoroutine("InitmarchRoad");
    }

    /// <summary>
    /// Applies the server's building data to a 14 × 17 block around pos (x − 7 .. x + 6, rows y + 8
    /// down to y − 8) in a single frame. Each building type is drawn by its setter. Loaded empty
    /// cells with land_State 0 get their tree back, and stationed or gathering marches get a camp
    /// or resource tag. Afterwards Tick repeats every 5 s and KINGDOM_INIT_FINISH is raised.
    /// </summary>
    protected IEnumerator InitWildMap(Vctor2 pos)
    {
        Log.I("map","InitWildMap {0}" , pos);

        for (int i = -7; i < 7; ++i)
        {
            for (int j = 8; j > -9; --j)
            {
                int landx = pos.x + i;
                int landy = pos.y + j;
                Vctor2 vec = new Vctor2(landx, landy);
                if (DataMgr.Instance.LandBuildingInfo.ContainsKey(vec))
                {
                    if (DataMgr.Instance.LandBuildingInfo[vec] != null)
                    {
                        switch (DataMgr.Instance.LandBuildingInfo[vec].Ptype)
                        {
                            case PointType.type_playercastle:
                                
                                // A castle flagged for the move effect is drawn 3.5 s later,
                                // behind the move animation, instead of at once.
                                if (DataMgr.Instance.LandBuildingInfo[vec].ShowMoveCastleEffect)
                                {
                                    Creat_Castle_OnMap(vec, 3.5f);
                                }
                                else
                                {
                                    Set_Kingdom_Castle(vec, DataMgr.Instance.LandBuildingInfo[vec]);
                                }
                                break;
                            case PointType.type_guildcastle:
                                SetAllianceCastle(new Vctor2(landx, landy) , DataMgr.Instance.LandBuildingInfo[vec]);
                                break;
                            case PointType.type_monster:
                                SetMonsterPic(landx, landy, DataMgr.Instance.LandBuildingInfo[vec].Level, DataMgr.Instance.LandBuildingInfo[vec].CastleId,
                                DataMgr.Instance.LandBuildingInfo[vec].m_total_life, DataMgr.Instance.LandBuildingInfo[vec].m_cur_life, true);
                                break;
                            case PointType.type_resourcepoint:
                                Set_Kingdom_Res(landx, landy, DataMgr.Instance.LandBuildingInfo[vec]);
                                break;
                            case PointType.type_tribecastle:
                                Set_Kingdom_Barbarian(landx , landy , DataMgr.Instance.LandBuildingInfo[vec]);
                                break;
                            case PointType.type_Relic:
                                SetRelicBuild( landx, landy , DataMgr.Instance.LandBuildingInfo[vec]);
                                break;
                            case PointType.type_MagicNet:
                                SetMagicNetBuild( landx, landy , DataMgr.Instance.LandBuildingInfo[vec]);
                                break;
                        }
                    }
                }
                else
                {
                    if (m_Kland_Dic.ContainsKey(vec) && m_Kland_Dic[vec].land_State == 0)
                    {
                        Planet_DeleteTree(vec, true, true);
                    }
                }
                var minfo = DataMgr.Instance.GetmarchInfoByTargetPos(vec, march_Type.station_stay);
                if (minfo != null)
                {
                    Set_marching_Camp(vec, minfo.marchID, true);
                }
                else
                {
                    minfo = DataMgr.Instance.GetmarchInfoByTargetPos(vec, march_Type.resource_stay);
                    // A resource tag is set only where the point itself is still present in
                    // LandBuildingInfo.
                    if (minfo != null && DataMgr.Instance.LandBuildingInfo.ContainsKey(vec))
                    {
                        Set_Resource_Tag(vec,minfo.UserID, minfo.league_id, minfo.marchID);
                    }
                }
            }
        }
        // Stop_InitWildMap cancels this repeat by the name Tick.
        InvokeRepeating("Tick", 0, 5);
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventID.KINGDOM_INIT_FINISH, true));
        
        yield return null;
    }

    private void Tick()
    {
        EventSysteam.RaiseFlagTick();
    }

    /// <summary>
    /// Redraws a player castle. Buff effects follow the point's gainBuff, debuff and protected_buff
    /// flags, and the protection effect is removed when that flag is off. A fire or smoke effect is
    /// added while the last defence is recent, and the sprite is refreshed. LandBuildingInfo[vec]
    /// is read directly, so vec must be present there.
    /// </summary>
    public void Set_Kingdom_Castle(Vctor2 vec, PointInfo _info)
    {
        if (LandMgr_Dic_ContainKey(vec))
        {
            if (DataMgr.Instance.LandBuildingInfo[vec].Ptype == PointType.type_playercastle)
            {
                if (DataMgr.Instance.LandBuildingInfo[vec].gainBuff)
                {
                    S_D_Castle_buff(m_Kland_Dic[vec], 0, 1);
                }
                if (DataMgr.Instance.LandBuildingInfo[vec].debuff)
                {
                    S_D_Castle_buff(m_Kland_Dic[vec], 0, 2);
                }
                if (DataMgr.Instance.LandBuildingInfo[vec].protected_buff)
                {
                    S_D_Castle_buff(m_Kland_Dic[vec], 0, 3);
                }
                else
                {
                    S_D_Castle_buff(m_Kland_Dic[vec], 1, 3);
                }


                // Judge_Castle_OnFire returns the remaining burn time. A castle whose last march
                // was a returning attack has 3000 taken off. At 300 elapsed, 3300 − 3000 = 300
                // remains; at 600 elapsed the result is negative and no effect is added. A
                // last_defence_result of 0 picks the burning effect, anything else smoke.
                int fireTime = Judge_Castle_OnFire(DataMgr.Instance.LandBuildingInfo[vec].time_last_defence);

                if (_info.last_march_type == (int)march_Type.attack_back || _info.last_march_type == (int)march_Type.tribeAttackCastle_back)
                {
                    fireTime -= 3000;
                }

                if (fireTime > 0)
                {
                    if (_info.last_defence_result == 0)
                    {
                        Add_FireBurning_Effect(m_Kland_Dic[vec], fireTime, "FX_Burning");
                    }
                    else
                    {
                        Add_FireBurning_Effect(m_Kland_Dic[vec], fireTime, "FX_City_Smoke");
                    }
                }
            }
            Set_Build_Pic(m_Kland_Dic[vec], _info, _info.Level, string.Empty, 0);
        }
    }

    /// <summary>
    /// Same as Set_Kingdom_Castle but without the 3000 reduction; InitEnemyCastle uses it for the
    /// guide's enemy castle.
    /// </summary>
    public void Set_Kingdom_Castle_Demo(int _landx , int _landy , PointInfo _info)
    {
        Vctor2 vec = new Vctor2( _landx , _landy);
        if (LandMgr_Dic_ContainKey(vec))
        {
            if (DataMgr.Instance.LandBuildingInfo[vec].Ptype == PointType.type_playercastle)
            {
                if (DataMgr.Instance.LandBuildingInfo[vec].gainBuff)
                {
                    S_D_Castle_buff(m_Kland_Dic[vec], 0, 1);
                }
                if (DataMgr.Instance.LandBuildingInfo[vec].debuff)
                {
                    S_D_Castle_buff(m_Kland_Dic[vec], 0, 2);
                }
                if (DataMgr.Instance.LandBuildingInfo[vec].protected_buff)
                {
                    S_D_Castle_buff(m_Kland_Dic[vec], 0, 3);
                }
                else
                {
                    S_D_Castle_buff(m_Kland_Dic[vec], 1, 3);
                }


                int fireTime = Judge_Castle_OnFire(DataMgr.Instance.LandBuildingInfo[vec].time_last_defence);
                if (fireTime > 0)
                {
                    if (_info.last_defence_result == 0)
                    {
                        Add_FireBurning_Effect(m_Kland_Dic[vec], fireTime, "FX_Burning");
                    }
                    else
                    {
                        Add_FireBurning_Effect(m_Kland_Dic[vec], fireTime, "FX_City_Smoke");
                    }
                }
            }
            Set_Build_Pic(m_Kland_Dic[vec], _info, _info.Level, string.Empty, 0);
        }
    }

    /// <summary>
    /// For resource points, the castle id goes to Set_Build_Pic as its level argument and the tag
    /// comes from GetmarchTag. Other point types get level 0 and no tag. LandBuildingInfo[vec] must
    /// exist, or reading the march id throws.
    /// </summary>
    public void Set_Kingdom_Res(int landX, int landY, PointInfo pInfo , bool needEffect = false)
    {
        var vec = new Vctor2(landX , landY);
        if (!LandMgr_Dic_ContainKey(vec))
        {
            Log.ETag("map" , "cant found the land info vec {0}" , vec);
            return;
        }
        int castleId = 0;
        string spriteTag = string.Empty;
        if (pInfo.Ptype == PointType.type_resourcepoint)
        {
            castleId = pInfo.CastleId;
            spriteTag = GetmarchTag(landX, landY);
        }
        else if (pInfo.Ptype == PointType.type_resourcepoint)
        {
            spriteTag = GetmarchTag(landX, landY);
        }
        int marchId = DataMgr.Instance.LandBuildingInfo[vec].MarchId;
        var kLand = m_Kland_Dic[vec];
        Set_Build_Pic(kLand, pInfo, castleId, spriteTag, marchId);
        if (needEffect)
        {
            Show_Effect_OnGrid(kLand , "Effect_LairCreate");
        }
    }

    /// <summary>
    /// Tribe castles use their CastleId as the level for the sprite table.
    /// </summary>
    public void Set_Kingdom_Barbarian(int _landx , int _landy , PointInfo _info)
    {
        Vctor2 vec = new Vctor2(_landx, _landy);
        if (LandMgr_Dic_ContainKey(vec))
        {
            Set_Build_Pic(m_Kland_Dic[vec], _info, _info.CastleId, string.Empty, 0);
        }
    }

    /// <summary>
    /// Removes the cell's current UI object, or the tree on it when there is no UI object.
    /// City_level points use the castle's own sprite; other points use the table sprite for level.
    /// UIMgr then builds the new UI object from the MapCellData.
    /// </summary>
    void Set_Build_Pic(KLandMgr kLand, PointInfo info, int level, string tagSprite, int marchId)
    {
        Vctor2 vec = info.GridPos;
        if (kLand.m_UI_GO != null)
        {
            kLand.Destory_Target(kLand.m_UI_GO.Go);
        }
        else
        {
            Planet_DeleteTree(vec, false, true);
        }
        string table_name = FGetTableValue.GetKingdom_Build_tableName(info.Ptype);
        string SpriteName;
        if (table_name == "city_level")
        {
            SpriteName = info.KindomCastleSprite;
            Log.DTag("citydress", "spriteName {0}", SpriteName);
        }
        else
        {
            SpriteName = FGetTableValue.Get_Kingdom_SpirteName(level, table_name);
        }
        UIMgr.Instance.Set_build_sprite(new MapCellData(kLand.gameObject, SpriteName, tagSprite, vec, marchId, info));
    }

    /// <summary>
    /// The fire or smoke effect is added first. The method then returns early when the existing
    /// model's name, which holds its level, matches the new level. Otherwise the old model and UI
    /// object are replaced, the seven-cell neighbourhood gets state 1, and a new model named by its
    /// level is parented at 140°.
    /// </summary>
    public void SetAllianceCastle(Vctor2 vec, PointInfo _info)
    {
        if (LandMgr_Dic_ContainKey(vec))
        {
            int firetime = Judge_Castle_OnFire(DataMgr.Instance.LandBuildingInfo[vec].time_last_defence);
            if (firetime > 0)
            {
                if (_info.last_defence_result == 0)
                {
                    Add_FireBurning_Effect(m_Kland_Dic[vec], firetime, "FX_LMBurning");
                }
                else
                {
                    Add_FireBurning_Effect(m_Kland_Dic[vec], firetime, "FX_LMSmoking");
                }

            }

            if (m_Kland_Dic[vec].m_AllianceBuild != null)
            {
                // int.Parse relies on the model being named by its level below; renaming that
                // object makes this throw.
                int Alliance_Level = int.Parse(m_Kland_Dic[vec].m_AllianceBuild.name);
                if (_info.Level == Alliance_Level)
                {
                    return;
                }
                else
                {
                    m_Kland_Dic[vec].Destory_Target(m_Kland_Dic[vec].m_AllianceBuild);
                    m_Kland_Dic[vec].Destory_Target(m_Kland_Dic[vec].m_UI_GO.Go);
                }
            }
            Set_Land_To_Alliance(vec, 1);
            Transform tran = UnityEngineExtends.InstantiateObj(m_Alliance_Root.transform , transform.position, transform.rotation);
            if (tran != null)
            {
                tran.name = _info.Level.ToString();
                UIUsefulTool.SetGridChild(tran, m_Kland_Dic[vec].transform, 1f, new Vector3(0, 0, 0), Quaternion.Euler(0, 140, 0), true);
                tran.SetMaterialRenderQueue(3002);
                tran.FindChild("light").SetMaterialRenderQueue(5500);
                m_Kland_Dic[vec].m_AllianceBuild = tran;
            }
            else
            {
                Log.ETag("build" , "m_Alliance_Root ins fail");
            }
            Set_Build_Pic(m_Kland_Dic[vec], _info, _info.Level, string.Empty, 0);
        }
    }

    /// <summary>
    /// Builds the relic model once per cell; later calls return before the sprite is refreshed. The
    /// reference is stored even when instantiation fails; it is then null, so a later call tries
    /// again.
    /// </summary>
    public void SetRelicBuild(int x, int y , PointInfo info)
    {
        Vctor2 vec = new Vctor2(x, y);
        if (LandMgr_Dic_ContainKey(vec))
        {
            if (m_Kland_Dic[vec].m_RelicBuild != null)
            {
                return;
            }
            Transform go = UnityEngineExtends.InstantiateObj(m_Relic_Build, transform.position, transform.rotation);
            if (go != null)
            {
                UIUsefulTool.SetGridChild(go, m_Kland_Dic[vec].transform, 1f, true);
                go.transform.SetMaterialRenderQueue(3002);
            }
            m_Kland_Dic[vec].m_RelicBuild = go;

            Set_Build_Pic(m_Kland_Dic[vec], info, 0, string.Empty, 0);
        }
    }

    /// <summary>
    /// The sprite is refreshed on every call, the model only once. Relic levels 1, 2 and 3 pick the
    /// altar, tower and holy-place prefabs; other levels create nothing. The surrounding seven
    /// cells get states 4, 3 and 2 respectively.
    /// </summary>
    public void SetMagicNetBuild(int x, int y, PointInfo _info)
    {
        Vctor2 vec = new Vctor2(x, y);
        if (LandMgr_Dic_ContainKey(vec))
        {
            Set_Build_Pic(m_Kland_Dic[vec], _info, 0, string.Empty, 0);
            if (m_Kland_Dic[vec].m_MagicNetBuild != null)
            {
                return;
            }
            Transform go = null;
            switch (_info.m_Relic_Level)
            {
                case 1:
                    go = UnityEngineExtends.InstantiateObj(m_SealAltar, transform.position, transform.rotation);
                    break;
                case 2:
                    go = UnityEngineExtends.InstantiateObj(m_OrdTower, transform.position, transform.rotation);
                    break;
                case 3:
                    go = UnityEngineExtends.InstantiateObj(m_HolyPlace, transform.position, transform.rotation);
                    break;
            }
            if (go != null)
            {
                UIUsefulTool.SetGridChild(go, m_Kland_Dic[vec].transform, 1f, true);
                go.transform.SetMaterialRenderQueue(3002);
                if (_info.m_Relic_Level == 1)
                {
                    Transform trans_temp = go.transform.FindChild("FengYinJiTan/Fx");
                    UnityEngineExtends.SetMaterialRenderQueue(trans_temp, 3300);
                    Transform trans_temp1 = go.transform.FindChild("FengYinJiTan/Object028");
                    UnityEngineExtends.SetMaterialRenderQueue(trans_temp1, 3400);
                }
                else if (_info.m_Relic_Level == 2)
                {
                    Transform trans_temp = go.transform.FindChild("ZhiXuZhiTa/FX");
                    UnityEngineExtends.SetMaterialRenderQueue(trans_temp, 3300);
                }
            }
            m_Kland_Dic[vec].m_MagicNetBuild = go;
            if (_info.m_Relic_Level == 3)
            {
                Set_Land_To_HolyPlace(x, y, 2);
            }
            else if (_info.m_Relic_Level == 2)
            {
                Set_Land_To_OrderTower(x, y, 3);
            }
            else if (_info.m_Relic_Level == 1)
            {
                Set_Land_To_OrderTower(x, y, 4);
            }
        }
    }

    /// <summary>
    /// Places the holy-place model on a loaded cell without touching its sprite or land state; vec
    /// must be a key of m_Kland_Dic.
    /// </summary>
    public void CreateGuideDramaRelic(Vctor2 vec, PointInfo pInfo)
    {
        Transform go = null;
        go = UnityEngineExtends.InstantiateObj(m_HolyPlace, transform.position, transform.rotation);
        if (go != null)
        {
            UIUsefulTool.SetGridChild(go, m_Kland_Dic[vec].transform, 1f, true);
            go.transform.SetMaterialRenderQueue(3002);
        }
        else
        {
            Log.ETag("guide", "CreateGuideDramaRelic m_HolyPlace ins fail");
        }

    }

    /// <summary>
    /// An existing monster first gets its health bar set to cur / total; for example, 300 of 1200
    /// life shows a quarter bar. The model is kept if its level, stored as the model's name, is
    /// unchanged; otherwise model and UI object are rebuilt. The model comes from the
    /// Sprites_alatls table on mTree_Monster_Boot, scaled 1.5 and turned by the boss's configured
    /// angle.
    /// </summary>
    public void SetMonsterPic(int x, int y, int level, int _id, int _total_life, int _cur_life,bool isMoveMap)
    {
        Vctor2 vec = new Vctor2(x, y);
        if (LandMgr_Dic_ContainKey(vec))
        {
            Planet_DeleteTree(vec, false, isMoveMap);
            if (m_Kland_Dic[vec].m_Monster != null)
            {
                UIUsefulTool.Update_blood(m_Kland_Dic[vec].m_UI_GO.Go, (float)_cur_life / (float)_total_life);
                int Boss_Level = int.Parse(m_Kland_Dic[vec].m_Monster.name);
                if (level == Boss_Level)
                {
                    return;
                }
                else
                {
                    m_Kland_Dic[vec].Destory_Target(m_Kland_Dic[vec].m_Monster);
                    m_Kland_Dic[vec].Destory_Target(m_Kland_Dic[vec].m_UI_GO.Go);
                }
            }
            String SpriteName = FGetTableValue.Get_Boss_Model(_id);
            var mats = mTree_Monster_Boot.GetComponent<Sprites_alatls>().Spritealatls;
            if (mats.ContainsKey(SpriteName))
            {
                Transform go = UnityEngineExtends.InstantiateObj(mats[SpriteName].transform, transform.position, transform.rotation);
                if (go != null)
                {
                    float rotate_c = FGetTableValue.Get_Boss_Model_C(_id);
                    go.name = level.ToString();
                    UIUsefulTool.SetGridChild(go, m_Kland_Dic[vec].transform, 1.5f, new Vector3(0, 0, 0), Quaternion.Euler(0, rotate_c, 0), true);
                    go.gameObject.AddComponent<Monster_Control>().Init_star(_id, rotate_c);
                    go.SetMaterialRenderQueue(3002);
                    m_Kland_Dic[vec].m_Monster = go;
                }
                else
                {
                    Log.ETag("build" , "mats[spriteName] ins fail spriteName {0}" , SpriteName);
                }
            }
            else
            {
                Log.ETag("kingdom" , "mats does not contains {0}" ,SpriteName);
            }
            UIMgr.Instance.Set_build_sprite(new MapMonsterData(m_Kland_Dic[vec].transform.position,
                FGetTableValue.Get_Boss_Name(_id),
                level, _total_life, _cur_life, vec));
        }
    }

    /// <summary>
    /// Spawns a boss model for a UI panel, on the UIObj layer with no rotation and named boss. The
    /// render queue is set 0.1 s later to bg's draw-call queue plus 100, so the model draws over
    /// the background sprite; nothing is set if bg is gone by then. The ui_model value must be a
    /// key of the sprite table, or the indexer throws.
    /// </summary>
    public void LoadBoss(int bossId , Transform parent , UISprite bg)
    {
        string SpriteName = ConfigMgr.Instance.getValue(bossId, "ui_model", "map_boss");
        Transform go = UnityEngineExtends.InstantiateObj(mTree_Monster_Boot.GetComponent<Sprites_alatls>().Spritealatls[SpriteName].transform, transform.position, transform.rotation);
        if (go != null)
        {
            SetLayerRecursively(go, "UIObj");
            float rotate_c = FGetTableValue.Get_Boss_Model_C(bossId);
            UIUsefulTool.SetGridChild(go, parent, 1, Vector3.zero, Quaternion.Euler(0, 0, 0), true);
            go.gameObject.AddComponent<Monster_Control>().Init_star(bossId, rotate_c);
            go.localRotation = Quaternion.Euler(0, 0, 0);
            go.name = "boss";
            TimerMgr.Instance.AddTimer(() =>
            {
                if (!bg)
                {
                    return false;
                }
                go.SetMaterialRenderQueue(bg.drawCall.renderQueue + 100);
                return false;
            }, 0.1f);

        }
        else
        {
            Log.ETag("build", "spriteName {0} ins fail", SpriteName);
        }
    }

    /// <summary>
    /// Recurses through the whole hierarchy, so every descendant ends on the same layer.
    /// </summary>
    void SetLayerRecursively(Transform parent, string layer)
    {
        parent.gameObject.layer = LayerMask.NameToLayer(layer);
        foreach (Transform child in parent)
        {
            SetLayerRecursively(child, layer);
        }
    }

    /// <summary>
    /// A cell that already has a UI object is re-tagged with the march id, its object renamed to
    /// mid, instead of getting a second camp. Otherwise UIMgr creates the camp.
    /// </summary>
    public void Set_marching_Camp(Vctor2 vec , int mid,bool isMoveMap)
    {
        Log.DTag("march", "放置行军帐篷,坐标:({0},{1}),marchId:{2}", vec.x, vec.y, mid);
        if (LandMgr_Dic_ContainKey(vec))
        {
            Planet_DeleteTree(vec, false, isMoveMap);
            if (m_Kland_Dic[vec].m_UI_GO != null && m_Kland_Dic[vec].m_UI_GO.Go)
            {
                Log.DTag("march", "设置帐篷,({0},{1})已经放置了{2}", vec.x, vec.y, m_Kland_Dic[vec].m_UI_GO.ToString());
                m_Kland_Dic[vec].m_marchid = mid;
                m_Kland_Dic[vec].m_UI_GO.Go.name = mid.ToString();
            }
            else
            {
                UIMgr.Instance.Set_build_sprite(new MapMarchCampData(m_Kland_Dic[vec].transform.position, 0, vec, mid));
            }
        }
        else
        {
            Log.ETag("march", "LandMgr_Dic_ContainKey中不包含({0},{1})坐标点", vec.x ,  vec.y);
        }

    }

    /// <summary>
    /// The march id is stored in the point data even when the cell is not loaded; the visual tag
    /// needs a loaded cell with a UI object.
    /// </summary>
    public void Set_Resource_Tag(Vctor2 vec,int userid, int leagueid , int marchid)
    {
        if (!DataMgr.Instance.LandBuildingInfo.ContainsKey(vec))
        {
            return;
        }
        DataMgr.Instance.LandBuildingInfo[vec].MarchId = marchid;
        if (LandMgr_Dic_ContainKey(vec) && m_Kland_Dic[vec].m_UI_GO != null)
        {
            m_Kland_Dic[vec].m_marchid = marchid;
            
            m_Kland_Dic[vec].Set_Resource_Tag(userid , leagueid);
        }
    }

    /// <summary>
    /// land must be the cell's UI object with an icon child, and vec must be in both
    /// LandBuildingInfo and m_Kland_Dic.
    /// </summary>
    public void Set_Relic_Icon(Vctor2 vec, Transform land, int marchId)
    {
        if (land != null)
        {
            DataMgr.Instance.LandBuildingInfo[vec].MarchId = marchId;
            m_Kland_Dic[vec].m_marchid = marchId;
            UISprite icon = land.FindChild("icon").GetComponent<UISprite>();
            icon.enabled = true;
            icon.spriteName = "relic_carry";
            icon.transform.localPosition = new Vector3(-20f, 193f, -97f);
        }

    }

    /// <summary>
    /// Only a stationed march at the cell yields a tag: one for the player's own march, one for a
    /// league ally, one for anyone else. A SelfLeagueID of 0 counts as having no league. As a side
    /// effect, the march id is written into the point data.
    /// </summary>
    public string GetmarchTag(int x, int y)
    {
        string result = string.Empty;
        var minfo = DataMgr.Instance.GetmarchInfoByTargetPos(new Vctor2(x , y), march_Type.station_stay);
        if (minfo == null)
        {
            return result;
        }
        var vec = new Vctor2(x , y);
        if (DataMgr.Instance.LandBuildingInfo.ContainsKey(vec) && DataMgr.Instance.LandBuildingInfo[vec] != null)
        {
            DataMgr.Instance.LandBuildingInfo[vec].MarchId = minfo.marchID;
        }
        if (minfo.UserID == DataMgr.Instance.UserData.UserId)
        {
            result = "Spr_Ditu_WanJian";
        }
        else if (DataMgr.Instance.LeagueData.SelfLeagueID != 0 && minfo.league_id == DataMgr.Instance.LeagueData.SelfLeagueID)
        {
            result = "Spr_Ditu_MengYou";
        }
        else
        {
            result = "ZhanLing";
        }

        return result;
    }

    /// <summary>
    /// Marks the own castle (from CSPointInfo) with buff id 0 and each source cell with its buff
    /// id; a later entry for the same source overwrites the id. For each entry whose source and
    /// target differ, a path from mbuffpath is drawn under RoadRoot at height 151 with render queue
    /// 4000.
    /// </summary>
    public void Show_Buff_line(List<MagicKeepinfo> keepinfo)
    {
        Show_Magic_Buff = true;

        if (m_Magic_buff_show == null)
        {
            m_Magic_buff_show = new Dictionary<Vctor2, int>();
        }

        if (m_Magic_path_show == null)
        {
            m_Magic_path_show = new List<Transform>();
        }
        var vec = DataMgr.Instance.CSPointInfo.GridPos;
        if (LandMgr_Dic_ContainKey(vec) && m_Kland_Dic[vec].m_UI_GO != null)
        {
            m_Kland_Dic[vec].SetCastleSpriteTag(true);
            if (!m_Magic_buff_show.ContainsKey(vec))
                m_Magic_buff_show.Add(vec, 0);
        }
        for (int i = 0; i < keepinfo.Count; i++)
        {
            Vctor2 v1 = new Vctor2(keepinfo[i].magic_from_x, keepinfo[i].magic_from_y);
            if (!m_Magic_buff_show.ContainsKey(v1))
            {
                m_Magic_buff_show.Add(v1, keepinfo[i].Buff_id);
            }
            else
            {
                m_Magic_buff_show[v1] = keepinfo[i].Buff_id;
            }
            if (keepinfo[i].magic_from_x != keepinfo[i].magic_targert_x || keepinfo[i].magic_from_y != keepinfo[i].magic_targert_y)
            {
                Transform go = UnityEngineExtends.InstantiateObj(mbuffpath.transform);
                UIUsefulTool.SetGridChild(go, RoadRoot, true);

                Vector2 startPos = UIUsefulTool.GetGridPos(new Vctor2(keepinfo[i].magic_from_x, keepinfo[i].magic_from_y));
                Vector2 endPos = UIUsefulTool.GetGridPos(new Vctor2(keepinfo[i].magic_targert_x, keepinfo[i].magic_targert_y));
                Vector3 v3_from = new Vector3(startPos.x, 151, startPos.y);
                Vector3 v3_to = new Vector3(endPos.x, 151, endPos.y);
                go.GetComponent<WalkRoad>().StartWalk(v3_from, v3_to, 2);
                go.SetMaterialRenderQueue(4000);
                if (!m_Magic_path_show.Contains(go))
                    m_Magic_path_show.Add(go);
            }
        }
    }

    /// <summary>
    /// Undoes Show_Buff_line. Every marked cell that is still loaded has its castle tag disabled,
    /// then every drawn path is destroyed.
    /// </summary>
    public void Delete_Show_Buff_line()
    {
        Show_Magic_Buff = false;
        if (m_Magic_buff_show != null)
        {
            if (m_Magic_buff_show.Count > 0)
            {
                foreach (var vec in m_Magic_buff_show.Keys)
                {
                    if (LandMgr_Dic_ContainKey(vec) && m_Kland_Dic[vec].m_UI_GO != null)
                    {
                        m_Kland_Dic[vec].Set_Castle_disEnable();
                    }
                }
                m_Magic_buff_show.Clear();
            }
        }

        if(m_Magic_path_show != null)
        {
            if (m_Magic_path_show.Count > 0)
            {
                for (var i = 0; i < m_Magic_path_show.Count; i++)
                {
                    m_Magic_path_show[i].DestroyObj();
                }
                m_Magic_path_show.Clear();
            }
        }

    }

    /// <summary>
    /// Discards far-off march views, waits a frame, then draws each known march not yet drawn on
    /// its way back that passes near targetPosition. Outbound types draw once through
    /// CreateMarchGoMapView. Return types, with sys_help_res_go handled among them, draw through
    /// CreateMarchBackMapView; stay types draw nothing here. Half a second later it replays a
    /// pending map click and a pending army follow.
    /// </summary>
    IEnumerator InitmarchRoad()
    {
        Delete_notShow_march();
        yield return null;
        Log.DTag("march" , "InitmarchRoad");
        if (DataMgr.Instance.marchingInfoDictionary != null)
        {
            Log.DTag("march" , "InitmarchRoad:{0}" , DataMgr.Instance.marchingInfoDictionary.Count);
            foreach (int marchId in DataMgr.Instance.marchingInfoDictionary.Keys)
            {

                marchinfo marchInfo = DataMgr.Instance.marchingInfoDictionary[marchId];
                if (marchInfo != null)
                {

                    if (marchInfo.IsRoadWayBack)
                    {
                        Log.ETag("march","marchinfo.IsRoadWayBack");
                        continue;
                    }
                    switch (marchInfo.MType)
                    {
                        case march_Type.station_stay:
                        case march_Type.resource_stay:
                        case march_Type.excavate_relic_stay:
                            break;
                     
                        case march_Type.resource_go:
                        case march_Type.station_go:
                        case march_Type.attack_go:
                        case march_Type.trade_go:
                        case march_Type.mass_go:
                        case march_Type.march_massing_go:
                        case march_Type.hero_go:
                        case march_Type.tribeCastle_go:
                        case march_Type.transport_res_go:
                        case march_Type.transport_army_go:
                        case march_Type.spy_go:
                        case march_Type.league_army_go:
                        case march_Type.league_donation_go:
                        case march_Type.aid_army_go:
                        case march_Type.attack_league_go:
                        case march_Type.excavate_relic_go:
                        case march_Type.zone_attack_go:
                        case march_Type.zone_army_go:
                        case march_Type.tribeAttackCastle_go:
                            if (!marchInfo.IsDrawedRoadWay && !IsTooFarToPoint(marchInfo.marchID))
                            {
                                CreateMarchGoMapView(marchInfo.marchID);
                            }

                            break;

                        case march_Type.resource_back:
                        case march_Type.station_back:
                        case march_Type.attack_back:
                        case march_Type.trade_back:
                        case march_Type.mass_back:
                        case march_Type.hero_back:
                        case march_Type.tribeCastle_back:
                        case march_Type.transport_res_back:
                        case march_Type.transport_army_back:
                        case march_Type.hire_tribe_back:
                        case march_Type.spy_back:
                        case march_Type.league_army_hire:
                        case march_Type.league_donation_back:
                        case march_Type.aid_army_back:
                        case march_Type.attack_league_back:
                        case march_Type.excavate_relic_back:
                        case march_Type.hero_release_back:
                        case march_Type.zone_attack_back:
                        case march_Type.zone_army_back:
                        case march_Type.tribeAttackCastle_back:
                        case march_Type.sys_help_res_go:
                            if (!IsTooFarToPoint(marchInfo.marchID))
                            {
                                CreateMarchBackMapView(marchInfo.marchID, false);
                            }
                            break;
                    }
                }
                else
                {
                    Log.ETag("march" , "marchInfo==null");
                }
            }
        }

        // A click counts as pending only when both coordinates are non-zero, so a target in row 0
        // or column 0 is not replayed. It is cleared only when the click succeeds.
        yield return new WaitForSeconds(0.5f);
        if (m_GoToTar_Vec.x != 0 && m_GoToTar_Vec.y != 0)
        {
            if (ClickMapPoint(m_GoToTar_Vec, string.Empty))
            {
                m_GoToTar_Vec = new Vctor2(0, 0);
            }
        }
        else
        {
            Log.DTag("map", "does not need clickMapPoint {0}", m_GoToTar_Vec);
        }
        // The outbound view is tried before the return view, and the request is dropped after one
        // attempt.
        if (m_Need_Follow_Army_Id != 0)
        {
            if (RoadArmyInfo_GO.ContainsKey(m_Need_Follow_Army_Id) && RoadArmyInfo_GO[m_Need_Follow_Army_Id].Army != null)
            {
                if (RoadArmyInfo_GO[m_Need_Follow_Army_Id].Army.Touch != null)
                {
                    RoadArmyInfo_GO[m_Need_Follow_Army_Id].Army.Touch.OnClickGameObject();
                }
            }
            else if (RoadArmyInfo_Back.ContainsKey(m_Need_Follow_Army_Id) && RoadArmyInfo_Back[m_Need_Follow_Army_Id].Army != null)
            {
                if (RoadArmyInfo_Back[m_Need_Follow_Army_Id].Army.Touch != null)
                {
                    RoadArmyInfo_Back[m_Need_Follow_Army_Id].Army.Touch.OnClickGameObject();
                }
            }
            else
            {
                Log.E("行军队列{0}没有生成", m_Need_Follow_Army_Id);
            }
            m_Need_Follow_Army_Id = 0;
        }
    }

    /// <summary>
    /// Forwards the click to the cell's land object. Returns false when the cell is not loaded or
    /// when OnGetLandInfo returns false.
    /// </summary>
    public bool ClickMapPoint(Vctor2 point , string btn = "")
    {
        if (m_Kland_Dic.ContainsKey(point) && m_Kland_Dic[point] != null)
        {
            return m_Kland_Dic[point].OnGetLandInfo(btn);
        }
        Log.ETag("map" , "ClickMapPoint does not contains point {0}" , point);
        return false;
    }

    /// <summary>
    /// Draws only marches already in marchingInfoDictionary that are not yet drawn.
    /// </summary>
    public void CreateMarchGoMapView(int marchId)
    {
        Log.DTag("march","CreateMarchGoMapView(int marchId)");
        if (!DataMgr.Instance.marchingInfoDictionary.ContainsKey(marchId))
        {
            Log.DTag("march" , "marchingInfoDictionary不包含ID为{0}的行军信息" , marchId);
            return;
        }
        if (DataMgr.Instance.marchingInfoDictionary[marchId].IsDrawedRoadWay)
        {
            Log.DTag("march" , "已经创建行军队列{0}" , marchId);
            return;
        }
        LoadMarchRoadAndArmy(marchId, true, false);

    }

    /// <summary>
    /// Stores the server march in marchingInfoDictionary when it is unknown, and always refreshes
    /// it for transport_army_go, then draws it once.
    /// </summary>
    public void CreateMarchGoMapView(proto.new_message.MarchInfo marchInfo)
    {
        Log.DTag("march","CreateMarchGoMapView(MarchInfo marchInfo)");
        int marchId = (int)marchInfo.march_id;
        if (!DataMgr.Instance.marchingInfoDictionary.ContainsKey(marchId) || marchInfo.Mtype == (int)march_Type.transport_army_go)
        {
            DataMgr.Instance.marchingInfoDictionary[marchId] = UIUsefulTool.ConvertMarchSpeedInfo(new marchinfo( marchInfo));
        }
        if (DataMgr.Instance.marchingInfoDictionary[marchId].IsDrawedRoadWay)
        {
            Log.DTag("march" , "已经创建行军队列{0}" , marchId);
            return;
        }
        LoadMarchRoadAndArmy(marchId, true, false);
    }

    /// <summary>
    /// Draws the return leg once per march. Skipped when it is already drawn back or when the
    /// kingdom scene is not current and settled. Except after an attack, the outbound view is
    /// removed first. Station, resource and relic returns clear the camp, resource tag or relic
    /// icon at the source, but only where that cell still holds this march id. marchId must be in
    /// marchingInfoDictionary.
    /// </summary>
    public void CreateMarchBackMapView(int marchId , bool isattack)
    {
        if (DataMgr.Instance.marchingInfoDictionary[marchId].IsRoadWayBack || SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom ||
            SceneMgr.Instance.Scene_Changing)
        {
            return;
        }
        if (!isattack)
        {
            Delete_RoadArmy(marchId, true);
        }
        if (DataMgr.Instance.marchingInfoDictionary[marchId].MType == march_Type.station_back)
        {
            Remove_camp_bymarchid(DataMgr.Instance.marchingInfoDictionary[marchId].Source , marchId);
        }
        if (DataMgr.Instance.marchingInfoDictionary[marchId].MType == march_Type.resource_back)
        {
            Remove_Res_Tag(DataMgr.Instance.marchingInfoDictionary[marchId].Source , marchId);
        }

        if (DataMgr.Instance.marchingInfoDictionary[marchId].MType == march_Type.excavate_relic_back)
        {
            Remove_Relic_Tag(DataMgr.Instance.marchingInfoDictionary[marchId].Source , marchId);
        }
        LoadMarchRoadAndArmy(marchId, false, isattack);
        DataMgr.Instance.marchingInfoDictionary[marchId].IsRoadWayBack = true;
    }

    /// <summary>
    /// IsDrawedRoadWay is set before the view is built, so repeat calls stop early. Attack routes
    /// start hidden until Active_RoadArmy shows them. The new view replaces any stored one with the
    /// same id.
    /// </summary>
    private void LoadMarchRoadAndArmy(int marchid, bool isgo, bool isattack)
    {
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom || SceneMgr.Instance.Scene_Changing)
        {
            Log.ETag("march","加载行军线和军队模型,但现不在王国地图或者正在切换场景");
            return;
        }
        marchinfo minfo = DataMgr.Instance.marchingInfoDictionary[marchid];
        minfo.IsDrawedRoadWay = true;
        Log.DTag("march" , "加载行军路线,行军信息:{0}" , minfo);
        walkInfo gowalk = new walkInfo();
        gowalk.Init(minfo, isgo);
        Log.DTag("march","攻击状态:{0}", isattack);
        if (isattack)
        {
            Set_RoadArmy_Show(gowalk, false);
        }
        else
        {
            Set_RoadArmy_Show(gowalk, true);
        }

        Add_RoadArmy(marchid, gowalk, isgo);
    }

    /// <summary>
    /// Scales an existing view's Walkspeed by 1 / upSpeed, preferring the return view: upSpeed 2
    /// halves it, 0.5 doubles it.
    /// </summary>
    public void marchSpeedUpEffect(int castleid, int mId, float upSpeed, int leftTime, int totalTime)
    {
        walkInfo gowalk = new walkInfo();

        if (RoadArmyInfo_Back.ContainsKey(mId))
        {
            gowalk = RoadArmyInfo_Back[mId];
        }
        else if (RoadArmyInfo_GO.ContainsKey(mId))
        {
            gowalk = RoadArmyInfo_GO[mId];
        }

        if (gowalk != null && gowalk.Road != null && gowalk.Army != null)
        {
            gowalk.Road.Walkspeed *= (1 / upSpeed);
            gowalk.Army.UpdateInfo();
        }
    }

    /// <summary>
    /// With a positive delay, effect 100172 plays, the pending move entry for vec is dropped, and
    /// the king-info refresh is raised if vec is the current castle. After delaytime the castle is
    /// drawn from LandBuildingInfo: a player castle for _Type 0, an alliance castle otherwise.
    /// </summary>
    public void Creat_Castle_OnMap(Vctor2 vec , float delaytime = 3.5f, int _Type = 0)
    {
        if (delaytime > 0)
        {
            ShowMagicEffect(vec , 100172 , false);
            if (S2C.ProtoKingdomMgr.MMoveCastleType.ContainsKey(vec))
            {
                S2C.ProtoKingdomMgr.MMoveCastleType.Remove(vec);
            }
            var kingInfo = DataMgr.CurCastleInfo;
            if (kingInfo.Pos == vec)
                EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventID.EVENT_UPDATE_KINGINFO, true));
        }
        StartCoroutine(creatNewCastle(vec, delaytime , _Type));
    }

    IEnumerator creatNewCastle(Vctor2 vec , float delayTime , int _Type)
    {
        yield return new WaitForSeconds(delayTime);
        if (DataMgr.Instance.LandBuildingInfo.ContainsKey(vec))
        {
            if (_Type == 0)
            {
                Set_Kingdom_Castle(vec, DataMgr.Instance.LandBuildingInfo[vec]);
            }
            else
            {
                SetAllianceCastle(vec, DataMgr.Instance.LandBuildingInfo[vec]);
            }
        }
        else
        {
            Log.E("地格信息里面不包含目标地点的信息X:{0}Y:{1}",vec.x , vec.y);
        }
    }

    /// <summary>
    /// Plays effect 10017, then removes the building data and visuals 2.8 s later.
    /// </summary>
    public void RemoveCastleOnMap(Vctor2 pos)
    {
        ShowMagicEffect(pos, 10017, false);

        TimerMgr.Instance.AddTimer(() =>
        {
            RemoveKingDomBuild(pos);
            return false;
        }, 2.8f);
    }



    public void ShowMagicEffect(Vctor2 vec, int id, bool needShake = false)
    {
        StartCoroutine(Show_MagicEffect(vec, id , needShake));
    }

    /// <summary>
    /// After 1 s, finds the target cell by the name land{x}_{y} under AreaRoot, so it relies on the
    /// naming in InitLand and addLand; an unloaded cell shows nothing. Id 100172 uses the
    /// Magic_Effect_10017_2 prefab alone. Every other id gets the table's buffcom effect, and 10051
    /// or 10052 also fly a dragon in.
    /// </summary>
    IEnumerator Show_MagicEffect(Vctor2 vec, int id , bool needShake)
    {
        yield return new WaitForSeconds(1f);
        string landName = "land" + vec.x.ToString() + "_" + vec.y.ToString();
        Transform centerLandObject = AreaRoot.FindChild(landName);
        if (centerLandObject != null)
        {
            if (id == 100172)
            {
                Transform go = UnityEngineExtends.InstantiateObj(mScene_effect["Magic_Effect_10017_2"]);
                if (go == null)
                {
                    Log.ETag("build", "Magic_Effect_10017_2 ins fail");
                    yield break;
                } 
                go.gameObject.AddComponent<Delete_GameObj0>().Init(10);
                UIUsefulTool.SetGridChild(go, centerLandObject, true);
            }
            else
            {
                if(id == 10051 || id == 10052)
                {
                    Transform fx_long = null;
                    if(id == 10051)
                    {
                        fx_long = Show_Effect_OnGrid(centerLandObject.GetComponent<KLandMgr>(), "Magic_Effect_FireDragon_0");
                    }
                    else
                    {
                        fx_long = Show_Effect_OnGrid(centerLandObject.GetComponent<KLandMgr>(), "Magic_Effect_IceDragon_0");
                    }
                    if (fx_long != null)
                    {
                        fx_long.transform.localPosition = new Vector3(20, 0, 15);
                        Animator attack = fx_long.GetComponentInChildren<Animator>();
                        // zoom 1.4 during the guide drama speeds the dragon up. The approach takes
                        // 1.3 / 1.4 ≈ 0.93 s and the fly-off 4.3 / 1.4 ≈ 3.07 s, with the animator
                        // at speed 1.4. The fly-off starts 2.3 s after the approach ends. The
                        // object is destroyed at the end, unless the animator is already gone.
                        zoom = GuideDramaMgr.IsGuideDramaing ? 1.4f : 1;
                        attack.speed =zoom;
                        fx_long.transform.DOLocalMove(Vector3.zero, 1.3f/zoom).SetEase(Ease.Linear).OnComplete(() =>
                        {
                            attack.SetTrigger("attack");
                            TimerMgr.Instance.AddTimer(() =>
                            {
                                if (attack)
                                {
                                    fx_long.transform.DOLocalMove(new Vector3(-50, 0, -45), 4.3f/zoom).SetEase(Ease.Linear).OnComplete(() =>
                                    {
                                        if (attack)
                                        {
                                            UnityEngineExtends.DestroyImmediateObj(fx_long);
                                        }
                                            
                                    });
                                }
                                return false;
                            }, 2.3f);
                        });
                        if (GuideDramaMgr.IsGuideDramaing)
                        {
                            if (centerLandObject)
                            {
                                // Particle delays on the cell are shortened by the same factor so
                                // they keep pace with the faster dragon.
                                ParticleSystemTraverseHierarchy(centerLandObject.transform, zoom);
                            }
                        }
                    }
                    else
                    {
                        Log.E("没有找到特效！！！！！！！！！");
                    }
                }
                var key = FGetTableValue.Get_Buff_Effect_Str(id, "buffcom");
                if (mScene_effect.ContainsKey(key) && mScene_effect[key] != null)
                {
                    Transform go = UnityEngineExtends.InstantiateObj(mScene_effect[key]);
                    go.gameObject.AddComponent<Delete_GameObj0>().Init(10);
                    UIUsefulTool.SetGridChild(go, centerLandObject, true);
                }
                else
                {
                    Log.E("找不到特效{0}", key);
                }
            }
            // Turns off the shake tween after 2 s so it stops driving the camera.
            Invoke("DisableTweenPosition", 2.0f);

            // The shock field may be NA, a single delay, or delays separated by '|'. Example:
            // '0.5|1.2' shakes at 0.5 s and 1.2 s, while a single '1.4' with zoom 1.4 shakes at
            // 1.0 s. Only the single form is divided by zoom.
            if (needShake)
            {
                string shake_time = FGetTableValue.Get_Buff_Effect_Str(id, "shock");
                if (shake_time != "NA" && shake_time != null)
                {
                    float _time;
                    if (shake_time.Contains("|"))
                    {
                        var splist = shake_time.Split('|');
                        for (int i = 0; i < splist.Length; i++)
                        {
                            if (float.TryParse(splist[i], out _time))
                            {
                                Invoke("ShakeCamera1", _time);
                            }
                            else
                            {
                                Log.E("无法解析法术{0}的第{1}个字段{2}======", id, i, splist[i]);
                            }
                        }
                    }
                    else if (float.TryParse(shake_time, out _time))
                    {
                        Invoke("ShakeCamera1", _time / zoom);
                    }
                    else
                    {
                        Log.E("无法解析法术{0}的字段{1}======", id, shake_time);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Deactivating and reactivating each system restarts it with the shortened delay. Example:
    /// startDelay 0.7 with zoom 1.4 becomes 0.5, and every further call divides it again.
    /// </summary>
    private void ParticleSystemTraverseHierarchy(Transform root, float _zoom) {
        ParticleSystem[] particleSystemArray = root.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < particleSystemArray.Length; i++)
        {
            particleSystemArray[i].gameObject.SetActive(false);
            particleSystemArray[i].startDelay = particleSystemArray[i].startDelay/_zoom;
            particleSystemArray[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Only id 10022 is handled: its prefab travels on a curved path between the two cell
    /// positions. Other ids do nothing.
    /// </summary>
    public void Show_Spe_Effect(Vctor2 f, Vctor2 t, int _id)
    {
        int id = _id;
        switch (id)
        {
            case 10022:
                Transform go = UnityEngineExtends.InstantiateObj(mScene_effect["Magic_Effect_10022_2"]);
                go.gameObject.AddComponent<Para_curve_Move>().Init(GetLandPositionByXY(f), GetLandPositionByXY(t));
                break;
        }
    }

    /// <summary>
    /// The table's type field picks which castle buff to show or remove, with isShow 0 meaning
    /// show. A non-numeric field is logged and nothing changes.
    /// </summary>
    public void Show_Show_Delete_Castle_buff_byid(int x, int y, int isShow, int id)
    {
        int buffType = 0;
        if (int.TryParse(FGetTableValue.Get_Buff_Effect_Str(id, "type"), out buffType))
        {
            var vec = new Vctor2(x, y);
            if (LandMgr_Dic_ContainKey(vec))
            {
                S_D_Castle_buff(m_Kland_Dic[vec], isShow, buffType);
            }
        }
        else
        {
            Log.E("在buff_Effect里面找不到法术id{0}", id);
        }
    }

    /// <summary>
    /// Clones a cached template from mScene_effect by name. Returns null when the name is missing,
    /// the template is destroyed, or cloning fails.
    /// </summary>
    public Transform LoadEffect(string effect)
    {
        Transform result = null;
        if (!mScene_effect.ContainsKey(effect))
        {
            Log.ETag("effect" , "mScene_effect does not contains {0}" , effect);
            return null;
        }
        Transform go = mScene_effect[effect];
        if (!go)
        {
            Log.ETag("effect", "mScene_effect is null [{0}]" , effect);
            return null;
        }
        result = UnityEngineExtends.InstantiateObj(go);

        if (result == null)
        {
            Log.ETag("effect" , "ins fail [{0}]" ,effect);
        }
        return result;
    }

    /// <summary>
    /// Buff types 1, 2 and 3 map to the gain, debuff and peace effects; any other type returns
    /// null.
    /// </summary>
    public Transform InstantiateBuff(int bufftype)
    {
        Transform res = null;
        string name = string.Empty;
        if (bufftype == 1)
        {
            name = "FX_GainBuff";
        }
        else if (bufftype == 2)
        {
            name = "FX_Debuff";
        }
        else if (bufftype == 3)
        {
            name = "FX_HePingBuff";
        }
        else
        {
            Log.ETag("buff" , "unkown buffType {0}" , bufftype);
            return res;
        }
        res = LoadEffect(name);
        return res;
    }

    /// <summary>
    /// isShow 0 shows the buff; any other value removes it.
    /// </summary>
    void S_D_Castle_buff(KLandMgr kland, int isShow, int buffType)
    {
        if (isShow == 0)//展现
        {
            kland.LoadBuff(buffType);
        }
        else
        {
            kland.DestroyBuff(buffType);
        }
    }

    public void Add_FireBurning_Effect(int x, int y, int delayTime, string effectName)
    {
        Vctor2 vec = new Vctor2(x, y);
        if (LandMgr_Dic_ContainKey(vec))
        {
            Add_FireBurning_Effect(m_Kland_Dic[vec], delayTime, effectName);
        }
    }

    /// <summary>
    /// effectName must be a key of mScene_effect, or the indexer throws. delayTime goes to
    /// Add_Fire_Effect together with the new effect.
    /// </summary>
    public void Add_FireBurning_Effect(KLandMgr parent, int delayTime, string effectName)
    {
        if (parent != null)
        {
            Transform go = UnityEngineExtends.InstantiateObj(mScene_effect[effectName]);
            go.name = effectName;
            parent.Add_Fire_Effect(go, delayTime);
            UIUsefulTool.SetGridChild(go, parent.transform, true);
        }
    }

    public void Remove_Effect(Transform pat, string alias)
    {
        Transform child = pat.FindChild(alias);
        if (child)
        {
            child.DestroyImmediateObj();
        }
    }

    /// <summary>
    /// alias is the child's name and keeps the effect unique: nothing is added while a child with
    /// that name exists.
    /// </summary>
    public void Add_Effect(Transform pat, string effectName, string alias)
    {
        if (!mScene_effect.ContainsKey(effectName.Trim()))
        {
            Log.ETag("effect", "can not found effect:{0}", effectName);
            return;
        }
        var child = pat.FindChild(alias);
        if (!child)
        {
            Transform go = UnityEngineExtends.InstantiateObj(mScene_effect[effectName]);
            if (go == null)
            {
                Log.ETag("effect" , "{0} ins fail" , effectName);
                return;
            }
            go.name = alias;
            UIUsefulTool.SetGridChild(go, pat, true);
            go.SetMaterialRenderQueue(4500);
        }
    }

    /// <summary>
    /// Returns null, not the existing object, when a child of that name already exists. The dragon
    /// code in Show_MagicEffect then skips its animation and logs.
    /// </summary>
    public Transform Show_Effect_OnGrid(KLandMgr _Kland, string _name)
    {
        Transform go = null;
        if (_Kland != null && _Kland.transform != null)
        {
            for (int i = 0; i < _Kland.transform.childCount; ++i)
            {
                if (_Kland.transform.GetChild(i).gameObject.name == _name)
                {
                    return null;
                }
            }
            if (mScene_effect.ContainsKey(_name))
            {
                go = UnityEngineExtends.InstantiateObj(mScene_effect[_name]);
                go.gameObject.AddComponent<ParticleDestroy>();
                go.name = _name;
                UIUsefulTool.SetGridChild(go, _Kland.transform, true);
            }
            else
            {
                Log.E("特效{0}不存在", _name);
            }
        }
        else
        {
            Log.E("地格不存在");
        }
        return go;
    }

    /// <summary>
    /// Scheduled by Show_MagicEffect 2 s after an effect so the shake tween stops.
    /// </summary>
    void DisableTweenPosition()
    {
        KingdomCamera_TP.enabled = false;
    }

    void ShakeCamera1()
    {
        ShakeCamera(0.8f, 0.4f);
    }

    void ShakeCamera2()
    {
        ShakeCamera(0.8f, 0.3f);
    }

    void ShakeCamera3()
    {
        ShakeCamera(1.2f, 0.5f);
    }

    /// <summary>
    /// Tweens the kingdom camera from an offset of deltaPos on x and y back to where it is now,
    /// over time seconds. ShakeCamera1 uses 0.8 over 0.4 s.
    /// </summary>
    void ShakeCamera(float deltaPos, float time)
    {
        var kingdomCamera = Director.Instance.GetCamera(CameraType.KingdomCamera);
        var v3 = kingdomCamera.transform.position;
        KingdomCamera_TP.from = new Vector3(v3.x + deltaPos, v3.y + deltaPos, v3.z);
        KingdomCamera_TP.to = new Vector3(v3.x, v3.y, v3.z);
        KingdomCamera_TP.duration = time;
        KingdomCamera_TP.enabled = true;
        KingdomCamera_TP.ResetToBeginning();
        KingdomCamera_TP.PlayForward();
    }

    /// <summary>
    /// Drops the point data, destroys the cell's content, and sets the seven-cell neighbourhood
    /// back to state 0.
    /// </summary>
    public void RemoveKingDomBuild(Vctor2 vec)
    {
        if (DataMgr.Instance.LandBuildingInfo.ContainsKey(vec))
        {
            DataMgr.Instance.LandBuildingInfo.Remove(vec);
        }
        if (LandMgr_Dic_ContainKey(vec))
        {
            m_Kland_Dic[vec].Destory_All();
            Set_Land_To_Alliance(vec, 0);
        }
    }

    /// <summary>
    /// Hands the castle's UI object to CastleExileMgr, resets the cell's land state to 0, destroys
    /// any alliance model, and drops the point data.
    /// </summary>
    public void Castle_Exile(Vctor2 vec)
    {
        if (LandMgr_Dic_ContainKey(vec) && m_Kland_Dic[vec].m_UI_GO != null)
        {
            m_Kland_Dic[vec].m_UI_GO.Go.gameObject.AddComponent<CastleExileMgr>().Init(vec);
            m_Kland_Dic[vec].land_State = 0;
            if (m_Kland_Dic[vec].m_AllianceBuild != null)
            {
                m_Kland_Dic[vec].m_AllianceBuild.DestroyObj();
            }
            m_Kland_Dic[vec].m_AllianceBuild = null;
            if (DataMgr.Instance.LandBuildingInfo.ContainsKey(vec))
            {
                DataMgr.Instance.LandBuildingInfo.Remove(vec);
            }
        }
    }

    /// <summary>
    /// The march id check stops one march's return from removing another march's camp on the same
    /// cell.
    /// </summary>
    public void Remove_camp_bymarchid(Vctor2 tagPos, int id)
    {
        if (LandMgr_Dic_ContainKey(tagPos) && m_Kland_Dic[tagPos].m_UI_GO != null && m_Kland_Dic[tagPos].m_marchid == id)
        {
            Log.I("march", "删除目标地点({0},{1})的帐篷", tagPos.x, tagPos.y);
            m_Kland_Dic[tagPos].Destory_Target(m_Kland_Dic[tagPos].m_UI_GO.Go);
            m_Kland_Dic[tagPos].m_marchid = 0;
        }
    }

    public void Remove_Res_Tag(Vctor2 tagPos ,int march_id)
    {
        if (LandMgr_Dic_ContainKey(tagPos) && m_Kland_Dic[tagPos].m_UI_GO != null && m_Kland_Dic[tagPos].m_marchid == march_id)
        {
            m_Kland_Dic[tagPos].Remove_Res_Tag();
        }
    }

    /// <summary>
    /// Restores the relic's table icon and level background and clears the march id, undoing
    /// Set_Relic_Icon's carry icon and offset.
    /// </summary>
    public void Remove_Relic_Tag(Vctor2 tagPos , int march_id)
    {
        if (LandMgr_Dic_ContainKey(tagPos) && m_Kland_Dic[tagPos].m_UI_GO != null && m_Kland_Dic[tagPos].m_marchid == march_id && DataMgr.Instance.LandBuildingInfo.ContainsKey(tagPos))
        {
            m_Kland_Dic[tagPos].m_UI_GO.Go.FindChild("icon").GetComponent<UISprite>().spriteName = FGetTableValue.Get_Relic_Type_Icon_string(DataMgr.Instance.LandBuildingInfo[tagPos].m_Relic_id, "icon");
            m_Kland_Dic[tagPos].m_UI_GO.Go.FindChild("Bg").GetComponent<UISprite>().spriteName = FGetTableValue.Get_Relic_Level_Bg_string(DataMgr.Instance.LandBuildingInfo[tagPos].m_Relic_Level);
            m_Kland_Dic[tagPos].m_marchid = 0;
            m_Kland_Dic[tagPos].m_UI_GO.Go.FindChild("icon").transform.localPosition = new Vector3(-20f, 204f, -97f);
        }
    }

    /// <summary>
    /// Maps a cell to its pooled chunk by integer division: cell (70,40) lies in chunk (2,1).
    /// Returns null when neither pool holds that chunk.
    /// </summary>
    public Transform Get_Cont_byVec(Vctor2 vec)
    {
        Vctor2 temVec = new Vctor2(vec.x / 32, vec.y / 32) ;
        if (m_ContGameObject01.ContainsKey(temVec))
        {
            return m_ContGameObject01[temVec].contMap.transform;
        }
        if (m_ContGameObject02.ContainsKey(temVec))
        {
            return m_ContGameObject02[temVec].contMap.transform;
        }
        return null;
    }

    /// <summary>
    /// Sets Walkspeed directly on the outbound or return view; missing views are ignored.
    /// </summary>
    public void change_road_speed(int marchId, float speed, bool isgo)
    {
        if (isgo)
        {
            if (RoadArmyInfo_GO.ContainsKey(marchId) && RoadArmyInfo_GO[marchId] != null && RoadArmyInfo_GO[marchId].Road != null)
            {
                RoadArmyInfo_GO[marchId].Road.Walkspeed = speed;
            }
        }
        else
        {
            if (RoadArmyInfo_Back.ContainsKey(marchId) && RoadArmyInfo_Back[marchId] != null && RoadArmyInfo_Back[marchId].Road != null)
            {
                RoadArmyInfo_Back[marchId].Road.Walkspeed = speed;
            }
        }
    }

    /// <summary>
    /// Replaces any entry with the same march id.
    /// </summary>
    public void Add_RoadArmy(int marchId, walkInfo info , bool isgo)
    {
        Log.DTag("march", "Add_RoadArmy marchId:{0},isGo:{1}", marchId, isgo);
        if (isgo)
        {
            if (RoadArmyInfo_GO.ContainsKey(marchId))
            {
                RoadArmyInfo_GO[marchId] = info;

            }
            else
            {
                RoadArmyInfo_GO.Add(marchId, info);
            }
        }
        else
        {
            if (RoadArmyInfo_Back.ContainsKey(marchId))
            {
                RoadArmyInfo_Back[marchId] = info;

            }
            else
            {
                RoadArmyInfo_Back.Add(marchId, info);
            }
        }
        
    }

    /// <summary>
    /// Outbound views are disposed but their key stays in RoadArmyInfo_GO. Return views are
    /// disposed, their key stays in RoadArmyInfo_Back, and their march data is removed from
    /// marchingInfoDictionary.
    /// </summary>
    public void Delete_RoadArmy(int marchId , bool isgo)
    {
        if (isgo)
        {
            if (RoadArmyInfo_GO.ContainsKey(marchId) && RoadArmyInfo_GO[marchId] != null)
            {
                Log.DTag("march", "删除前往的行军队列,marchId:{0}", marchId);
                RoadArmyInfo_GO[marchId].Dispose();
            }
            else
            {
                Log.ETag("march", "删除前往的行军队列：{0}失败,行军路线不存在或者为空,{1}",marchId,RoadArmyInfo_GO.ContainsKey(marchId));
            }
        }
        else
        {
            if (RoadArmyInfo_Back.ContainsKey(marchId) && RoadArmyInfo_Back[marchId] != null)
            {
                Log.DTag("march", "删除返回的行军队列,marchId:{0}", marchId);
                RoadArmyInfo_Back[marchId].Dispose();
                DataMgr.Instance.marchingInfoDictionary.Remove(marchId);
            }
            else
            {
                Log.ETag("march", "删除返回的行军队列：{0}失败,行军路线不存在或者为空,{1}", marchId, RoadArmyInfo_Back.ContainsKey(marchId));
            }
        }
    }

    public void Delete_WalkRoad(int marchId)
    {
        if (RoadArmyInfo_GO.ContainsKey(marchId) && RoadArmyInfo_GO[marchId] != null && RoadArmyInfo_GO[marchId].Road != null)
        {
            RoadArmyInfo_GO[marchId].Road.transform.DestroyObj();
        }
    }

    /// <summary>
    /// Removes the march from the manager UI and refreshes it when that succeeds, then disposes
    /// both views. By type it clears the camp or resource tag at the target, and finally drops the
    /// march data.
    /// </summary>
    public void Delete_Marching_info(int id, int targertx, int targerty, int m_type)
    {
        Log.DTag("march","删除行军队列,id:{0},target:({1},{2}),m_type:{3}",id , targertx , targerty , (march_Type)m_type);
        bool b = DataMgr.Instance.RemoveMarchInfoInManagerUi(id);
        if (b)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventID.EVENT_REFRESH_MARCH_INFO, id));
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventID.REG_NEW_MARCH_FRESH, true));
        }
        Delete_RoadArmy(id, true);
        Delete_RoadArmy(id, false);

        if (m_type == (int)march_Type.station_back || m_type == (int)march_Type.mass_back)
        {
            Remove_camp_bymarchid(new Vctor2( targertx , targerty ), id );
        }

        if (m_type == (int)march_Type.resource_back || m_type == (int)march_Type.resource_stay)
        {
            Remove_Res_Tag(new Vctor2(targertx, targerty), id );
        }

        if (DataMgr.Instance.marchingInfoDictionary.ContainsKey(id))
        {
            DataMgr.Instance.marchingInfoDictionary.Remove(id);
        }
    }

    /// <summary>
    /// Returns null when no view for that id is stored in the chosen dictionary.
    /// </summary>
    public walkInfo Get_RoadArmy(int marchId , bool isgo)
    {
        if (isgo)
        {
            if (RoadArmyInfo_GO.ContainsKey(marchId) && RoadArmyInfo_GO[marchId] != null)
            {
                return RoadArmyInfo_GO[marchId];
            }
        }
        else
        {
            if (RoadArmyInfo_Back.ContainsKey(marchId) && RoadArmyInfo_Back[marchId] != null)
            {
                return RoadArmyInfo_Back[marchId];
            }
        }
        return null;

    }

    public void Active_RoadArmy(int marchId, bool isgo)
    {
        walkInfo info = Get_RoadArmy(marchId, isgo);
        if (info != null)
        {
            Set_RoadArmy_Show(info, true);
        }
    }

    /// <summary>
    /// Toggles the route object and only the army's modlePos child, so the army object keeps
    /// running while its model is hidden.
    /// </summary>
    public void Set_RoadArmy_Show(walkInfo go , bool _state)
    {
        if (go.Road != null)
        {
            Log.DTag("march", "设置行军路线状态:{0}", _state);
            go.Road.gameObject.SetActive(_state);
        }
        if(go.Army != null)
        {
            Log.DTag("march", "设置军队模型状态:{0}", _state);
            go.Army.transform.FindChild("modlePos").gameObject.SetActive(_state);
        }
    }

    /// <summary>
    /// Hides the route by moving it to layer 0 rather than deactivating it; go.Road must be set.
    /// </summary>
    public void DeActive_RoadArmy(walkInfo go)
    {
        Log.DTag("march","影藏行军队列");
        UnityEngineExtends.SetGameObjectLayer(go.Road.gameObject, 0);
        if (go.Army != null)
        {
            go.Army.transform.FindChild("modlePos").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Disposes views whose march no longer passes near targetPosition and drops their march data;
    /// the dictionary keys stay.
    /// </summary>
    void Delete_notShow_march()
    { 
        if (RoadArmyInfo_GO.Count > 0)
        {
            var list = new List<int>();
            var all_march_id = new List<string>();
            var will_remove_all_march_id = new List<string>();
            foreach(int key in RoadArmyInfo_GO.Keys)
            {
                all_march_id.Add(key + "");
                if (IsTooFarToPoint(key))
                {
                    list.Add(key);
                    will_remove_all_march_id.Add(key + "");
                }
            }
            for (int j = 0; j < list.Count; j++)
            {
                RoadArmyInfo_GO[list[j]].Dispose();
                DataMgr.Instance.marchingInfoDictionary.Remove(list[j]);
            }
        }
        if (RoadArmyInfo_Back.Count > 0)
        {
            var list = new List<int>();
            foreach (int key in RoadArmyInfo_Back.Keys)
            {
                if (IsTooFarToPoint(key))
                {
                    list.Add(key);
                }
            }
            for (int j = 0; j < list.Count; j++)
            {
                RoadArmyInfo_Back[list[j]].Dispose();
                DataMgr.Instance.marchingInfoDictionary.Remove(list[j]);
            }
        }
    }

    //距离行军线终点距离过大
    bool IsTooFarToPoint(int id)
    {
        if (!DataMgr.Instance.marchingInfoDictionary.ContainsKey(id))
        {
            return false;
        }
        float dis;
        Vctor2 s = DataMgr.Instance.marchingInfoDictionary[id].Source;
        Vctor2 e = DataMgr.Instance.marchingInfoDictionary[id].Target;
        // Integer cross product divided by the segment length, in cell units. When source equals
        // target this is 0 / 0 = NaN, which fails the > 12 test, so only the box test decides.
        dis = Mathf.Abs(((e.y - s.y) * targetPosition.x + (s.x - e.x) * targetPosition.y + (e.x - s.x) * s.y + (s.y - e.y) * s.x) / Mathf.Sqrt((e.y - s.y) * (e.y - s.y) + (s.x - e.x) * (s.x - e.x)));
        if (dis > 12)
        {
            return true;
        }
        if (s.x <= targetPosition.x - 7 && e.x <= targetPosition.x - 7 ||
            s.x >= targetPosition.x + 7 && e.x >= targetPosition.x + 7 ||
            s.y >= targetPosition.y + 9 && e.y >= targetPosition.y + 9 ||
            s.y <= targetPosition.y - 9 && e.y <= targetPosition.y - 9)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Passes the new state to the monster's Monster_Control; a missing cell or monster is only
    /// logged.
    /// </summary>
    public void Update_Monster_State(Vctor2 src, Vctor2 target, string mState)
    {
        if (LandMgr_Dic_ContainKey(src) && m_Kland_Dic[src].m_Monster != null)
        {
            Log.DTag("kingdom","更新野怪的状态:{0},src:({1},{2}),target:({3},{4})", mState,src.x,src.y,target.x,target.y);
            m_Kland_Dic[src].m_Monster.GetComponent<Monster_Control>().Update_Monster_State(mState, src, target);
        }
        else
        {
            Log.ETag("kingdom", "找不到野怪的信息,LandMgr_Dic_ContainKey:{0}", LandMgr_Dic_ContainKey(src));
            if (LandMgr_Dic_ContainKey(src))
            {
                Log.ETag("kingdom", "m_Kland_Dic[({0},{1})].m_Monster==null", src.x, src.y);    
            }
        }
    }

    /// <summary>
    /// Delays the clear by 0.2 s, ahead of Invok_Leave at 0.5 s.
    /// </summary>
    public void Claer_kingdommap()
    {
        Invoke("Clear_kingdom_info", 0.2f);
    }

    /// <summary>
    /// Clears the point and march data, disposes every route view and destroys every land cell.
    /// Views are disposed from a copied list, and each dictionary is cleared after its loop.
    /// </summary>
    public void Clear_kingdom_info()
    {
        DataMgr.Instance.LandBuildingInfo.Clear();
        if (DataMgr.Instance.marchingInfoDictionary != null)
        {
            DataMgr.Instance.marchingInfoDictionary.Clear();
        }
        var list = RoadArmyInfo_GO.Values.ToList();
        for (int i = 0; i < list.Count; i++)
        {
            list[i].Dispose();
        }
        RoadArmyInfo_GO.Clear();

        list.Clear();
        list.AddRange(RoadArmyInfo_Back.Values);
        for (int i = 0; i < list.Count; i++)
        {
            list[i].Dispose();
        }
        list.Clear();
        RoadArmyInfo_Back.Clear();

        foreach (var kland in m_Kland_Dic.Values)
        {
            kland.Destory_All();
            kland.transform.DestroyObj();
        }
        m_Kland_Dic.Clear();
    }

    /// <summary>
    /// Records the UI object and march id a cell displays; later checks such as JugeMarchStay and
    /// Remove_camp_bymarchid read them.
    /// </summary>
    public void Add_build_info(Vctor2 key, IMapUiSet go, int marchid = 0)
    {
        if (LandMgr_Dic_ContainKey(key))
        {
            m_Kland_Dic[key].m_UI_GO = go;
            m_Kland_Dic[key].m_marchid = marchid;
        }
    }

    /// <summary>
    /// LandLightObj must have been set by GetLandLightPrefab first.
    /// </summary>
    public void ShowLandGrid()
    {
        LandLightObj.gameObject.SetActive(false);
        for (int i = 0; i < mLiuBianXing.Count; i++)
        {
            mLiuBianXing[i].SetActive(true);
        }
    }

    public void HideLandGrid()
    {
        for (int i = 0; i < mLiuBianXing.Count; i++)
        {
            mLiuBianXing[i].SetActive(false);
        }
    }

    public void OffLandTwinkle()
    {
        HideLandLight();
    }

    /// <summary>
    /// Requires a ShiFaQuYuY entry in mScene_effect and centres that range marker on the current
    /// castle.
    /// </summary>
    public void SetSkillCasting_distance_effect()
    {
        mScene_effect["ShiFaQuYuY"].SetActive(true);
        mScene_effect["ShiFaQuYuY"].localPosition = GetLandPositionByXY(DataMgr.CurCastleInfo.Pos);
        mScene_effect["ShiFaQuYuY"].localRotation = Quaternion.Euler(-90, 0, 0);
        mScene_effect["ShiFaQuYuY"].localScale = new Vector3(0.859f, 0.87f, 1f);
    }

    public void Remove_SkillCasting_distance_effect()
    {
        if (mScene_effect["ShiFaQuYuY"] != null)
        {
            mScene_effect["ShiFaQuYuY"].SetActive(false);
        }
    }

    /// <summary>
    /// Toggles the range marker and shows a matching notice.
    /// </summary>
    public void Set_SkillCasting_distance_State()
    {
        if (mScene_effect["ShiFaQuYuY"].gameObject.activeSelf)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("magic_info_3"), false);
            mScene_effect["ShiFaQuYuY"].SetActive(false);
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("magic_info_2"), false);
            SetSkillCasting_distance_effect();

        }
    }

    /// <summary>
    /// Colours the route by relation: the player's own march is green (0), a league march blue (1).
    /// An outbound march aimed at the own league, or at the player when outside a league, is red
    /// (2). Everything else is white (3), including other players' return marches. The march must
    /// be in marchingInfoDictionary.
    /// </summary>
    void Set_road_color(int march_id , bool isgo , GameObject road)
    {
        int Road_Num;
        if (DataMgr.Instance.marchingInfoDictionary[march_id].UserID == DataMgr.Instance.UserData.UserId)
        {
            Log.E("1");
            Road_Num = 0;
        }
        else if (DataMgr.Instance.LeagueData.SelfLeagueID != 0)
        {
            if (DataMgr.Instance.marchingInfoDictionary[march_id].league_id == DataMgr.Instance.LeagueData.SelfLeagueID)
            {
                Log.E("2");
                Road_Num = 1;
            }
            else if (!isgo)
            {
                Log.E("3");
                Road_Num = 3;
            }
            else
            {
                if (DataMgr.Instance.marchingInfoDictionary[march_id].target_league_id == DataMgr.Instance.LeagueData.SelfLeagueID)
                {
                    Log.E("4");
                    Road_Num = 2;
                }
                else
                {
                    Log.E("5");
                    Road_Num = 3;
                }
            }
        }
        else
        {
            if (!isgo)
            {
                Log.E("6");
                Road_Num = 3;
            }
            else
            {
                if (DataMgr.Instance.marchingInfoDictionary[march_id].target_userid == DataMgr.Instance.UserData.UserId)
                {
                    Log.E("7");
                    Road_Num = 2;
                }
                else
                {
                    Log.E("8");
                    Road_Num = 3;
                }
            }
        }
        Log.E("Num={0}", Road_Num);
        switch (Road_Num)
        {
            case 0:
                road.GetComponent<WalkRoad>().line.SetColors(new Color(0, 1, 0.21176471f), new Color(0, 1, 0.21176471f));
                break;
            case 1:
                road.GetComponent<WalkRoad>().line.SetColors(new Color(0.2f, 0.6f, 1), new Color(0.2f, 0.6f, 1));
                break;
            case 2:
                road.GetComponent<WalkRoad>().line.SetColors(new Color(1, 0.07058824f, 0.07058824f), new Color(1, 0.07058824f, 0.07058824f));
                break;
            case 3:
                road.GetComponent<WalkRoad>().line.SetColors(Color.white, Color.white);
                break;
        }

    }

    /// <summary>
    /// Sends the JSON {"march_id": id} to the speed-up page under the march_back key.
    /// </summary>
    public void Get_March_Back(int _marchid)
    {
        var data = new Hashtable();
        data.Add("march_id", _marchid);
        string temString = JsonMapper.ToJson(data);
        UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataOnlyUse("march_back", temString));
    }

    public void HideLandLight()
    {
        LandLightObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// Renames the found object so a later search does not find it again. When nothing is found
    /// LandLightObj keeps its previous value; on a first call that is null, and SetActive throws.
    /// </summary>
    public void GetLandLightPrefab()
    {
        Transform t = AreaRoot.FindChild("land_light");
        if (t != null)
        {
            t.name = "land_light_ToPos";
            LandLightObj = t.gameObject;
        }
        LandLightObj.gameObject.SetActive(false);
    }

    public void MoveLandLightToPos(Vector3 localPos)
    {
        LandLightObj.gameObject.SetActive(true);
        LandLightObj.transform.localPosition = localPos;
    }

    /// <summary>
    /// KLandMgr is a component, so the null test also fails for cells whose object was destroyed
    /// while the key remained.
    /// </summary>
    public bool LandMgr_Dic_ContainKey(Vctor2 vec)
    {
        if (m_Kland_Dic.ContainsKey(vec) && m_Kland_Dic[vec] != null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Remaining burn time out of m_Fire_Time, in unsigned arithmetic, so every out-of-range case
    /// wraps above 3600 and yields 0. Example: 600 elapsed gives 3000; 4000 elapsed wraps to a huge
    /// value and gives 0. A defence time later than ServerTime also wraps to more than 3600 and
    /// gives 0.
    /// </summary>
    public int Judge_Castle_OnFire(ulong _time)
    {
        ulong t = m_Fire_Time - (DateTimeUtil.ServerTime - _time);
        return t > m_Fire_Time ? 0 : (int)t;
    }

    public void Delete_GameObject(Transform _go)
    {
        _go.DestroyObj();
    }

    /// <summary>
    /// On a duplicate key the existing entry is kept and the new object is not recorded.
    /// </summary>
    public void Add_To_LandMgrDic(Vctor2 vec, KLandMgr kl)
    {
        if (m_Kland_Dic.ContainsKey(vec))
        {
            Log.E("已经存在了");
        }
        else
        {
            m_Kland_Dic.Add(vec, kl);
        }
    }

    /// <summary>
    /// Destroys the cell object and removes its key. Callers clear the content first, as
    /// RemoveUnusedArea does with Destory_All.
    /// </summary>
    public void Delete_From_LandMgrDic(Vctor2 vec)
    {
        if (m_Kland_Dic.ContainsKey(vec))
        {
            if (m_Kland_Dic[vec] != null)
            {
                m_Kland_Dic[vec].transform.DestroyObj();
            }
            m_Kland_Dic.Remove(vec);
        }
    }

    /// <summary>
    /// Reads a cell's terrain type from the table of its chunk's type, map_{type}, at row y % 32 +
    /// 1 and column x{x % 32 + 1}. Example: cell (70,40) is in chunk (2,1) and reads row 9, column
    /// x7. Returns -1 when the chunk type is not cached yet; a non-numeric entry makes int.Parse
    /// throw.
    /// </summary>
    public int Judge_Grid_Type(int _x, int _y)
    {
        int _Type = -1;
        var vec = new Vctor2(_x / 32, _y / 32);
        if (Instance.m_contType.ContainsKey(vec))
        {
            _Type = int.Parse(ConfigMgr.Instance.getValue((_y) % 32 + 1, string.Format("x{0}", (_x) % 32 + 1), string.Format("map_{0}", Instance.m_contType[vec])));
        }
        return _Type;
    }

    /// <summary>
    /// Applies _State to the seven-cell hex neighbourhood of pos: three cells in its own column (y
    /// − 1 .. y + 1) and two in each side column, one row higher for odd x. Example: (4,10) covers
    /// (4,9..11), (3,9..10) and (5,9..10); (5,10) covers (5,9..11), (4,10..11) and (6,10..11).
    /// Cells outside 0..767 or not loaded are skipped.
    /// </summary>
    public void Set_Land_To_Alliance(Vctor2 pos,int _State)
    {
        int x = pos.x;
        int y = pos.y;
        for (int i = x - 1; i < x + 2; i++)
        {
            if (i >= 0 && i <= 767)
            {
                if (i == x)
                {
                    for (int j = y - 1; j < y + 2; j++)
                    {
                        if (j >= 0 && j <= 767)
                        {
                            var vec = new Vctor2(i, j);
                            if(m_Kland_Dic.ContainsKey(vec))
                                m_Kland_Dic[vec].Set_State(i, j, _State, new Vctor2(x,y));
                        }
                    }
                }
                else
                {
                    for (int j = y - 1 + x % 2; j < y + 1 + x % 2; j++)
                    {
                        if (j >= 0 && j <= 767)
                        {
                            var vec = new Vctor2(i, j);
                            if (m_Kland_Dic.ContainsKey(vec))
                                m_Kland_Dic[vec].Set_State(i, j, _State, new Vctor2(x, y));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same seven-cell neighbourhood as Set_Land_To_Alliance; SetMagicNetBuild uses it with state
    /// 2.
    /// </summary>
    public void Set_Land_To_HolyPlace(int x,int y ,int _State)
    {
        for (int i = x - 1; i < x + 2; i++)
        {
            if (i >= 0 && i <= 767)
            {
                if (i == x)
                {
                    for (int j = y - 1; j < y + 2; j++)
                    {
                        if (j >= 0 && j <= 767)
                        {
                            var vec = new Vctor2(i, j);
                            if (m_Kland_Dic.ContainsKey(vec))
                                m_Kland_Dic[vec].Set_State(i, j, _State, new Vctor2(x, y));
                        }
                    }
                }
                else
                {
                    for (int j = y - 1 + x % 2; j < y + 1 + x % 2; j++)
                    {
                        if (j >= 0 && j <= 767)
                        {
                            var vec = new Vctor2(i, j);
                            if (m_Kland_Dic.ContainsKey(vec))
                                m_Kland_Dic[vec].Set_State(i, j, _State, new Vctor2(x, y));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same seven-cell neighbourhood; SetMagicNetBuild uses it with states 3 and 4.
    /// </summary>
    public void Set_Land_To_OrderTower(int x, int y, int state)
    {
        for (int i = x - 1; i < x + 2; i++)
        {
            if (i >= 0 && i <= 767)
            {
                if (i == x)
                {
                    for (int j = y - 1; j < y + 2; j++)
                    {
                        if (j >= 0 && j <= 767)
                        {
                            var vec = new Vctor2(i, j);
                            if (m_Kland_Dic.ContainsKey(vec))
                                m_Kland_Dic[vec].Set_State(i, j, state, new Vctor2(x, y));
                        }
                    }
                }
                else
                {
                    for (int j = y - 1 + x % 2; j < y + 1 + x % 2; j++)
                    {
                        if (j >= 0 && j <= 767)
                        {
                            var vec = new Vctor2(i, j);
                            if (m_Kland_Dic.ContainsKey(vec))
                                m_Kland_Dic[vec].Set_State(i, j, state, new Vctor2(x, y));
                        }
                    }
                }
            }
        }
    }

    //搬迁城堡相关
    public void Set_Land_Move(int _x, int _y)
    {
        // Acts only during a castle move. The mode is checked again after the footprint update
        // before the furniture event is raised.
        if (Move_Castle_Model > 0)
        {
            int kid=DataMgr.CKingID;
            Set_Land_Move_Castel_State(kid, _x, _y);

            if (Move_Castle_Model > 0)
                EventMgr.Instance.DispatchEvent(new CoreEvent<Vctor2>(EventID.MOVE_CASTLE_FURNI, new Vctor2(_x, _y)));
        }
    }

    /// <summary>
    /// Re-evaluates each highlighted cell that is still loaded against fresh data. Add_To_Dic adds
    /// no key here, because each one is already present, so the dictionary is not modified while it
    /// is enumerated.
    /// </summary>
    public void Update_After_Get_Data()
    {
        can_move_castle = true;
        foreach (var vec in m_Move_Land_Dic)
        {
            if (m_Kland_Dic.ContainsKey(vec.Key))
            {
                if (Add_To_Dic(new Vctor2(vec.Key.x,vec.Key.y)) == false)
                {
                    can_move_castle = false;
                }
            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventID.MOVE_CASTLE_CONFIRM, can_move_castle));
    }

    /// <summary>
    /// Restores the previous highlight first, so only the footprint at the new position stays
    /// marked. Mode 0 and unknown modes leave nothing marked.
    /// </summary>
    public void Set_Land_Move_Castel_State(int _Kindid, int _x, int _y)
    {
        Clear_Land_From_Dic();
        switch (Move_Castle_Model)
        {
            case 0:
                break;
            case 1:
            case 4:
                Add_land_to_Move1_Dic(_x, _y);
                break;
            case 2:
            case 3:
            case 5:
            case 6:
            case 7:
                Add_land_to_Move2_Dic(_x, _y);
                break;
        }
    }

    /// <summary>
    /// Marks the 19-cell footprint around (x,y): 5 cells in the centre column, 4 in each adjacent
    /// column (one row higher for odd x), and 3 in each column two away, which share x's parity.
    /// can_move_castle ends false if any cell is unloaded or refuses the move, and the result is
    /// broadcast.
    /// </summary>
    private void Add_land_to_Move1_Dic(int x, int y)
    {
        can_move_castle = true;
        for (int i = x - 2; i < x + 3; i++)
        {
            if (i - x == 2 || i - x == -2)
            {
                for (int j = y - 1; j < y + 2; j++)
                {
                    if (Add_To_Dic(new Vctor2(i, j)) == false)
                    {
                        can_move_castle = false;
                    }
                }
            }
            else if (i == x)
            {
                for (int j = y - 2; j < y + 3; j++)
                {
                    if (Add_To_Dic(new Vctor2(i, j)) == false)
                    {
                        can_move_castle = false;
                    }
                }
            } 
            else 
            {
                for (int j = y - 2 + x % 2; j < y + 2 + x % 2; j++)
                {
                    if (Add_To_Dic(new Vctor2(i, j)) == false)
                    {
                        can_move_castle = false;
                    }
                }

            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventID.MOVE_CASTLE_CONFIRM,can_move_castle));
    }

    /// <summary>
    /// Marks the seven-cell footprint used by Set_Land_To_Alliance, with the same
    /// false-if-any-fails rule and broadcast.
    /// </summary>
    private void Add_land_to_Move2_Dic(int x, int y)
    {
        can_move_castle = true;
        for (int i = x - 1; i < x + 2; i++)
        {
            if (i == x)
            {
                for (int j = y - 1; j < y + 2; j++)
                {
                    if (Add_To_Dic(new Vctor2(i, j)) == false)
                    {
                        can_move_castle = false;
                    }
                }
            }
            else
            {
                for (int j = y - 1 + x % 2; j < y + 1 + x % 2; j++)
                {
                    if (Add_To_Dic(new Vctor2(i, j)) == false)
                    {
                        can_move_castle = false;
                    }
                }
                
            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventID.MOVE_CASTLE_CONFIRM, can_move_castle));
    }

    /// <summary>
    /// Records the cell with the current mode and returns the cell's own verdict. A cell that is
    /// not loaded returns false, which blocks the move.
    /// </summary>
    private bool Add_To_Dic(Vctor2 _vec)
    {
        if (m_Kland_Dic.ContainsKey(_vec))
        {
            if (!m_Move_Land_Dic.ContainsKey(_vec))
            {
                m_Move_Land_Dic.Add(_vec, Move_Castle_Model);
            }
            return m_Kland_Dic[_vec].Get_Land_Move_State(_vec);
        }
        Log.E("目标地格不存在X：{0} Y：{1}", _vec.x, _vec.y);
        return false;
    }

    /// <summary>
    /// Returns every recorded cell that is still loaded to its normal look, then forgets them all.
    /// </summary>
    public void Clear_Land_From_Dic()
    {
        foreach (var vec in m_Move_Land_Dic)
        {
            if (m_Kland_Dic.ContainsKey(vec.Key))
            {
                m_Kland_Dic[vec.Key].Set_To_Mormal_State(vec.Key);
            }
        }
        m_Move_Land_Dic.Clear();
    }

    /// <summary>
    /// Places the preview over the cell at CameraDrag's lx and ly, at height 1, under the areaRoot
    /// field.
    /// </summary>
    public void Creat_Alliance_Move_Model()
    {
        m_Alliance_Castel_Model = UnityEngineExtends.InstantiateObj(m_Alliance_Root.transform, transform.position, transform.rotation);
        if (m_Alliance_Castel_Model != null)
        {
            Vector3 pos = GetLandPositionByXY(new Vctor2(m_CameraDrag.lx, m_CameraDrag.ly));
            pos.y = 1f;
            UIUsefulTool.SetGridChild(m_Alliance_Castel_Model, areaRoot.transform, 1f, pos, Quaternion.Euler(0, 140, 0), true);
            m_Alliance_Castel_Model.SetMaterialRenderQueue(3002);
        }
    }

    public void Update_Allian_Castel_Model_Pos()
    {
        if (m_Alliance_Castel_Model != null)
        {
            Vector3 pos = GetLandPositionByXY(new Vctor2(m_CameraDrag.lx, m_CameraDrag.ly));
            pos.y = 1f;
            m_Alliance_Castel_Model.transform.localPosition = pos;
        }
    }


    /// <summary>
    /// Only modes 1 and 4 create the alliance preview, so only they destroy it; the mode and mass
    /// state reset in every case.
    /// </summary>
    public void Reset_Move_Model()
    {
        if (Move_Castle_Model == 1 || Move_Castle_Model == 4)
        {
            if (m_Alliance_Castel_Model != null)
            {
                m_Alliance_Castel_Model.DestroyObj();
                m_Alliance_Castel_Model = null;
            }
        }
        Move_Castle_Model = 0;
        m_State_Move_Mass = 0;
    }

    /// <summary>
    /// Drops any pending auto-click and army follow before InitmarchRoad can replay them.
    /// </summary>
    public void Clear_KingdomLandArmy_Click()
    {
        Log.I("map","Clear_KingdomLandArmy_Click");
        m_GoToTar_Vec = new Vctor2(0, 0);
        m_Need_Follow_Army_Id = 0;
    }

    public void InitWildMapEnemy()
    {
        StartCoroutine(InitEnemyCastle());
    }

    /// <summary>
    /// Searches the 14 × 17 block around targetPosition for the point whose CastleId equals
    /// DataMgr.CCastleGuid. It relabels that point as the guide enemy at level 15 and draws it
    /// without the return-attack reduction. The guide position is set five rows below the centre.
    /// </summary>
    private IEnumerator InitEnemyCastle()
    {
        for (int i = -7; i < 7; ++i)
        {
            for (int j = -8; j < 9; j++)
            {
                int landx = targetPosition.x + i;
                int landy = targetPosition.y + j;
                Vctor2 vec = new Vctor2(landx, landy);
                if (DataMgr.Instance.LandBuildingInfo.ContainsKey(vec) && DataMgr.Instance.LandBuildingInfo[vec] != null && DataMgr.Instance.LandBuildingInfo[vec].CastleId == DataMgr.CCastleGuid)
                {
                    PointInfo info = DataMgr.Instance.LandBuildingInfo[vec];
                    info.grid_name = I18N.T("newplayer_guide_enemyname");
                    info.SetLevel(15);
                    Set_Kingdom_Castle_Demo(landx, landy, info);
                    GuideDramaMgr.Instance.SetPos(new Vctor2(targetPosition.x, targetPosition.y - 5));
                }
            }
        }
        yield return null;
    }

    /// <summary>
    /// Hides the guide block before starting the NPC talk for the current drama step.
    /// </summary>
    private void Open_GuideDrama_NPCTalk()
    {
        GuideMgr.Instance.GuideBlock.gameObject.SetActive(false);
        GuideMgr.Instance.StartGuideDrama_NPCTalk(GuideDramaMgr.GuideDramaStep);
    }
}
