/*
 * Loads, shows and tears down the city scene, and steers the main camera and the task-guide
 * pointers over its land slots. LoadCitySceneAssets requests the lightmaps and the city prefab.
 * Its callback runs AfterLoadCityScene, which starts three asynchronous loads: building sprites,
 * effect templates, and the land, wall and lock templates. Each of these callbacks reports to
 * ScenseIsReady, and the third report sets AssetsIsReady. OnLoadCityRes then builds the view:
 * SetBuildingView places a model per land from castle data, using the shared templates and effect
 * list, and records instances in dictionaries that the Clear methods later empty. Leave_City runs
 * CleanCity after a short delay.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 城市场景的管理类
/// 加载城堡的资源
/// 加载建筑物资源
/// 控制对应地块设置
/// </summary>
public class CitySceneMgr : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Instance is null before the component wakes and
    /// after it is destroyed.
    /// </summary>
    private static CitySceneMgr _mInstance;
    /// <summary>
    /// Found by the object name "Main Camera" in Awake; the MainCamera property fetches its Camera
    /// component again on each access.
    /// </summary>
    private GameObject _mMainCamera;
    public CameraPath m_CameraPath;

    /// <summary>
    /// 场景中挂CityBulid.cs的父对象
    /// </summary>
    public Transform mCity;
    /// <summary>
    /// 场景中挂SelectLand.cs的父对象
    /// </summary>
    public Transform mCityLandRoot;
    /// <summary>
    /// 场景中挂ClickLand.cs的父对象
    /// </summary>
    public Transform mCityCollider;
    /// <summary>
    /// Used both as the asset name requested from cityPrefabs.ab and as the name AfterLoadCityScene
    /// passes to GameObject.Find, so the loaded scene object must carry exactly this name.
    /// </summary>
    private const string CityName="MainCity_2.0";
    /// <summary>
    /// The five templates below are assigned by OnLoadCityRes from the five assets in the order
    /// LoadCityAssets requests them. They are kept inactive, attached to land slots through
    /// AddChild, and destroyed in CleanCityAssets.
    /// </summary>
    private Transform _mLargeLand;
    private Transform _mMediumLand;
    private Transform _mSmallLand;
    private Transform _mWall;
    private Transform _lock;
    /// <summary>
    /// Inactive parent for all effect templates; a new one is created on each effect load and
    /// destroyed by CleanCityEffect.
    /// </summary>
    private Transform _mCityEffect;
    /// <summary>
    /// A null value makes LoadCitySceneAssets request the lightmap textures again; CleanLightmap
    /// resets it to null when leaving the city.
    /// </summary>
    public LightmapData[] CityLightMap = null;

    /// <summary>
    /// Counts completed loads. OnLoadCityRes, OnLoadCityBuildSprite and OnLoadCityEffect each add
    /// one through ScenseIsReady.
    /// </summary>
    private int _loadCont = 0;
    public bool AssetsIsReady = false;
    public float camZoomTime = 1.2f;

    /// <summary> 控制镜头是否在城池界面,用于刷新战力</summary>
    public bool CIsCitySence = true;

    public GameObject m_Guide_Hand_Small;
    public GameObject m_Guide_Hand_Large;
    

    /// <summary>
    /// Guards the loading-screen transition so that it runs once, whether the version event or the
    /// polling in Update sees completion first.
    /// </summary>
    bool _isUpdateFileFinished = false;
    /// <summary>
    /// Both flags are set together in OnLoadCityRes. The guard in the land and effect methods reads
    /// _isLoadCityRes, while ShowCityBuildView reads _isLoadedCityRes.
    /// </summary>
    bool _isLoadCityRes=false;
    bool _isLoadedCityRes = false;
    
    /// <summary>
    /// Sprites are requested only once; _buildSprites keeps them across city visits.
    /// </summary>
    bool _isLoadCityBuildSprite = false;
    /// <summary>
    /// Building sprites keyed by asset name; the model column of city_building selects one by that
    /// name in LoadBuildSprite.
    /// </summary>
    readonly Dictionary<string, Sprite> _buildSprites = new Dictionary<string, Sprite>();
    /// <summary>
    /// landId to the building object CreatBuildModel attached for that land. Special-land buildings
    /// are not recorded here. ClearCityAllLand destroys every entry.
    /// </summary>
    readonly Dictionary<int, Transform> _cityBuilDictionary= new Dictionary<int,Transform>();
    /// <summary>
    /// Every effect clone made by LoadCityEffectRes, kept so that ClearCityAllLand can destroy them
    /// in one pass.
    /// </summary>
    readonly List<Transform> _cityBuildEffect =new List<Transform>();
    /// <summary>
    /// Per land, the effect names added through Add_Land_Effect; used to skip duplicates and
    /// trimmed by Delete_Land_Effect.
    /// </summary>
    readonly Dictionary<int, List<string> > _dicLandEffect = new Dictionary<int, List<string>>();
    /// <summary>
    /// Effect templates loaded from buildingeffect.ab. They are looked up by GameObject name and
    /// cloned onto lands; they are not shown directly.
    /// </summary>
    readonly List<Transform> _cityEffectList = new List<Transform>();

    
    /// <summary>
    /// Read by the parameterless Find_Task_Building; Fun_Page_Guid sets the target and resets the
    /// task id to 0 before invoking a method by name.
    /// </summary>
    int _mTargertId = 0;
    int _mTaskId = 0;
    /// <summary>
    /// The land the guide coroutines last moved the camera to; Click_Land and ClickLand open that
    /// land.
    /// </summary>
    public int CsLandId;
    /// <summary>
    /// ChangeBuildInfo, IsInChangeBulidings and blist together hold the building-change mode that
    /// ShowChangeBuliding opens and EndBulidChange closes.
    /// </summary>
    public CityBuildInfo ChangeBuildInfo = null;
    public bool IsInChangeBulidings = false;
    public List<CityBuildInfo> blist=new List<CityBuildInfo>();
    public static CitySceneMgr Instance
    {
        get { return _mInstance; }
    }
    public Camera MainCamera {
        get{
            return _mMainCamera.GetComponent<Camera>();
        }
    }

    public bool CityEffectLoaded
    {
        get;
        private set;
    }

    /// <summary>
    /// Registers the singleton and caches the camera and its CameraPath before any other method
    /// needs them; OnDestroy removes the same listener and clears the singleton.
    /// </summary>
    protected void Awake()
    {
        _mInstance = this;
        _mMainCamera = GameObject.Find("Main Camera");
        m_CameraPath = _mMainCamera.GetComponent<CameraPath>();
        
        //以下注册定制的回调事件
        EventMgr.Instance.AddEventListener<bool>(EventEnum.E_CityVersionFinished, OnUpdateFileFinished);
    }
    protected void OnDestroy()
    {
        //以下释放定制的回调事件
        EventMgr.Instance.RemoveEventListener<bool>(EventEnum.E_CityVersionFinished, OnUpdateFileFinished);
        _mInstance=null;
    }

    /// <summary>
    /// Lightmaps are requested only while no array is cached, but the scene prefab is requested on
    /// every call. The two callbacks are independent, and this code sets no order between them.
    /// </summary>
    public void LoadCitySceneAssets()
    {
        if (CityLightMap == null)
        {
            AssetsMgr.Instance.GetAsset(OnLoadLightMapRes, "citylightmap.ab", new string[] { 
                "LightmapFar-0",
                "LightmapFar-1",
                "LightmapFar-2",
                "LightmapFar-3",
                "LightmapFar-4",
            });
        }
        AssetsMgr.Instance.GetAsset(OnLoadCitySceneRes,
            "cityPrefabs.ab", 
            new string[] { 
                CityName
            }
        );

    }

    /// <summary>
    /// An empty result logs and stops, so AfterLoadCityScene and the three follow-up loads it
    /// starts do not run for this attempt. Otherwise KindomSceneMgr applies shaders to the
    /// MeshRenderers under the first loaded object.
    /// </summary>
    void OnLoadCitySceneRes(List<GameObject> gos)
    {
        if (gos.Count < 1)
        {
            Log.ETag("asset","load MainCity_2.0 fail");
            return;
        }
        KindomSceneMgr.Instance.LoadShader<MeshRenderer>(gos[0].transform);

        AfterLoadCityScene();
    }

    /// <summary>
    /// Allocates one LightmapData per texture only when no array exists. Each texture becomes the
    /// lightmapFar of the entry with the same index, and the array is then installed globally
    /// through LightmapSettings.
    /// </summary>
    void OnLoadLightMapRes(List<Texture2D> gos)
    {
        if (gos.Count < 1)
            return;
        if (CityLightMap == null)
        {
            CityLightMap = new LightmapData[gos.Count];
        }
        for (int i = 0; i < gos.Count;i++ )
        {
            CityLightMap[i] = new LightmapData() { lightmapFar =  gos[i]};
        }
        LightmapSettings.lightmaps = CityLightMap;
    }

    /// <summary>
    /// Clears the entries and drops the array so that the next LoadCitySceneAssets requests the
    /// textures again; LightmapSettings.lightmaps is not touched here.
    /// </summary>
    void CleanLightmap()
    {
        Log.DTag("city","CleanLightmap");
        if(CityLightMap != null)
        {
            for(int i=0;i < CityLightMap.Length;i++)
            {
                CityLightMap[i]=null;
            }
        }
        CityLightMap=null;
    }
    void OnUpdateFileFinished(CoreEvent<bool> e)
    {
        if (_isUpdateFileFinished == false)
        {
            _isUpdateFileFinished = true;
            //隐藏视频播放界面自动进入游戏
            UIMgr.SetLodingPlayStart(lodingState.CityLoadDone);
        }
    }
    /// <summary>
    /// Polls VersionMgr as a second route to the same one-time transition that OnUpdateFileFinished
    /// performs when the event arrives.
    /// </summary>
    void Update()
    {
        if (VersionMgr.Instance.updateFileSucceed && _isUpdateFileFinished == false)
        {
            _isUpdateFileFinished = true;
            UIMgr.SetLodingPlayStart(lodingState.CityLoadDone);
        }
    }


    /// <summary>
    /// Runs after the city prefab is loaded. The other city managers create their objects first.
    /// Then the scene root is located by name, and InitLandScript fills mCityLandRoot, which
    /// GetCityLandObj and every land method depend on.
    /// </summary>
    public void AfterLoadCityScene()
    {
       
        CityEggMgr.Instance.LoadEggObject();

        ShipTradeMgr.Instance.LoadShipObject();

        CityPatrolMgr.Instance.LoadPatrolObject();

        CityArmyMgr.Instance.LoadArmys();
        // 同盟英雄对象管理器
        CityAllianceHeroMgr.Instance.LoadAllianceHeroObject();

        mCity = GameObject.Find(CityName).transform;
        InitLandScript();
        InitShader();

        // The SecretStore22 and Casino children of Random get their land components through the
        // project's GetComponent extension, called with true; a missing child is logged, and the
        // load continues.
        Transform arandom = mCity.transform.FindChild("Random");
        Transform securetstore22 = arandom.Find("SecretStore22");
        if (securetstore22)
        {
            SelectLand sl = securetstore22.GetComponent<SelectLand>();
            if (sl == null)
            {
                securetstore22.GetComponent<SelectLand2>(true);
            }
        }
        else
        {
            Log.ETag("Sys", "没找到SecretStore22");
        }


        Transform casino = arandom.Find("Casino");
        if (casino)
        {
            CasinoLand cl= casino.GetComponent<CasinoLand>();
            if (cl == null)
            {
                casino.GetComponent<CasinoLand>(true);
            }
        }
        else
        {
            Log.ETag("Sys", "没找到Casino");
        }

        // The scene is marked as City and no longer changing before the three asset loads start,
        // so their callbacks pass the Cur_Scene checks in CloseMask and ShowCityBuildView.
        UIMgr.SetLodingPlayStart(lodingState.CityLoadDone);
        SceneMgr.Instance.Cur_Scene = Scene_Type.Scene_City;
        SceneMgr.Instance.Scene_Changing = false;
        //加载建筑Sprite资源
        LoadBuildAssets();
        //加载建筑特效
        LoadCityEffect();

        //加载建筑相关的预设
        LoadCityAssets();
    }
    /// <summary>
    /// OnLoadCityRes reads the results by index, so this name order (large, medium, small, wall,
    /// lock) must match the assignments there.
    /// </summary>
    void LoadCityAssets()
    {
        AssetsMgr.Instance.GetAsset(OnLoadCityRes
            ,"buildingprefabs.ab"
            , new string[] { 
                "large",
                "medium",
                "small",
                "wall",
                "lock",
            });
    }
    void LoadTransparentColored(Transform go)
    {
    }
    /// <summary>
    /// 加载城镇预设播放后的回调事件
    /// </summary>
    /// <param name="gos"></param>
    void OnLoadCityRes(List<GameObject> gos)
    {
        Log.I("build", "begin AfterLoadbuild");
        if (gos.Count < 5)
        {
            Log.ETag("assets", "CitySceneMgr onLoadCityRes() gos.Count < 5");
            Log.I("build", "end AfterLoadbuild");
            return;
        }
        _isLoadCityRes = true;
        _isLoadedCityRes = true;
        _mLargeLand = gos[0].transform;
        LoadTransparentColored(_mLargeLand);
        // Templates are deactivated so that only the copies attached to land slots are visible.
        _mLargeLand.SetActive(false);

        _mMediumLand = gos[1].transform;
        LoadTransparentColored(_mMediumLand);
        _mMediumLand.SetActive(false);

        _mSmallLand = gos[2].transform;
        LoadTransparentColored(_mSmallLand);
        _mSmallLand.SetActive(false);

        _mWall = gos[3].transform;
        _mWall.SetActive(false);

        _lock = gos[4].transform;
        LoadTransparentColored(_lock);
        _lock.SetActive(false);

        ScenseIsReady();
        // Lock tags are placed only once the tile-build response has arrived; ShowCityBuildView
        // checks the same flag itself.
        if (NetMgr.Instance.UINetCastleMsg.m_getTileBuild_Response)
            SetCityLockLandView(DataMgr.CCastleGuid);

        ShowCityBuildView(DataMgr.CCastleGuid);
        // The mask is closed and the login camera played only on the first load recorded in prefs;
        // hasLoadCity is set to 1 right after.
        if (GameMgr.Instance.m_prefsCfg.hasLoadCity == 0)
        {
            CloseMask();
        }
        
        GameMgr.Instance.m_prefsCfg.hasLoadCity=1;

        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventEnum.E_DevelopCity, 1));

        Log.I("build", "end AfterLoadbuild");
    }
    /// <summary>
    /// Stops the city loading screen, and plays the intro camera only if the scene is still City
    /// when this runs.
    /// </summary>
    void CloseMask()
    {
        Log.I("build", "begin CloseMask");
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventEnum.E_StopCityLoad, true));
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
            LoginCameraPlay();
        Log.I("build", "end CloseMask");
    }
    /// <summary>
    /// Destroys the five templates that OnLoadCityRes assigned.
    /// </summary>
    void CleanCityAssets()
    {
        Log.I("city", "CleanCityAssets mLargeLand,mMediumLand,mSmallLand,mWall");
        _mLargeLand.DestroyObj();
        _mMediumLand.DestroyObj();
        _mSmallLand.DestroyObj();
        _mWall.DestroyObj();
        _lock.DestroyObj();
    }
    /// <summary>
    /// Requests building sprites from buildingprefabs.ab without a name list. After the first
    /// success the early return means no sprite callback, and so no ScenseIsReady call, comes from
    /// this path.
    /// </summary>
    void LoadBuildAssets()
    {
        if (_isLoadCityBuildSprite)
            return;
        AssetsMgr.Instance.GetAsset(OnLoadCityBuildSprite,
            "buildingprefabs.ab");
    }
    /// <summary>
    /// Marks sprites as loaded and counts toward readiness even when the list is empty.
    /// Dictionary.Add throws if two sprites share a name.
    /// </summary>
    void OnLoadCityBuildSprite(List<Sprite> gos)
    {
        if (gos.Count > 0)
        {
            for (int i = 0; i < gos.Count; i++)
            {
                _buildSprites.Add(gos[i].name, gos[i]);
            }
        }
        _isLoadCityBuildSprite = true;
        ScenseIsReady();
    }
    /// <summary>
    /// Clears CityEffectLoaded until the new templates arrive.
    /// </summary>
    void LoadCityEffect()
    {
        CityEffectLoaded = false;
        AssetsMgr.Instance.GetAsset(OnLoadCityEffect,
            "buildingeffect.ab");

    }
    
    /// <summary>
    /// An empty result logs and returns without counting toward readiness, leaving CityEffectLoaded
    /// false. Null entries are skipped. Each template is reparented under a fresh CityEffect object
    /// and deactivated.
    /// </summary>
    void OnLoadCityEffect(List<GameObject> gos)
    {
        if(gos.Count==0)
        {
            Log.ETag("effect","cityEffect Load fail");
            return;
        }
        _mCityEffect = new GameObject("CityEffect").transform;
        _cityEffectList.Clear();
        for (int i = 0,Max=gos.Count; i < Max; i++)
        {
            if (gos[i] == null)
            {
                Log.ETag("build","the effect is null index {0}", i);
                continue;
            }
            var t=gos[i].transform;
            _cityEffectList.Add(t);
            t.SetParent(_mCityEffect, false);
           t.SetActive(false);
        }
        CityEffectLoaded = true;
        ScenseIsReady();
    }
    /// <summary>
    /// Does nothing while Cur_Scene is still City. Otherwise it empties the template list and the
    /// list of tracked clones, and destroys the template parent.
    /// </summary>
    void CleanCityEffect()
    {
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
        {
            Log.DTag("city", "CleanCityEffect 当前还在Scene_City");
            return;
        }
        Log.DTag("city","CleanCityEffect 清除cityEffectList,cityBuildEffect");
        
        _cityEffectList.Clear();
        _mCityEffect.DestroyObj();
        _cityBuildEffect.Clear();
        
    }
    void InitShader()
    {

        
    }
	/// <summary>
	/// Looks up the CityBuild (land slots) and CityCollider children of the scene root. Each direct
	/// child of CityBuild gets a SelectLand through the GetComponent extension called with true.
	/// </summary>
	void InitLandScript()
    {
        Log.DTag("assets","InitLandScript mCityLandRoot");
        if (mCity)
        {
            mCityLandRoot = mCity.transform.FindChild("CityBuild");
            mCityCollider = mCity.transform.FindChild("CityCollider");
        }
        else
        {
            Log.ETag("scene", "mCity is null");
        }

        if (mCityLandRoot)
        {
            for (int i = 0; i < mCityLandRoot.childCount; i++)
            {
                    mCityLandRoot.GetChild(i).GetComponent<SelectLand>(true);
            }
        }
        else
        {
            Log.ETag("scene", "mCityLandRoot is null");
        }
    }
    /// <summary>
    /// Three is the number of loaders that report here: sprites, effects and land prefabs. The
    /// counter resets to 0 on reaching three, so the next city entry counts again. AssetsIsReady is
    /// not reset here.
    /// </summary>
    void ScenseIsReady()
    {
        _loadCont++;
        if (_loadCont == 3)
        {
            AssetsIsReady = true;
            _loadCont = 0;
        }
    }

    /// <summary>
    /// Acts only when castle data exists for cityId. It sends mail events for channels 1 and 2 and
    /// a march refresh, then reacts to the castle state.
    /// </summary>
    public void InitCityView(int cityId)
    {
        if (DataMgr.Instance.GetCastleInfoByGuid(cityId) != null)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventEnum.E_Mail, 1));
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventEnum.E_Mail, 2));
            //更新新的丢弃行军
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventEnum.E_MarchData, 0));
            CityStateView(cityId);
        }
    }
    /// <summary>
    /// Stores the value 1 under the key "&lt;UserId&gt;_showCityTip" and makes cityId the current
    /// castle. If the wanted side (in or out of the city) differs from the current scene,
    /// E_LoadScene is raised. If both are outside, campaign icons are hidden unless reconnecting.
    /// If both are inside, they are shown. ReloadCity is started in every case.
    /// </summary>
    public void SwitchCityView(int cityId, bool isInCity, float delayTime, bool isReconnect = false)
    {
        PlayerPrefs.SetInt(string.Format("{0}_showCityTip",DataMgr.Instance.UserData.UserId), 1);

        DataMgr.CCastleGuid = cityId;
        if ((isInCity && SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City) 
                    ||
            (!isInCity && SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
           )
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventEnum.E_LoadScene, 1));
        }
        else if (!isInCity && SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City)
        {
            if(!isReconnect)
            {
                //非城内，刷新坚守相关图标
                EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventEnum.E_CampaignIcon, false));
            }
        }
        else if (isInCity && SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventEnum.E_CampaignIcon, true));
        }

        StartCoroutine(ReloadCity(cityId, delayTime));
    }

    /// <summary>
    /// Waits delayTime, then replaces the DragonFly: the old instance is removed, and a new one is
    /// added to Dragon_fire_city only when in the city with a scene root. It then re-requests the
    /// city's gifts, eggs, workshop, magic tower, heroes, resources, buildings, time queues and aid
    /// info, clearing marches and time queues before they reload.
    /// </summary>
    IEnumerator ReloadCity(int cityId,float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        UnityEngineExtends.DestroyComponent(DragonFly.Instance);
        DragonFly.Instance = null;
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City && Instance.mCity)
        {
            Transform dragon = Instance.mCity.FindChild("Dragon_fire_city");
            if (dragon)
            {
                dragon.gameObject.AddComponent<DragonFly>().Reset();
            }
        }
        Utils.ReqGetGiftList();
        CityEggMgr.Instance.ReqEggList(cityId);
        DataMgr.Instance.ReqWorkShopMaterialInfo(cityId);        
        NetMgr.Instance.UINetMagicMsg.Self_magic_tower_info_request(cityId,false);
        HeroMgr.Instance.Send_c2s_get_hero_request();
        DataMgr.Instance.ClearCityTimeQueue(cityId);
        DataMgr.Instance.ReloadCityResInfo(cityId);
        DataMgr.Instance.ReloadCityBuilding(cityId);
        DataMgr.Instance.ClearMarchs();
        DataMgr.Instance.ReloadCityTimeQueue(cityId);
        NetMgr.Instance.UINetCastleMsg.Send_Get_Aid_Info_RequestEx();
        yield return new WaitForSeconds(1f);
    }


    /// <summary>
    /// 把主相机 调回init状态
    /// </summary>
    public void ResetMainCamera()
    {
        // Returns quietly when Awake found no CameraPath on the main camera.
        if (m_CameraPath == null)
            return;
        m_CameraPath.ResetCamera();
    }

    /// <summary>
    /// 主界面玩法
    /// </summary>
    public void LoginCameraPlay()
    {
        ResetMainCamera();
        //主镜头播放动画
        MainCameraIn();
        //停止点击
        UIMgr.Instance.BlockingScreenTouch(camZoomTime);
        //播放第一个提示
        Invoke("StartLesson",camZoomTime);
    }
    /// <summary>
    /// 开始播放第一个提示
    /// </summary>
    void StartLesson()
    {
        // Skipped while a guide drama is running, so the two guide systems do not start together.
        if (!GuideDramaMgr.IsGuideDramaing)
            EventSysteam.Raise_StartGuide();
    }
    #region 镜头移动
    /// <summary>
    /// Snaps the field of view to from, then tweens it to to over camZoomTime with an OutCubic
    /// ease. Example: MainCameraIn outside the guide goes from 14 to 4 over 1.2 s, then
    /// CamZommFinished runs.
    /// </summary>
    void MainCameraZoom(int from,int to, bool enableMove)
    {
        MainCamera.fieldOfView = from;
        DOTween.To(() => MainCamera.fieldOfView, x => MainCamera.fieldOfView = x, to, camZoomTime).SetEase(Ease.OutCubic).OnComplete(() =>
        {
            CamZommFinished(from, to, enableMove);
        });
    }
    /// <summary>
    /// Restarts camera movement only when enableMove is true, which MainCameraIn passes and
    /// MainCameraOut does not. It then raises a completion event carrying the from and to values.
    /// </summary>
    void CamZommFinished(int from,int to, bool enableMove)
    {
        if (enableMove)
        {
            m_CameraPath.StartCamera();
        }
        EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, from, to);
    }
    
    /// <summary>
    /// Outside the city it shows prompt_info_39 and does not move. A land id with no slot object
    /// does nothing beyond the log in GetCityLandObj. Only the x and z of the land position are
    /// passed to the camera.
    /// </summary>
    public void MainCamMoveToLand(int landId,float speed)
    {
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_39"));
            return;
        }

        Transform lobj=GetCityLandObj(landId);
        if (lobj != null)
        {
            MainCamMovePos(lobj.position.x, lobj.position.z, speed);
        }
    }
    public void MainCamMovePos(float x, float z, float speed)
    {
       m_CameraPath.MoveTarget(x, z, speed);
    }

    public void StopMainCameraMove()
    {
        StopMainCamera();
    }

    void StopMainCamera()
    {
        m_CameraPath.StopCarmera();
    }

    public void OpenMainCameraMove()
    {
        m_CameraPath.StartCamera();
    }
    #endregion

    #region LandSet

    /// <summary>
    /// Slots are found by the child name "land{id}" under mCityLandRoot. The result is null when
    /// the root is missing (for example after CleanCity) or when no child matches.
    /// </summary>
    public Transform GetCityLandObj(int landId)
    {
        if(mCityLandRoot==null)
            return null;
        Transform t=mCityLandRoot.FindChild(string.Format("land{0}", landId));
        if (t == null)
        {
            //73是个有效地id
            if (landId != 73)
            {
                Log.DTag("city", "GetCityLandObj 未找到地格id:{0}", landId);
            }
            return null;
        }
        return t;
    }

    /// <summary>
    /// Like most land methods, this proceeds when either the scene is City or the city prefabs have
    /// loaded; it returns only when both are false.
    /// </summary>
    public void Set_Land_Tween(int landId, bool isTween)
    {
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City && !_isLoadCityRes)
            return;
        GameObject obj = mCityLandRoot.FindChild(string.Format("land{0}", landId)).gameObject;
        obj.GetComponent<SelectLand>().SetLandTwinkle(isTween);
    }

    /// <summary>
    /// 创建城池建筑
    /// </summary>
    /// <param name="cityId">城池Id</param>
    /// <param name="landId">地格Id</param>
    public void SetBuildingView(int cityId, int landId)
    {
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City && !_isLoadCityRes)
        {
            Log.ETag("build", "CitySceneMgr  SetBuildingView()   SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City && !IsLoadCityRes");
            return;
        }
        if (cityId != DataMgr.CCastleGuid)
        {
            Log.ETag("build", "不在当前城池 Cur:{0} CityID:{1}", DataMgr.CCastleGuid, cityId);
            return;
        }
        UserCastleInfo cInfo = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (cInfo == null)
        {
            return;
        }
        CityLandInfo linfo = cInfo.BuildData.CityLands[landId];
        if (linfo == null)
        {
            Log.ETag("build", "CitySceneMgr  SetBuildingView()  linfo == null");
            return;
        }

        CityBuildInfo bInfo = linfo.Build;
        if (bInfo == null)
        {
            Log.ETag("build", "bInfo is null");
            return;
        }
        // Building views for a school also ask SystemDataMgr to sync the System and Research open
        // states.
        if (bInfo.BuildType == BuildingType.btype_school)
        {
            SystemDataMgr.Instance.Snyc_System_Info_Request(OpenSystemType.System);
            SystemDataMgr.Instance.Snyc_System_Info_Request(OpenSystemType.Research);
        }

        if (linfo.State != landState.normal)
        {
            Log.ETag("build", "land State Error  CItyID:{0} LandID:{1} LandState:{2}", cityId, linfo.LandID, linfo.State);
            return;
        }

        //清除城堡当前地格
        ClearCityBuild(cityId,landId,false);

        // A building still being created gets only the construction effect, with no model, level
        // tag or label.
        if (bInfo.State == buildState.creating)
        {
            AddBuildCreatingEffect(bInfo.LandID);
            return;
        }

        //创建新的建筑
        Transform bObj=CreatBuildModel(bInfo.LandID, bInfo.BuildID);
        if (bObj == null)
        {
            return;
        }

        //设置建筑Lv
        linfo.Build.BuildObj = bObj;
        UIMgr.Instance.SetBuildLvTag(linfo);

        //是否锁住，没有锁时要设置建筑名称 修改进度等
        if (linfo.Build.State != buildState.locked)
        {
            UIMgr.Instance.SetCityBuilidingLabel(linfo,true);
        }


        //建造中/拆除中
        if (bInfo.State == buildState.updating||bInfo.State == buildState.destroy)
        {
            AddBuildCreatingEffect(bInfo.LandID);
        }

        // On land 30, ShowFire is called on the SelectLand of the model's parent.
        if (bInfo.LandID == 30)
        {
            SelectLand sl=bObj.parent.GetComponent<SelectLand>();
            if(sl!=null)
                sl.ShowFire();
        }
    }

    /// <summary>
    /// 设置建筑升级后特效
    /// </summary>
    /// <param name="buildid"></param>
    /// <param name="landId"></param>
    public void SetBuildLvUpEffect(int buildid, int landId)
    {
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City && !_isLoadCityRes)
        {
            return;
        }
        UserCastleInfo cInfo = DataMgr.CurCastleInfo;
        if (cInfo == null)
            return;
        CityLandInfo linfo = cInfo.BuildData.CityLands[landId];

        if (linfo != null)
        {
            Transform t=GetCityLandObj(landId);
            LoadBuildLvupEffectRes(t, buildid);
            DeleteBuildCreatingEffect(landId);
        }
    }
    public void SetBuildLvUpEffect(int landId)
    {
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City && !_isLoadCityRes)
        {
            return;
        }
        UserCastleInfo cInfo = DataMgr.CurCastleInfo;
        if (cInfo == null)
            return;
        CityLandInfo linfo = cInfo.BuildData.CityLands[landId];

        if (linfo != null&&linfo.Build!=null)
        {
            Transform t = GetCityLandObj(landId);
            LoadBuildLvupEffectRes(t, linfo.Build.BuildID);
        }
    }

    /// <summary>
    /// Attaches the lock template to a land slot. The Build_Lock_0 sprite is assigned on the shared
    /// _lock template's renderer before AddChild, so the template keeps that sprite afterwards. The
    /// result is not recorded in _cityBuilDictionary.
    /// </summary>
    public Transform CreatLandLockModel(int landId)
    {
        Transform obj = null;
        Transform targetLand = GetCityLandObj(landId);

        if(targetLand==null)
        {
            Log.ETag("build", "找不到地格id:{0}", landId);
            return obj;
        }

        Transform targetLandTransfrom = targetLand.transform;

        UserCastleInfo cInfo = DataMgr.CurCastleInfo;
        if (cInfo == null)
            return obj;

        Transform t = _lock;
        SpriteRenderer sr = t.GetComponentInChildrenFast<SpriteRenderer>();

        

        if (_buildSprites.ContainsKey("Build_Lock_0"))
        {
            sr.sprite = _buildSprites["Build_Lock_0"];
        }

        //设置层级 渲染 锁
        Transform tObj = targetLandTransfrom.AddChild(t);
        if (tObj == null)
        {
            Log.ETag("build", "CreateBuildModel AddChild fail");
            return null;
        }

        //锁在挂玉佩的地格位置略低，调整其子物体的高度
        if (landId == 14)
        {
            Transform lobj = tObj.FindChild("obj");
            
            if(lobj)
            {
                lobj.localPosition = new Vector3(-2.22f, 2.15f, 3.52f);
            }
        }

        obj = tObj;
        return obj;
    }

    /// <summary>
    /// A build id that SpecialLandId maps to a positive land id redirects to that land and reuses
    /// the object already placed in the scene. If the slot has two children, the second is
    /// destroyed at once, and the remaining single child is returned. No template, sprite or
    /// dictionary entry is used for such buildings.
    /// </summary>
    Transform CreatBuildModel(int landId, int buildId)
    {
        Transform obj = null;
        int specialLandId= SpecialLandId.GetSpecialLandId(buildId);

        Log.DTag("castle","GetSpecialLandId buildid:{0},landid:{1}",buildId,landId);
        if (specialLandId > 0)
        {
            landId = specialLandId;
        }

        Transform targetLand = GetCityLandObj(landId);

        if (targetLand == null)
        {
            Log.ETag("build", "找不到地格id:{0}", landId);
            return obj;
        }

        Transform targetLandTransfrom = targetLand.transform;
        if (specialLandId > 0)
        {
            if(targetLandTransfrom.childCount==2)
                UnityEngineExtends.DestroyImmediateObj(targetLandTransfrom.GetChild(1));
            if (targetLandTransfrom.childCount == 1)
            {
                obj = targetLandTransfrom.GetChild(0);
            }
            else
            {
                Log.ETag("build", "找不到建筑物体,地格id:{0}", landId);
            }
            return obj;
        }
        UserCastleInfo cInfo = DataMgr.CurCastleInfo;
        if (cInfo == null)
            return obj;

        // The land size picks the template: 1 small, 2 medium, 3 large. Example: a non-special
        // build on a size-2 land attaches a copy of _mMediumLand. Any other size is only logged.
        int size = cInfo.BuildData.CityLands[landId].Size;

        Transform t = null;
        if (size == 1)
        {
            t =  _mSmallLand ;
        }
        else if ((size == 2))
        {
            t = _mMediumLand;
        }
        else if (size == 3 )
        {
            t = _mLargeLand;
        }
        else
        {
            Log.ETag("castle","unknown landtype:{0}",size);
        }
        
        SpriteRenderer sr = t.GetComponentInChildrenFast<SpriteRenderer>();

        // The sprite and the animation effect are applied before AddChild. The sprite is set on
        // the shared template renderer, so what AddChild attaches carries the building's sprite.
        LoadBuildSprite(sr, buildId);

        string effectstr = ConfigMgr.Instance.getValue(buildId, "animation", "city_building");
        if (effectstr != string.Empty)
        {
            LoadCityEffectRes(effectstr, targetLandTransfrom);
        }

        Transform tObj = targetLandTransfrom.AddChild(t);
        if (tObj == null)
        {
            Log.ETag("build", "CreateBuildModel AddChild fail");
            return null;
        }
        //锁在挂玉佩的地格位置略低，调整其子物体的高度
        if (landId == 14)
        {
            Transform lobj = tObj.FindChild("obj");

            if (lobj)
            {
                lobj.localPosition = new Vector3(-2.22f, 2.15f, 3.52f);
            }
        }
        
        // Overwrites any earlier entry for the same land, so each land tracks only its latest
        // model.
        _cityBuilDictionary[landId] = tObj;

        obj = tObj;
        return obj;
        
    }

    /// <summary>
    /// The sprite is replaced only when the renderer exists and already has a sprite, using the
    /// model column of city_building as the key. An unknown key leaves the template with whichever
    /// sprite it had from the previous building.
    /// </summary>
    void LoadBuildSprite(SpriteRenderer srender, int buildId)
    {
        if (srender != null &&  srender.sprite != null)
        {
            string file = ConfigMgr.Instance.getValue(buildId, "model", "city_building");
            if (_buildSprites.ContainsKey(file))
            {
                srender.sprite = _buildSprites[file];

            }
        }
        else
        {
            Log.E("none of SpriteRenderer");
        }
    }

	/// <summary>
	/// 建筑正在建造的特效
	/// </summary>
    public void AddBuildCreatingEffect(int landId)
    {
        Log.I("build", "begin AddBuildCreatingEffect landid {0} SceneMgr.Instance.Cur_Scene {1} IsLoadCityRes {2}", landId,SceneMgr.Instance.Cur_Scene,_isLoadCityRes);
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City || _isLoadCityRes)
        {
            string effect = ConfigMgr.Instance.getValue(landId, "size", "land_info");
            if (string.IsNullOrEmpty(effect))
            {
                Log.ETag("city", "size内容为空,表名:land_info,landid:{0}", landId);
            }
            else
            {
                Transform t = GetCityLandObj(landId);
                if (t != null)
                {
                    switch (int.Parse(effect))
                    {
                        case 1:
                            effect = "BuildCreatingEffect_small";
                            break;
                        case 2:
                            effect = "BuildCreatingEffect_medium";
                            break;
                        case 3 :
                            effect = "BuildCreatingEffect_Large2";
                            break;
                        case 4:
                            effect = "BuildCreatingEffect_Large1";
                            break;
                        case 5:
                            effect = "BuildCreatingEffect_Large";
                            break;
                    }
                    LoadCityEffectRes(effect,t);
                }
            }
        }
        Log.I("build", "end AddBuildCreatingEffect landid {0}", landId);
    }

    /// <summary>
    /// 建筑正在建造的特效
    /// </summary>
    public void DeleteBuildCreatingEffect(int landId)
    {
        if (SceneMgr.Instance && SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City && !_isLoadCityRes)
        {
            return;
        }
        string effect = ConfigMgr.Instance.getValue(landId, "size", "land_info");

        if (!string.IsNullOrEmpty(effect))
        {
            switch (int.Parse(effect))
            {
                case 1:
                    effect = "BuildCreatingEffect_small";
                    break;
                case 2:
                    effect = "BuildCreatingEffect_medium";
                    break;
                case 3:
                    effect = "BuildCreatingEffect_Large2";
                    break;
                case 4:
                    effect = "BuildCreatingEffect_Large1";
                    break;
                case 5:
                    effect = "BuildCreatingEffect_Large";
                    break;
            }
            Transform t = GetCityLandObj(landId);
            if (t != null)
            {
                Transform tc = t.FindChild(effect);
                if (tc != null)
                {
                    tc.gameObject.SetActive(false);
                    tc.DestroyImmediateObj();
                }
            }
        }
        else
        {
            Log.DTag("cfg", "配置表内容为空,表名:land_info,id:{0},字段:size",landId);
        }
    }
    /// <summary>
    /// Refuses a name already recorded for the land, so repeated calls spawn one clone. The record
    /// is written only after the land slot is confirmed to exist.
    /// </summary>
    void Add_Land_Effect(int landId, string effect)
    {
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City && !_isLoadCityRes)
        {
            return;
        }
        if (_dicLandEffect.ContainsKey(landId))
        {
            if (_dicLandEffect[landId] != null)
            {
                for (int i = 0; i < _dicLandEffect[landId].Count; i++)
                {
                    if (_dicLandEffect[landId][i] == effect)
                    {
                        return;
                    }
                }
            }
        }
        Transform targetLand = GetCityLandObj(landId);
        if (targetLand == null)
        {
            Log.ETag("effect","Add_Land_Effect land is null landid:{0},effect:{1},curScene:{2},isLoadCityRes:{3}",landId,effect,SceneMgr.Instance.Cur_Scene,_isLoadCityRes);
            return;
        }
        Transform targetLandTransfrom = targetLand.transform;

        if (_dicLandEffect.ContainsKey(landId))
        {
            if(_dicLandEffect[landId]==null)
                _dicLandEffect[landId]=new List<string>();
            _dicLandEffect[landId].Add(effect);
        }
        else
        {
            List<string> li;
            li = new List<string>();
            li.Add(effect);
            _dicLandEffect.Add(landId, li);
        }
        LoadCityEffectRes(effect, targetLandTransfrom);
    }
    /// <summary>
    /// Unlike Add_Land_Effect, this needs both the City scene and loaded city prefabs. The record
    /// is removed only when a child with that name is found on the land.
    /// </summary>
    void Delete_Land_Effect(int landId, string effect)
    {
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City)
        {
            return;
        }

        if (!_isLoadCityRes)
        {
            return;
        }

        Transform targetLand = GetCityLandObj(landId);
        if (targetLand == null)
        {
            Log.E("CitySceneMgr.Delete_Land_Effect landId={0} Effect={1} 找不到指定的地块", landId, effect);
            return ;
        }
        Transform t = GetCityLandObj(landId).transform.FindChild(effect);

        if (t != null)
        {
            if (_dicLandEffect.ContainsKey(landId))
            {
                if (_dicLandEffect[landId] != null)
                {
                    for (int i = 0; i < _dicLandEffect[landId].Count; i++)
                    {
                        if (_dicLandEffect[landId][i] == effect)
                        {
                            _dicLandEffect[landId].RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            t.gameObject.SetActive(false);
            t.DestroyImmediateObj();
        }

    }
    /// <summary>
    /// Clones the first template whose name equals sizeName and renames the clone to that name, so
    /// later FindChild lookups by effect name match. The clone is placed on the target through
    /// SetGridChild and tracked in _cityBuildEffect.
    /// </summary>
    void LoadCityEffectRes(string sizeName,Transform target)
    {
        Log.V("build", "begin LoadCityEffectRes sizeName {0}",sizeName);
        if (target == null)
        {
            Log.ETag("build", "target == null");
            Log.V("build", "end LoadCityEffectRes sizeName {0}", sizeName);
            return;
        }
        Transform eptObj = _cityEffectList.Find(x => x.name == sizeName);


        if (eptObj == null)
        {
            Log.ETag("build", "cant found the effect {0}", sizeName);
            Log.V("build", "end LoadCityEffectRes sizeName {0}", sizeName);
            return;
        }

        Transform newEffect = eptObj.InstantiateObj();

        if (newEffect == null)
        {
            Log.ETag("build", "effect:{0}克隆失败", sizeName);
            Log.V("build", "end LoadCityEffectRes sizeName {0}", sizeName);
            return;
        }

        newEffect.name = eptObj.name;

        UIUsefulTool.SetGridChild(newEffect, target, 1f, Vector3.zero, true);

        // Render queue: a target named exactly land1 gets 3100, construction effects 3500, and all
        // others 3000. Example: land12 becomes "12" after the replace, so it does not take the
        // first branch.
        if (target.name.Replace("land", string.Empty) == "1")
        {
            newEffect.SetMaterialRenderQueue(3100);
        }
        else if (newEffect.name.Contains("BuildCreatingEffect_"))
        {
            newEffect.SetMaterialRenderQueue(3500);
        }
        else
        {
            newEffect.SetMaterialRenderQueue(3000);
        }
        _cityBuildEffect.Add(newEffect);

        Log.V("build", "end LoadCityEffectRes sizeName {0}", sizeName);
    }

    /// <summary>
    /// A buildid of 0 or less uses BuildLevelUpEffect; otherwise the name comes from the
    /// lvup_effect column. A name with no loaded template gives null, and OnLoadLvupEffect then
    /// returns without effect.
    /// </summary>
    void LoadBuildLvupEffectRes(Transform target,int buildid)
    {
        string sizeName="BuildLevelUpEffect";

        if (buildid > 0)
        {
            sizeName = ConfigMgr.Instance.getValue(buildid, "lvup_effect", "city_building");
        }

        OnLoadLvupEffect(_cityEffectList.Find(x => x.name == sizeName), target);
    }

    /// <summary>
    /// The clone gets a ParticleDestroy component if it lacks one, and is offset by -1.2 on z. It
    /// is not added to _cityBuildEffect, so ClearCityAllLand does not track it.
    /// </summary>
    void OnLoadLvupEffect(Transform effect,Transform target)
    {
        if (effect == null || target == null)
            return;
        Transform newAnimation = effect.InstantiateObj();
        newAnimation.name = effect.name;
        if (newAnimation.GetComponent<ParticleDestroy>() == null)
        {
            newAnimation.gameObject.AddComponent<ParticleDestroy>();
        }
        UIUsefulTool.SetGridChild(newAnimation, target, 1f, new Vector3(0,0,-1.2f), true);

    }

    /// <summary>
    /// Removes all children of the land slot only for build types SpecialLandId.IsDestroyBuildType
    /// accepts; other types leave the slot's children in place.
    /// </summary>
    public void ClearCityLandObj(int landId,BuildingType btype)
    {
        Transform t = GetCityLandObj(landId);
        if (!t)
        {
            Log.E("获取不到城市地格:{0}", landId);
            return;
        }
        Transform child = GetCityLandObj(landId).transform;
        
        if (child.childCount > 0)
        {
			if(SpecialLandId.IsDestroyBuildType(btype))
            	child.RemoveAllChildImmediate();
        }
    }
    public void ClearCityAllLand()
    {
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City && !_isLoadCityRes)
        {
            return;
        }
        // Keys are copied first because entries are removed from the dictionary inside the loop.
        var keyCollection=new List<int>(_cityBuilDictionary.Keys);
        for (int i = 0; i < keyCollection.Count;i++)
        {
            var landID = keyCollection[i];
            if (_cityBuilDictionary[landID] != null&&_cityBuilDictionary[landID]!=null)
            {
                 _cityBuilDictionary[landID].DestroyImmediateObj();
            }
            _cityBuilDictionary.Remove(landID);

        }
        // All tracked effect clones are destroyed and both effect records emptied, so a later
        // Add_Land_Effect no longer sees old names as duplicates.
        for(int i=0;i<_cityBuildEffect.Count;i++)
        {
            if (_cityBuildEffect[i] != null)
                _cityBuildEffect[i].DestroyImmediateObj();
        }
        _cityBuildEffect.Clear();
        _dicLandEffect.Clear();
    }
    /// <summary>
    /// 清除单个建筑
    /// </summary>
    /// <param LandID="landId"></param>
    public void ClearCityBuild(int cityId,int landId,bool delInfo)
    {
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City && !_isLoadCityRes)
        {
            return;
        }

        CityLandInfo linfo = DataMgr.Instance.GetCityLandInfo(cityId, landId);
        if (_dicLandEffect.ContainsKey(landId))
        {
            _dicLandEffect.Remove(landId);
        }
        if (linfo != null)
        {
            if (linfo.Build != null)
            {
                string buildingtype = ConfigMgr.Instance.getValue(linfo.Build.BuildID, "buildingtype", "city_building");
                BuildingType btype = (BuildingType)int.Parse(buildingtype);

                DestoryBuildModel(linfo.Build,btype);
                DestoryBuildLvTag(linfo.Build);
                DestoryBuildNameTag(linfo.Build);
                  
                ClearCityLandObj(landId,btype);
            }
            if(delInfo)
                linfo.UpdateBuildInfo(null);
        }
        else
        {
            Log.ETag("progress", "land info is null landid:{0}", landId);
        }
    }

    /// <summary>
    /// The object itself is destroyed only for destroyable build types, but the reference is
    /// cleared in both cases, so the build info no longer points at it.
    /// </summary>
    void DestoryBuildModel(CityBuildInfo bInfo,BuildingType buildingtype)
    {
        if (bInfo == null)
            return;
        if (bInfo.BuildObj != null)
        {
            if (SpecialLandId.IsDestroyBuildType(buildingtype))
            {
                bInfo.BuildObj.DestroyImmediateObj();
                
            }
            bInfo.BuildObj = null;

        }
    }

    void DestoryBuildLvTag(CityBuildInfo bInfo)
    {
        if (bInfo == null)
            return;
        if (bInfo.LvTagObj != null)
        {
            
            bInfo.LvTagObj.DestroyImmediateObj();
            bInfo.LvTagObj = null;
        }
    }

    /// <summary>
    /// The Mid child is taken out of UIMgr's city tag list before the name tag is destroyed, so the
    /// list does not keep a destroyed transform.
    /// </summary>
    void DestoryBuildNameTag(CityBuildInfo bInfo)
    {
        if (bInfo == null)
            return;
        if (bInfo.NameObj != null)
        {
            UIMgr.Instance.m_City_tag_List.Remove(bInfo.NameObj.FindChild("Mid"));
            bInfo.NameObj.DestroyImmediateObj();
            bInfo.NameObj = null;
        }
    }
    #endregion
    

    #region 加载城堡数据
    
    /// <summary>
    /// 根据获取的数据显示城市建筑
    /// </summary>
    /// <param cityId="cityId"></param>
    public void ShowCityBuildView(int cityId)
    {
        Log.I("build", "begin ShowCityBuildView cityid {0}", cityId);

        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City
            && _isLoadedCityRes
            && NetMgr.Instance.UINetCastleMsg.m_getTileBuild_Response)
        {
            UIMgr.Instance.ClearLockTag();
            UserCastleInfo cInfo = DataMgr.Instance.GetCastleInfoByGuid(cityId);
            if (cInfo != null)
            {
                foreach (int landId in cInfo.BuildData.CityLands.Keys)
                {
                    CityBuildInfo bInfo = cInfo.BuildData.CityLands[landId].Build;
                    if (bInfo == null)
                    {
                        continue;
                    }
                    else
                    {
                        SetBuildingView(cityId,landId);
                    }
                }
                
                UIPrisonMsg.ReqPrisonList();

                //达到神秘商店等级就显示神秘商店图标
                if (DataMgr.Instance.UserData.Level >= DataMgr.Instance.MySticalShop)
                {
                    // An exception from the mystical shop icon is logged and swallowed, so the
                    // workshop load and sort event below still run.
                    try
                    {
                        UIMgr.Instance.MyScicalShopIcon();
                    }
                    catch (Exception e)
                    {
                        Log.ETag("fatal", e.Message);
                    }
                }

                WorkShopMgr.Instance.LoadRes(DataMgr.CCastleGuid);
                WorkShopMgr.Instance.ReqWorkShopInfo(DataMgr.CCastleGuid);
                EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventEnum.E_Sort_Land, true));
            }
        }
        Log.I("build", "end ShowCityBuildView cityid {0}", cityId);
    }
    /// <summary>
    /// Needs AssetsIsReady, set by the third completed load. The lands are copied to a list first,
    /// and each lock tag is set inside its own try, so one failing land does not stop the rest.
    /// </summary>
    public void SetCityLockLandView(int cityId)
    {
        Log.I("build", "begin SetCityLockLandView cityid {0}", cityId);
        if (!AssetsIsReady)
        {
            Log.I("build", "CityRes Has not Loaded");
            Log.I("build", "end SetCityLockLandView cityid {0}", cityId);
            return;
        }
        UserCastleInfo cInfo = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (cInfo != null)
        {
            if (cInfo.BuildData.CityLands!= null )
            {

                var ls=cInfo.BuildData.CityLands.Values.ToList();
                for(int i=0,Max=ls.Count;i<Max;i++)
                {
                        try
                        {
                            UIMgr.Instance.SetLocklandTag(ls[i]);
                        }
                        catch (Exception e)
                        {
                          Log.ETag("fatal","SetLocklandTag {0} stack {1}",e.Message,e.StackTrace);
                        }
                }
            }
            else
            {
                Log.ETag("city","城堡的地格信息为空");
            }
        }
        
        Log.I("build", "end SetCityLockLandView cityid {0}", cityId);
    }

    /// <summary>
    /// With no attacks the type stays 0 and only E_BeAttack is sent. With attacks, the count event
    /// is also sent, and the relation type goes into E_BeAttack.
    /// </summary>
    public void CityAlarmView()
    {
        int count = DataMgr.Instance.GetBeAttackCount();
        int type = 0;
        if (count > 0)
        {
            type = DataMgr.Instance.GetRelationType();
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventEnum.E_BeAttackCount, count));
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventEnum.E_BeAttack, type));
    }

    /// <summary>
    /// 解封城堡状态
    /// </summary>
    /// <param name="cityId"></param>
    public void CityStateView(int cityId)
    {
        // Only the Dead state has a view here; Move and other states are left unchanged.
        UserCastleInfo cInfo = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (cInfo != null)
        {
            switch (cInfo.State)
            {
                case CastleState.Dead:
                    StartCoroutine(CityDeadView(cityId));
                    break;
                case CastleState.Move:
                    break;
            }
        }
        else
        {
            Log.ETag("fatal", "CityStateView current castle is null cityid:{0}", cityId);
        }
    }
    /// <summary>
    /// Polls each frame until no screen block is active and the game has been entered, so the
    /// dialog is not lost behind a loading screen.
    /// </summary>
    IEnumerator CityDeadView(int cityId)
    {
        while (UIMgr.Instance.isBlocking || !GameMgr.Instance.m_isEnterGame)
        {
            yield return null;
        }
        //默认没有城池显示 没有军情
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventEnum.E_BeAttack, 0));
        //停止资源计算
        if (cityId == DataMgr.CCastleGuid)
            TimeMgr.Instance.StopCalCastleRes();

        DataMgr.Instance.CDeadCityID = cityId;
        string cname = DataMgr.Instance.GetCastleInfoByGuid(cityId).Name;
        PopDialogArg arg = null;
        // With at least one castle counted by GetCastleCount(1), the dialog has two callbacks:
        // CityReload(1) to rebuild and CityReload(0) to switch away. Otherwise the one choice
        // rebuilds. Either way the Android back key cannot dismiss it.
        if (DataMgr.Instance.GetCastleCount(1) > 0)//CastleState.Nomarl normal
        {
            arg = new PopDialogArg(I18N.T("alliance_administration_11_1"), I18N.T("build_info_14"), I18N.T("research_17"),
                                    string.Format(I18N.T("prompt_info_58"), cname), () => { CityReload(1); }, () => { CityReload(0); });
        }
        else
        {
            arg = new PopDialogArg(I18N.T("alliance_administration_11_1"), string.Format(I18N.T("prompt_info_58"), cname), I18N.T("build_info_14"), CityRebuild);
        }
        arg.IsAndroidReturnable = false;
        UIMgr.Instance.PopupDialog(arg);
    }
    void CityRebuild()
    {
        NetMgr.Instance.UINetCastleMsg.Send_Rebuild_City_Request(DataMgr.Instance.CDeadCityID);
    }
    /// <summary>
    /// 1 sends a rebuild request for the dead castle. 0 switches away only when the dead castle is
    /// the current one and GetNormalCastleID returns a non-zero id.
    /// </summary>
    void CityReload(int ret)
    {
        if (ret == 1)
        {
            NetMgr.Instance.UINetCastleMsg.Send_Rebuild_City_Request(DataMgr.Instance.CDeadCityID);
        }
        else if (ret == 0)
        {
            if (DataMgr.Instance.CDeadCityID == DataMgr.CCastleGuid)
            {
                int cid = DataMgr.Instance.GetNormalCastleID();
                if (cid != 0)
                {
                    NetMgr.Instance.UINetCastleMsg.Send_Switch_City_Request(cid, false);
                }
            }
        }
    }

    /// <summary>
    /// Unity Invoke calls a parameterless method of this component by name. Example: passing
    /// Find_Task_Building runs the parameterless overload, which reads _mTaskId as 0 and uses tarId
    /// as the building id.
    /// </summary>
    public void Fun_Page_Guid(int tarId, string methd)
    {
        _mTargertId = tarId;
        _mTaskId = 0;
        TaskGuideMgr.Instance.CurTaskId = 0;
        Invoke(methd, 0f);
    }

    /// <summary>
    /// 显示城池升级进度条
    /// </summary>
    public void Fun_CityLv_Guid()
    {
        // Uses the Population time bar at index 0 of the current castle, and sends the open event
        // only when such a bar exists.
        BaseBar bBar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Population, 0);
        if (bBar != null)
            EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(EventEnum.E_OpenProgressBar, bBar));
    }

	public void GotoLand(int landId)
	{
		StartCoroutine(Task_Guide_Func_s(landId));
	}

    /// <summary>
    /// Outside the city the search waits 2.5 s through TimerMgr so the scene can load; inside it
    /// runs at once.
    /// </summary>
    public void FuncTaskGuide(int id, int buildId)
    {
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City)
        {
            TimerMgr.Instance.AddTimer(() =>
            {
                Find_Task_Building(id, buildId);
                return false;
            }, 2.5f);
        }
        else
        {
            Find_Task_Building(id, buildId);
        }
    }
    
	/// <summary>
	/// 函数跳转，此函数可以带参数
	/// </summary>
	/// <param name="id">任务ID</param>
	/// <param name="methd">要调用的函数名</param>
	/// <param name="senceType">跳转场景类型</param>
	/// <param name="targertId">如果函数参数不带参数需要的参数</param>
	public void Fun_Task_Guid(int id, string methd,Scene_Type senceType, int targertId = 0)
	{
		// When the current scene differs from senceType, E_LoadScene is sent with the current
		// scene's enum value minus one, and methd is invoked after 2.5 s; otherwise methd is
		// invoked with no delay.
		if (SceneMgr.Instance.Cur_Scene != senceType)
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventEnum.E_LoadScene, (int)SceneMgr.Instance.Cur_Scene - 1));
			Invoke(methd, 2.5f);
		}
		else
		{
            Invoke(methd, 0);
		}
	}

    /// <summary>
    /// 任务引导跳转建筑功能
    /// </summary>
    public void Find_Task_Building()
    {
        Find_Task_Building(_mTaskId, _mTargertId);
    }

    /// <summary>
    /// A buildId of 0 is taken from the completion_condition_2 column of task_empire. A non-zero
    /// ground column points straight at that land. Otherwise existing buildings of the type are
    /// used, or an empty land on the matching side.
    /// </summary>
    public void Find_Task_Building(int taskId, int buildId)
    {
        if (buildId == 0)
        {
            buildId = int.Parse(Get_string(taskId, "completion_condition_2"));
        }

        string typeStr = GetCityBuildingByFieldId(buildId, "buildingtype");
        //处理BuildType为空时导致Crash
        if (string.IsNullOrEmpty(typeStr))
        {
            Log.ETag("task", "can not found id:{0} field:buildingtype,table:city_building", buildId);
            return;
        }
        int type = int.Parse(typeStr);
        int ground = int.Parse(GetCityBuildingByFieldId(buildId, "ground"));
        string outside = GetCityBuildingByFieldId(buildId, "outside");

        //指向空地
        if (ground != 0)
        {
            StartCoroutine(Task_Guide_Func_s(ground));
        }
        //指向建筑
        else
        {
            List<CityBuildInfo> ls = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, (BuildingType)type);
            //存在同样类型的建筑物,等级不一致时指向最高等级
            if (ls.Count > 0)
            {
                // Picks the highest level, with the first one winning ties because of the strict
                // comparison. Example: levels 5, 7, 7 give index 1.
                int num = 0;
                for (int i = 0; i < ls.Count; i++)
                {
                    if (ls[i].BuildLv > ls[num].BuildLv)
                    {
                        num = i;
                    }
                }

                StartCoroutine(Task_Guide_Func_Y(ls, num));
            }
            //不存在建筑物指向一个空地
            else
            {
                List<CityLandInfo> list = new List<CityLandInfo>();
                List<CityLandInfo> list1 = new List<CityLandInfo>();
                List<int> All_land_list = ConfigMgr.Instance.get_All_key("land_info");
                //城池当前所有地的状态
                UserCastleInfo cInfo = DataMgr.CurCastleInfo;
                if (cInfo == null)
                {
                    return;
                }
                Dictionary<int, CityLandInfo> Current_All_Land = cInfo.BuildData.CityLands;

                // An empty land must have isout equal to the building's outside value, a build
                // column of "0" and no current build. Lands in the normal state are preferred over
                // the rest. When neither list has an entry, no guide coroutine starts.
                for (int i = 0; i < All_land_list.Count; i++)
                {
                    int id = All_land_list[i];
                    if (!Current_All_Land.ContainsKey(id))
                    {
                        Log.ETag("castle", "当前城市找不到地格:{0}的信息", id);
                        continue;
                    }
                    string land_outside = Get_string_land(id, "isout");//土地位置
                    string land_Havebuilding = Get_string_land(id, "build");//是否拥有建筑 0或者1

                    //指向符合条件的空地
                    if (land_outside == outside)
                    {
                        if (land_Havebuilding == "0" && Current_All_Land[id].Build == null)
                        {
                            //判断该地状态若为normal放在另一个列表中
                            if (cInfo.BuildData.CityLands[All_land_list[i]].State == landState.normal)
                            {
                                list.Add(cInfo.BuildData.CityLands[id]);
                            }
                            else
                            {
                                list1.Add(cInfo.BuildData.CityLands[id]);
                            }
                        }
                    }
                }
                //先聚焦normal
                if (list.Count > 0)
                {
                    StartCoroutine(Task_Guide_Func_N(list, 0));
                }
                else if (list1.Count > 0)
                {
                    StartCoroutine(Task_Guide_Func_N(list1,0));
                }
            }
        }
    }

    /// <summary>
    /// 跳转方法具体实现 在目标对象上隐藏手指
    /// 此方法用于指定具体Id对象
    /// 此参数不能等价为landid，要通过land_info表左查询
    /// 使用不当容易导致失败
    /// </summary>
    /// <param name="targertId">具体的目标Id</param>
    public void Click_Land(int targertId)
    {
        //如果是在边城。跳转到bug会出问题
        SelectLand slx = GetCityLandObj(CsLandId).GetComponent<SelectLand>();
        slx.OnGetLandInfo(CsLandId, targertId);
    }
    public void ClickLand(int landId)
    {
        SelectLand slx = GetCityLandObj(CsLandId).GetComponent<SelectLand>();
        slx.OnGetLandInfo(CsLandId, 0);
    }

    /// <summary>
    /// blist is replaced by the castle's change list for CurBuild, which is then shown.
    /// </summary>
    public void ShowChangeBuliding(CityBuildInfo CurBuild)
    {
        ChangeBuildInfo = CurBuild;
        if (blist != null)
        {
            blist = new List<CityBuildInfo>();
        }
        blist = DataMgr.Instance.GetCityBuildListChange(DataMgr.CCastleGuid, CurBuild);
        BuildListChange_Func_Y(blist, CurBuild);
    }

    /// <summary>
    /// Resets the render-queue sort of the first child of each listed building's object; BuildObj
    /// must be set on each entry.
    /// </summary>
    public void SetBuildRenderQueue()
    {
        if (blist.Count > 0)
        {
            for (int i = 0; i < blist.Count; i++)
            {
                CityBuildInfo build = blist[i];
                build.BuildObj.GetChild(0).SetMaterialRenderQueue_Sort(0);
            }
        }
    }
    void BuildListChange_Func_Y(List<CityBuildInfo> infos, CityBuildInfo CurBuild)
    {
        //创建CurBuild渲染漏
        SetBulidChangeView(CurBuild, "LandChange_red_M");
        // The current building is marked red and every other listed building green; entries on the
        // same land as CurBuild are skipped.
        for (int i = 0; i < infos.Count; i++)
        {
            if (infos[i].LandID == CurBuild.LandID)
                continue;

            SetBulidChangeView(infos[i], "LandChange_green_M");
        }
        IsInChangeBulidings = true;
    }
    public void EndBulidChange()
    {
        ChangeBuildInfo = null;
        blist = null;
        IsInChangeBulidings = false;
    }
    void SetBulidChangeView(CityBuildInfo buildInfo, string fx)
    {
        UIMgr.Instance.SetBuildChangeTag(buildInfo, fx);
    }

    void ShowChangePic(CityBuildInfo buildInfo, int index)
    {
        Transform targetLand = GetCityLandObj(buildInfo.LandID);
        if (!targetLand)
        {
            Log.ETag("assets", "函数名:Task_Guide_Func_Y,获取地格信息失败,Id:{0}", buildInfo.LandID);
            return;
        }
    }
    #endregion

    #region 进入/离开城池


    /// <summary>
    /// 进入城池
    /// </summary>
    public void Goto_City()
    {
        // Both MainCameraIn and Invoke_Goto are scheduled 0.3 s later, so the zoom-in and the
        // asset load start together.
        UnityEngineExtends.ReleaseMemory();
        GameMgr.Instance.mAudioMgr.PlayBgMusic("city_BGMusic");
        Invoke("MainCameraIn", 0.3f);
        Invoke("Invoke_Goto", 0.3f);
    }
    void Invoke_Goto()
    {
        // Cancels any other queued Invoke_Goto calls, so several quick Goto_City calls start one
        // load.
        CancelInvoke("Invoke_Goto");

        LoadCitySceneAssets();
        UIMgr.Instance.m_CityUnlockLand_Root.gameObject.SetActive(true);
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventEnum.E_CityMonsterShow, true));
        MainCamera.enabled = true;
        reserveServiceMgr.Instance.c2s_get_AllCity_army_trap_data_request();
        // Right after a CleanLightmap the cached array is null; OnLoadLightMapRes installs the
        // array once the textures arrive.
        LightmapSettings.lightmaps = CityLightMap;
    }

    /// <summary>
    /// Ignored while GuideDramaAmendMgr reports a running guide. Otherwise the camera path is
    /// paused and stopped, the zoom-out starts, and cleanup runs 0.5 s later.
    /// </summary>
    public void Leave_City()
    {
        if (GuideDramaAmendMgr.IsGuideDAing)
            return;
        m_CameraPath.PauseCamera();
        StopMainCameraMove();
        MainCameraOut();
        Invoke("Invoke_Leave", 0.5f);
    }

    void Invoke_Leave()
    {
        MainCamera.enabled = false;
        CleanCity();
        //释放内存
        UnityEngineExtends.ReleaseMemory();
    }

    /// <summary>
    /// Templates, effects and lightmaps go first, then the scene root. mCityLandRoot is cleared so
    /// GetCityLandObj returns null until the next InitLandScript.
    /// </summary>
    void CleanCity()
    {
        CleanCityAssets();
        CleanCityEffect();
        CleanLightmap();
        mCityLandRoot = null;
        mCity.DestroyObj();
        mCity = null;
        UIMgr.Instance.m_CityUnlockLand_Root.gameObject.SetActive(false);
        UIMgr.Instance.ClearCityLabel();
    }
    #endregion

    #region Camera

    public void MainCameraIn()
    {
        // During the main guide the zoom stops at a field of view of 6 instead of 4. Both variants
        // start at 14 and enable camera movement when done.
        if(GuideMgr.Instance.IsGuideing)
            MainCameraZoom(14, 6, true );
        else
            MainCameraZoom(14, 4, true);
    }

    /// <summary>
    /// Reverses the default zoom (4 to 14) without re-enabling camera movement.
    /// </summary>
    public void MainCameraOut()
    {
        MainCameraZoom(4, 14, false);
    }
    #endregion
    /// <summary>
    /// 自动任务开始
    /// </summary>
    IEnumerator Task_Guide_Func_s(int id)
	{
		CsLandId = id;

        m_CameraPath.isMoving = true;
        UIMgr.Instance.BlockingScreenTouch(0f);
		MainCamMoveToLand(id, 4f);
	    while (m_CameraPath.isMoving)
	    {
	        yield return new WaitForSeconds(0.01f);
	    }
        UIMgr.Instance.FreeScreenTouch();

		if (!UIMgr.Instance.isTouchPanelOpen)
		{
		    UserCastleInfo cur = DataMgr.CurCastleInfo;
		    if (cur == null)
		        yield break;
		    Transform land = GetCityLandObj(id);
		    if (cur.BuildData.CityLands[id].isOut)
		    {
                TaskGuideMgr.Instance.Show_Hand(1, land.name, UIUsefulTool.GetScreenPos(MainCamera, land.position));
		    }
            else
            {
                TaskGuideMgr.Instance.Show_Hand(2, land.name, UIUsefulTool.GetScreenPos(MainCamera, land.position));
            }
		}
        TaskGuideMgr.Instance.FindTaskBuildingRunning = false;
	}

	/// <summary>
	/// 自动任务带Y跳转进建筑
	/// </summary>
	IEnumerator Task_Guide_Func_Y(List<CityBuildInfo> infos, int num)
	{
		CsLandId = infos[num].LandID;
        
        m_CameraPath.isMoving = true;
        UIMgr.Instance.BlockingScreenTouch(0f);
        MainCamMoveToLand(infos[num].LandID, 4f);
        
		while (m_CameraPath.isMoving)
		{
			yield return new WaitForSeconds(0.01f);
		}

        UIMgr.Instance.FreeScreenTouch();

		if (!UIMgr.Instance.isTouchPanelOpen)
		{
			for (int i = 0; i < infos.Count; i++)
			{
			    Transform land = GetCityLandObj(infos[i].LandID);
			    if (!land)
				{
					Log.ETag("assets", "函数名:Task_Guide_Func_Y,获取地格信息失败,Id:{0}", infos[i].LandID);
					continue;
				}
                int size = (infos[i].IsOutside)? 1:2;
                if (i == 0)
                    TaskGuideMgr.Instance.Show_Hand(size, land.name, UIUsefulTool.GetScreenPos(MainCamera, land.position));
                else
                    TaskGuideMgr.Instance.Show_Circle(size, UIUsefulTool.GetScreenPos(MainCamera, land.position), i-1, land.name);
			}
		}
        TaskGuideMgr.Instance.FindTaskBuildingRunning = false;
	}

    
    ///
	/// 自动任务不带Y跳转进建筑 单纯的聚焦
	/// 可能没有在当前城市查找目标城池的情况
	/// 没有空地的情况
	/// 
	public IEnumerator Task_Guide_Func_N(List<CityLandInfo> infos, int num)
	{
		CsLandId = infos[num].LandID;

        m_CameraPath.isMoving = true;
        UIMgr.Instance.BlockingScreenTouch(0f);
        MainCamMoveToLand(infos[num].LandID, 4f);
        while (m_CameraPath.isMoving)
		{
			yield return new WaitForSeconds(0.01f);
		}

        UIMgr.Instance.FreeScreenTouch();
        int count = 0;
		for (int i = 0; i < infos.Count; i++)
		{
		    int size = (!infos[i].isOut) ? 2 : 1;
		    if (infos[i].LandID == CsLandId)
		    {
		        Transform land = GetCityLandObj(infos[i].LandID);
		        TaskGuideMgr.Instance.Show_Hand(size, land.name, UIUsefulTool.GetScreenPos(MainCamera, land.position));
                continue;

		    }
		    else
		    {
		        Transform land = GetCityLandObj(infos[i].LandID);
			    TaskGuideMgr.Instance.Show_Circle(size, UIUsefulTool.GetScreenPos(MainCamera, land.position), count, land.name);
                count++;
			}
		}
        TaskGuideMgr.Instance.FindTaskBuildingRunning = false;
	}

    /// <summary>
    /// Switches to the city first if needed, and waits until the scene is City and no longer
    /// changing. It adds one more second after a switch. The markers come from all locked lands
    /// rather than from infos, so the hand appears only if CsLandId is among them.
    /// FindTaskBuildingRunning is not cleared here.
    /// </summary>
    public IEnumerator Task_Guide_Func_NEx(List<CityLandInfo> infos, int num = 0)
    {

        bool change = false;
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City)
        {
            change = true;
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventEnum.E_LoadScene, (int)SceneMgr.Instance.Cur_Scene - 1));
        }
        while (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City || SceneMgr.Instance.Scene_Changing)
        {
            yield return null;
        }
        CsLandId = infos[num].LandID;

        m_CameraPath.isMoving = true;
        UIMgr.Instance.BlockingScreenTouch(0f);
        MainCamMoveToLand(infos[num].LandID, 4f);
        while (m_CameraPath.isMoving)
        {
            yield return new WaitForSeconds(0.01f);
        }
        if (change)
        {
            yield return new WaitForSeconds(1f);
        }
        UIMgr.Instance.FreeScreenTouch();
	    infos = DataMgr.Instance.GetAllLockedLand();
        int count = 0;
        for (int i = 0; i < infos.Count; i++)
        {
            int size = (!infos[i].isOut) ? 2 : 1;
            if (infos[i].LandID == CsLandId)
            {
                Transform land = GetCityLandObj(infos[i].LandID);
                TaskGuideMgr.Instance.Show_Hand(size, land.name, UIUsefulTool.GetScreenPos(MainCamera, land.position));
                continue;

            }
            else
            {
                Transform land = GetCityLandObj(infos[i].LandID);
                TaskGuideMgr.Instance.Show_Circle(size, UIUsefulTool.GetScreenPos(MainCamera, land.position), count, land.name);
                count++;
            }
        }
    }
    /// <summary>
    /// These helpers read one column for an id from the task_empire, city_building and land_info
    /// tables.
    /// </summary>
    string Get_string(int id, string key)
	{
		return ConfigMgr.Instance.getValue(id, key, "task_empire");
	}

    string GetCityBuildingByFieldId(int id, string key)
    {
        return ConfigMgr.Instance.getValue(id, key, "city_building");
    }
    string Get_string_land(int id, string key)
    {
        return ConfigMgr.Instance.getValue(id, key, "land_info");
    }

    public void ShowBuildingEffect(BuildingType type)
    {
        Show_Effect_BuildType(type, true);
    }
    public void HideBuildingEffect(BuildingType type)
    {
        Show_Effect_BuildType(type, false);
    }

    /// <summary>
    /// Hospitals use mainCity_plus; institutes, barracks, armories and hardware stores use
    /// mainCity_z. Any other type is logged with no effect. The effect is added to or removed from
    /// every building of the type in the current castle.
    /// </summary>
    void Show_Effect_BuildType(BuildingType type, bool add)
    {
        string effectname = string.Empty;
        switch (type)
        {
            case BuildingType.btype_hospital:
                effectname = "mainCity_plus";
                break;
            case BuildingType.btype_institute:
                effectname = "mainCity_z";
                break;
            case BuildingType.btype_barracks:
            case BuildingType.btype_armory:
            case BuildingType.btype_hardware_store:
                effectname = "mainCity_z";
                break;

            default:
                Log.ETag("progressbar", "unkwnown type:{0}", type);
                break;
        }
        if (!string.IsNullOrEmpty(effectname))
        {
            List<CityBuildInfo> lss = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, type);
            if (lss.Count > 0)
            {
                for (int i = 0; i < lss.Count; i++)
                {
                    if (add)
                    {
                        Add_Land_Effect(lss[i].LandID, effectname);
                    }
                    else
                    {
                        Delete_Land_Effect(lss[i].LandID, effectname);
                    }
                }
            }
            else
            {
                Log.DTag("progressbar", "current has no {0} building", type);
            }
        }
    }
    
    /// <summary>
    /// Scans land_info, skips lands the current castle lacks, and returns the locked land with the
    /// lowest priority below 1000; ties keep the first one met. Example: locked lands with
    /// priorities 20 and 5 return the one with 5. It returns 0 when no locked land qualifies.
    /// </summary>
    public int Get_Guid_Unlock_id()
    {
        Dictionary<string,Dictionary<string,string>> ld=ConfigMgr.Instance.getTable("land_info");
        UserCastleInfo data = DataMgr.CurCastleInfo;
        int landID = 0;
        int prority = 1000;
        foreach(KeyValuePair<string, Dictionary<string, string>> kv in ld)
        {
            int k=int.Parse(kv.Key);
            if (!data.BuildData.CityLands.ContainsKey(k))
            {
                continue;
            }
            int pro=int.Parse(kv.Value["priority"]);
            if (data.BuildData.CityLands[k].State == landState.locked && pro < prority)
            {
                landID = k;
                prority=pro;
            }
        }
        return landID;
    }
}
