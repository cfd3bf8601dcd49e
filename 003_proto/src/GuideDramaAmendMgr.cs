/*
 * Stages a scripted attack scene on the kingdom map for the guide drama and tears it down
 * afterwards. Awake registers the instance, looks up the six relic nodes and their move roots
 * under the guide drama road root, and subscribes to RemoveALL. InitWildMapEnemy builds a level-20
 * relic at the given grid position and places six army groups around the target. It then raises
 * the attack event and starts the camera sweep, the looping sound and a delayed camera distance
 * change. When RemoveALL is raised, the armies and fire effects are destroyed and the scene
 * changes to the player's castle position.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuideDramaAmendMgr : MonoBehaviour
{

    private string ResPath = "march/";
   
    private string TemplargeModelGroup = "TemplargeModelGroup";
    private const float Radius = 20;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; Instance returns null while no manager exists.
    /// </summary>
    private static GuideDramaAmendMgr _inst;

    public readonly Dictionary<Vector3, Transform> FireEffGroup = new Dictionary<Vector3, Transform>();
    /// <summary>
    /// The first six entries are Relic/0 to Relic/300 in 60-degree steps; the last six are their
    /// matching _moveRoot children, filled in Awake.
    /// </summary>
    private readonly Transform[] _relicTrans = new Transform[12];
    private readonly List<Army_Info> _marchMgrAlist = new List<Army_Info>();

    private readonly List<Transform> _armyGroup = new List<Transform>();
    private Vector3 _aTarget;
    /// <summary>
    /// Grid position the armies surround. It starts as VecTiaozhuanPot and is replaced by the
    /// castle position in StartGuideDrama.
    /// </summary>
    private Vctor2 _vecTiaozhuan;

    public static readonly Vctor2 VecTiaozhuanPot = new Vctor2(256, 49);
    public static bool FirstEntry = true;
    /// <summary>
    /// The countdown callback is built once and reused on later calls.
    /// </summary>
    private static TimerUtil.TimeoutDelegate acn = null;

    public static GuideDramaAmendMgr Instance
    {
        get { return _inst; }
    }

    public static bool IsGuideDAing { get; set; }

    public void InitWildMapEnemy(Vctor2 pos)
    {
        Log.I("guide", "InitWildMapEnemy pos:({0},{1})", pos.x, pos.y);

        GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);

        Log.I("guide", "InitWildMapEnemy part1");
        CreateDramaGuideCastle(pos);

        Log.I("guide", "InitWildMapEnemy part2");
        FirstEntry = false;
        // Must run before Start_CreateRelicArmy, because CreateBigArmy copies _aTarget into each
        // army's AttackTarget.
        CreateRelicTargetPos();

        Log.I("guide", "InitWildMapEnemy part3");
        CreateRelicMuInfo();

        Log.I("guide", "InitWildMapEnemy part4");
        Start_CreateRelicArmy();

        Log.I("guide", "InitWildMapEnemy part5");
        EventSysteam.RaiseMarchStartAttack(new marchinfo());

        Log.I("guide", "InitWildMapEnemy part5.1");
        if (KindomSceneMgr.Instance && KindomSceneMgr.Instance.m_CameraDrag)
        {
            GuideDACamove cam =
                KindomSceneMgr.Instance.m_CameraDrag.gameObject.GetComponent<GuideDACamove>();

            // The component is added only when it is missing and the network is not in an error
            // state; an existing component is reused, and Inst restarts its timed sweep.
            if (!cam)
            {
                Log.I("guide", "NetMgr.Instance.State {0}", NetMgr.Instance.State);
                if (NetMgr.Instance.State == NetWorkState.Error)
                {	
                    Log.ETag("guide", "GuideDACamove已经被销毁"); 
                }
                else
                {
                    try
                    { 
                        cam = KindomSceneMgr.Instance.m_CameraDrag.gameObject.AddComponent<GuideDACamove>();
                        Log.I("guide", "AddComponent<GuideDACamove>");
                    }
                    catch
                    {
                        Log.ETag("guide", "m_CameraDrag AddComponent GuideDACamove fail");
                    }
                }
            }

            if (cam)
            {
                Log.I("guide", "cam.Inst");
                cam.Inst();
            }
        }
        else
        {
            Log.ETag("guide", "KindomSceneMgr.Instance or KindomSceneMgr.Instance.m_CameraDrag is null");
        }

        Log.I("guide", "InitWildMapEnemy part6");
        if (GameMgr.Instance && GameMgr.Instance.mAudioMgr)
        {
            GameMgr.Instance.mAudioMgr.PlayEffectSound("attackm", true, 0.2f);
        }
        else
        {
            Log.ETag("guide", "GameMgr.Instance or GameMgr.Instance.mAudioMgr is null");
        }
        Log.I("guide", "InitWildMapEnemy part7");
        // After 1.2 seconds the kingdom camera switches to its far guide distance, provided the
        // scene and its CameraDrag still exist.
        var time = 1.2f;
        if (acn == null)
        {
            acn = () =>
            {
                if (KindomSceneMgr.Instance == null)
                {
                    Log.ETag("guide", "KindomSceneMgr.Instance is null");
                    return;
                }

                if (KindomSceneMgr.Instance.m_CameraDrag == null)
                {
                    Log.ETag("guide", "KindomSceneMgr.Instance.m_CameraDrag is null");
                    return;
                }

                KindomSceneMgr.Instance.m_CameraDrag.Set_Guide_distance_DA_far();
            };
        }
        TimerUtil.SetCountdown(time, acn);
    }
    /// <summary>
    /// 重新开始
    /// </summary>
    public void Restart()
    {
        // Acts only while the guide drama is running: it closes the guide UI, hides the guide root
        // and clears the drama flag.
        if (GuideDramaMgr.IsGuideDramaing)
        {
            GuideMgr.Instance.CloseGuideUI();
            GuideMgr.Instance.GuideRoot.gameObject.SetActive(false);
            GuideDramaMgr.ChangeIsGuideDramaing(false);
        }
    }

    public bool DaDesEff { get; private set; }

    protected void Awake()
    {
        _inst = this;
        this._vecTiaozhuan = VecTiaozhuanPot;
        Transform roadRootGuideDrama = GuideMgr.Instance.RoadRoot_GuideDrama;
        if (roadRootGuideDrama)
        {
            // j is 6 (half of 12). Slot i gets child Relic/(i*60); for example, i=2 gives
            // Relic/120, and slot i+6 gets that node's "120_moveRoot" child. A missing relic
            // leaves both slots null.
            for (int i = 0, j = this._relicTrans.Length/2; i < j; i++)
            {
                this._relicTrans[i] = roadRootGuideDrama.Find("Relic/" + (i*60));
                if (this._relicTrans[i])
                {
                    this._relicTrans[i + j] = this._relicTrans[i].Find((i*60) + "_moveRoot");
                }
                else
                {
                    Log.ETag("guide", "cant found Relic/{0}", i*60);
                }
            }
        }
        else
        {
            Log.ETag("guide", "roadRootGuideDrama is null");
        }


        // Cleanup and the scene change run whenever RemoveALL is raised; OnDestroy unsubscribes.
        EventSysteam.RemoveALL += RemoveAllFuncl;
    }

    protected void OnDestroy()
    {
        _inst = null;
        EventSysteam.RemoveALL -= RemoveAllFuncl;
        _inst = null;
    }

    private void RemoveAllFuncl()
    {
        // Marks that the drama effects have been removed; nothing in this class sets it back to
        // false.
        this.DaDesEff = true;
        if (null != this._armyGroup && this._armyGroup.Count > 0)
        {
            for (int i = 0; i < this._armyGroup.Count; i++)
            {
                if (this._armyGroup[i])
                {
                    this._armyGroup[i].DestroyObj();
                }
            }
            this._armyGroup.Clear();
        }
        if (null != this.FireEffGroup && this.FireEffGroup.Count > 0)
        {
            // The dictionary is cleared only after the loop, since it must not change while it is
            // being enumerated.
            foreach (KeyValuePair<Vector3, Transform> keyValuePair in this.FireEffGroup)
            {
                if (keyValuePair.Value)
                {
                    keyValuePair.Value.DestroyObj();
                }
            }
            this.FireEffGroup.Clear();
        }
        StartGuideDrama();
    }

    
    private void StartGuideDrama()
    {
        Log.I("guide", "StartGuideDrama begin");
        if (GameMgr.Instance && GameMgr.Instance.mAudioMgr)
        {
            GameMgr.Instance.mAudioMgr.StopEffectSound("attackm");
        }
        else
        {
            Log.ETag("guide", "GameMgr.Instance or GameMgr.Instance.mAudioMgr is null");
        }
        IsGuideDAing = false;
        if (GuideMgr.Instance.NpcMgr != null)
        {
            GuideMgr.Instance.NpcMgr.HideNpc();
        }
        UserCastleInfo user = DataMgr.CurCastleInfo;
        if (user != null)
        {
            // The armies' target coordinate is replaced by the castle position before the scene
            // change; with no castle, the scene stays as it is.
            this._vecTiaozhuan = user.Pos;
            SceneMgr.Instance.ChangeSceneEx(this._vecTiaozhuan);
        }
        else
        {
            Log.ETag("guide", "StartGuideDrama cannot found current castle,{0}", DataMgr.CCastleGuid);
        }
        Log.I("guide", "StartGuideDrama end");
    }

    private void CreateDramaGuideCastle(Vctor2 pos)
    {
        Log.I("guide", "CreateDramaGuideCastle pos:({0},{1})", pos.x, pos.y);
        var pInfo = new PointInfo();

        pInfo.Ptype = PointType.type_Relic;
        pInfo.grid_name = string.Empty;
        pInfo.GridPos = pos;
        pInfo.SetLevel(20);
        CreateRelicBuild(pos, pInfo);
    }

    private void CreateRelicBuild(Vctor2 vec, PointInfo pInfo)
    {
        // The relic is built only when the kingdom land manager has a tile at that grid position.
        if (KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(vec))
        {
            KindomSceneMgr.Instance.CreateGuideDramaRelic(vec, pInfo);
        }
        else
        {
            Log.ETag("guide", "CreateRelicBuild not contains ({0},{1})", vec.x, vec.y);
        }
    }

    private void CreateBigArmy(Transform mParent)
    {
       
        Object pre = Resources.Load(ResPath + TemplargeModelGroup);
        if (!pre)
        {
            GalveniaSDK.ReportException("fatal",ResPath + TemplargeModelGroup + " load fail","CreateBigArmy");
            return;
        }

        GameObject armyObj = Object.Instantiate(pre) as GameObject;
        if (armyObj == null)
        {
            GalveniaSDK.ReportException("fatal",ResPath+ TemplargeModelGroup + " ins fail","Creat_BigArmy");
            return;
        }
        // The move root is reset to its parent's origin before the army model is attached, so the
        // army sits where its relic node was placed.
        mParent.localPosition = Vector3.zero;
        armyObj.transform.parent = mParent;

        armyObj.transform.localPosition = Vector3.zero;
        armyObj.transform.localScale = Vector3.one;
        armyObj.transform.localRotation = Quaternion.identity;

        armyObj.GetComponent<TemplargeModelGroup>().AttackTarget = this._aTarget;

        this._armyGroup.Add(armyObj.transform);
    }

    private void CreateRelicTargetPos()
    {
        _aTarget = KindomSceneMgr.Instance.GetLandPositionByXY(this._vecTiaozhuan);
    }

    private void CreateRelicMuInfo()
    {
        this._marchMgrAlist.Clear();
        // The list is cleared first, so repeated calls leave a single entry.
        var army_Info = new Army_Info {AID = 1041, ACount = 1};

        this._marchMgrAlist.Add(army_Info);
    }

    private void Start_CreateRelicArmy()
    {
        Vector3 pos1 = KindomSceneMgr.Instance.GetLandPositionByXY(this._vecTiaozhuan);
        var vec3Val = new Vector2(pos1.x, pos1.z);

        // Six offset directions lie 60 degrees apart: (1.732, ±1) normalized is ±30 degrees from
        // the X axis, and (0, ±1) points straight along Z, so the armies form a hexagon at Radius
        // 20 around the target. For example, (1.732, -1) normalizes to about (0.866, -0.5), which
        // gives an offset of (17.32, -10).
        Vector2 directionNormal = new Vector2(1.732f, -1).normalized;
        var arrRot2 = new[]
        {
            vec3Val + directionNormal*Radius,
            vec3Val + directionNormal*Radius,
            vec3Val + directionNormal*Radius,
            vec3Val + directionNormal*Radius,
            vec3Val + directionNormal*Radius,
            (vec3Val + directionNormal*Radius)
        };
        directionNormal = new Vector2(1.732f, 1).normalized;
        arrRot2[1] = vec3Val + directionNormal*Radius;
        directionNormal = new Vector2(0, 1).normalized;
        arrRot2[2] = vec3Val + directionNormal*Radius;
        directionNormal = new Vector2(-1.732f, 1).normalized;
        arrRot2[3] = vec3Val + directionNormal*Radius;
        directionNormal = new Vector2(-1.732f, -1).normalized;
        arrRot2[4] = vec3Val + directionNormal*Radius;
        directionNormal = new Vector2(0, -1).normalized;
        arrRot2[5] = vec3Val + directionNormal*Radius;

        // Yaw for each move root, matched by index to the offsets above; relic node i is placed at
        // height 151, with the offset applied in the X/Z plane.
        var arrRot1 = new float[] { -60, -120, 180, 120, 60, 0};
        // j is 6, pairing relic node i with move root i+6 from Awake.
        for (int i = 0, j = arrRot2.Length; i < j; i++)
        {
            this._relicTrans[i].localPosition = new Vector3(arrRot2[i].x, 151f, arrRot2[i].y);
            this._relicTrans[i + j].localRotation = Quaternion.Euler(0, arrRot1[i], 0);
            CreateBigArmy(this._relicTrans[i + j]);
        }
    }
}
