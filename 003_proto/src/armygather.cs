/*
 * Shows the current castle's troops as a parade formation of at most 25 soldier icons, plus a
 * flag, under the scene tag UI's CityArmy node. Army-info, training-complete and parade-walk
 * events all rebuild it. CopyInfo totals troop counts per type into curCastle.
 * StartCreatArmymatrix turns those totals into an icon count per type and assigns icons to the 25
 * grid slots built in Awake. CreatArmymatrix instantiates each icon and picks its sprite. Every
 * rebuild destroys the previous icons first, and OnDestroy unsubscribes the events and removes
 * icons and flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using proto.new_message;

public class armygather : MonoBehaviour {

    /// <summary>
    /// 城内阅兵旗帜 transform
    /// </summary>
    private Transform flagGo;

    /// <summary>
    /// World position the flag is moved to once created.
    /// </summary>
    public Transform flagPoint;
    public Transform armyfirstPoint;
    public Transform modleParent_one, modleParent_se, modleParent_th;
    public List<Transform> PosStart;


    /// <summary>
    /// 单种类型最大兵力数
    /// </summary>
    private const int lesserTypeMax = 500;

    /// <summary>
    /// 阅兵方阵(小兵图标)最大个数(最多显示的图标个数)
    /// </summary>
    private const int maxMatrix = 25;

    /// <summary>
    /// World units per grid step along x (line) and z (list), measured from armyfirstPoint.
    /// </summary>
    private int linevalue = 8;

    private int listvalue = 8;

    /// <summary>
    /// Grid slots filled in Awake; icons are placed in slot index order.
    /// </summary>
    public List<Vctor2> armycoordGroup = new List<Vctor2>();

    /// <summary>
    /// 步兵 prefix
    /// </summary>
    string Infantry = "Infantry";

    /// <summary>
    /// 弓箭手 prefix
    /// </summary>
    string Archer = "Archer";

    /// <summary>
    /// 骑兵 prefix
    /// </summary>
    string Cavalry = "Cavalry";

    /// <summary>
    /// 攻城车 prefix
    /// </summary>
    string Catapult = "Catapult";

    /// <summary>
    /// 创建的小兵集合
    /// </summary>
    private readonly List<Transform> _mArmyGrou = new List<Transform>();

    /// <summary>
    /// 当前城市的小兵数据集合 key:兵种 value:兵力数
    /// </summary>
    private Dictionary<armyType, int> curCastle = new Dictionary<armyType, int>();

    /// <summary>
    /// 精化后的小兵数据集合,这个字典作为创建队列真实的信息
    /// </summary>
    private Dictionary<armyType, int> CountByType = new Dictionary<armyType, int>();

    /// <summary>
    /// 排序后拆分小兵集合,用于显示
    /// </summary>
    private SortedDictionary<armyType, int> SortCountByType = new SortedDictionary<armyType, int>();

    /// <summary>
    /// Cleared and refilled alongside SortCountByType on each rebuild.
    /// </summary>
    private SortedDictionary<armyType, int> SortCountByTypeCopy = new SortedDictionary<armyType, int>();

    public Dictionary<int, Transform> AllCityParentGroup = new Dictionary<int, Transform>();

    public List<Transform> TargetPosGroup = new List<Transform>();

    public static armygather Instance { get; private set; }

    void Awake()
    {
        Instance = this;
        // Slots must exist before any event can trigger a rebuild.
        AddArmyCoordDic();
        // These are static events, so OnDestroy removes the same handlers to stop calls into a
        // destroyed instance.
        EventSysteam.TrainingComplete += TrainingComplete;
        EventSysteam.ArmyInfo_Response += RechangeArmyInfo;
        EventSysteam.ArmywalkComplate += ArmywalkComplateFunc;
    }

    void Start()
    {
        StartCoroutine(CreatFlag());
    }

    IEnumerator CreatFlag()
    {
        // Polls each frame until the UI manager and its scene tag page with a live GameObject
        // exist, since the flag template and parent come from there.
        while (UIMgr.Instance == null || UIMgr.Instance.GetPage(EUIPage.UI_SceneTag) == null || UIMgr.Instance.GetPage(EUIPage.UI_SceneTag).UIGo == null)
        {
            yield return null;
        }

        // Removes any flag from an earlier run, so only one exists.
        DestroyFlag();

        Log.DTag("march", "创建内城旗帜");
        Transform army = UIMgr.Instance.GetTag("armyflag");
        if (army != null) {
            flagGo = UnityEngineExtends.InstantiateObj(army);
            if (flagGo == null)
            {
                Log.ETag("march", "旗帜克隆失败");
                yield break;
            }
            flagGo.SetGridChild(UIMgr.Instance.SceneTagRoot.Find("CityArmy"), 50f,Vector3.zero, Quaternion.Euler(45, 0f, 0f));
            // Set after parenting, so the flag ends up at flagPoint's world position.
            flagGo.position = flagPoint.position;
        } else {
            Log.ETag("march", "在{0}中没有找到{1}", "UI_SceneTag", "armyflag");
        }
    }

	public void OnDestroy(){
        EventSysteam.TrainingComplete -= TrainingComplete;
        EventSysteam.ArmyInfo_Response -= RechangeArmyInfo;
        EventSysteam.ArmywalkComplate -= ArmywalkComplateFunc;
		DestroyArmy ();
        DestroyFlag();
	}


	private void DestroyFlag(){
		if (flagGo) {
            flagGo.DestroyImmediateObj();
			flagGo=null;
		}
	}

    public bool TrainIngIscomplete { get; private set; }

    public bool DontUptateMatrix { get; set; }

    /// <summary>
    /// 训练军队完成
    /// </summary>
    void TrainingComplete(int typeId)
    {
        // The flag is cleared again at the end of ArmywalkComplateFunc, within this same call.
        TrainIngIscomplete = true;
        // Asks for fresh army data; the rebuild below uses the data already held.
        reserveServiceMgr.Instance.c2s_get_AllCity_army_trap_data_request();

        int configId = typeId;
        string fightArmsStr = ConfigMgr.Instance.getValue(configId, "type", "fight_arms");

        if (!string.IsNullOrEmpty(fightArmsStr)) {
            // The first character of the config's fight_arms value is the troop type digit; a
            // missing value falls back to NearSoldier.
            string fightArms = fightArmsStr.Substring(0, 1);
            armyType addArubType = (armyType)int.Parse(fightArms);
            ArmywalkComplateFunc(0, addArubType);
        } else {
            ArmywalkComplateFunc(0, armyType.NearSoldier);
        } 
    }

    /// <summary>
    /// 添加阅兵方阵的坐标
    /// </summary>
    void AddArmyCoordDic()
    {
        //从北边顶点的1路
        armycoordGroup.Add(new Vctor2(0,0));

        //从左方第2列开始添加

        armycoordGroup.Add(new Vctor2(1, -1));
        // The slot (0,0) and these four form one diagonal row stepping (+1, -1). Each later block
        // of five starts one step further along (-1, -1). The 25 slots form a 5×5 grid turned 45°:
        // slot i sits at (b - a, -(a + b)), with a = i / 5 and b = i % 5.
        armycoordGroup.Add(new Vctor2(2, -2));
        armycoordGroup.Add(new Vctor2(3, -3));
        armycoordGroup.Add(new Vctor2(4, -4));

        armycoordGroup.Add(new Vctor2(-1,-1));
        armycoordGroup.Add(new Vctor2(0, -2));
        armycoordGroup.Add(new Vctor2(1, -3));
        armycoordGroup.Add(new Vctor2(2, -4));
        armycoordGroup.Add(new Vctor2(3, -5));
        
        armycoordGroup.Add(new Vctor2(-2, -2));
        armycoordGroup.Add(new Vctor2(-1, -3));
        armycoordGroup.Add(new Vctor2(0, -4));
        armycoordGroup.Add(new Vctor2(1, -5));
        armycoordGroup.Add(new Vctor2(2, -6));

        armycoordGroup.Add(new Vctor2(-3, -3));
        armycoordGroup.Add(new Vctor2(-2, -4));
        armycoordGroup.Add(new Vctor2(-1, -5));
        armycoordGroup.Add(new Vctor2(0, -6));
        armycoordGroup.Add(new Vctor2(1, -7));

        armycoordGroup.Add(new Vctor2(-4, -4));
        armycoordGroup.Add(new Vctor2(-3, -5));
        armycoordGroup.Add(new Vctor2(-2, -6));
        armycoordGroup.Add(new Vctor2(-1, -7));
        armycoordGroup.Add(new Vctor2(0, -8));
        Log.DTag("march", "添加阅兵坐标数组");
    }

    /// <summary>
    /// 销毁所有创建的小兵
    /// </summary>
    private void DestroyArmy()
    {
        // Destroys every icon from the last rebuild, then empties the list so the next rebuild
        // starts clean.
        foreach (var item in _mArmyGrou)
        {
			item.DestroyImmediateObj();
        }
        _mArmyGrou.Clear();
    }


    /// <summary>
    /// 创建阅兵方阵
    /// </summary>
    /// <param name="armytype">士兵类型</param>
    /// <param name="line">第几行</param>
    /// <param name="list">第几列</param>
    public void CreatArmymatrix(armyType armytype, int line, int list)
    {
        Log.V("build", "begin CreatArmymatrix armyType {0} line {1} list {2}", armytype, line, list);

        // The icon template comes from the scene tag UI; without it, nothing is created.
        Transform prohibitionBuilding = UIMgr.Instance.GetTag("armymatrix");
        if (prohibitionBuilding == null) {
            Log.V("build", "end CreatArmymatrix armyType {0} line {1} list {2}", armytype, line, list);
            return;
        }

        Transform armyGo = UnityEngineExtends.InstantiateObj(prohibitionBuilding);
        if (armyGo == null)
        {
            Log.ETag("army", "army ins fail");
            Log.V("build", "end CreatArmymatrix armyType {0} line {1} list {2}", armytype, line, list);
            return;
        }

        // Parented under CityArmy, like the flag.
        armyGo.SetGridChild(UIMgr.Instance.SceneTagRoot.Find("CityArmy"), 50f, Vector3.zero, Quaternion.Euler(45, 0f, 0f));

        // Slot (line, list) maps to armyfirstPoint plus (8·line, 0, 8·list); slot (1, -3) sits 8
        // units along x and 24 back along z.
        armyGo.position = new Vector3(armyfirstPoint.position.x + line * linevalue, armyfirstPoint.position.y,
            armyfirstPoint.position.z + list * listvalue);

        Transform spriteTran = armyGo.FindChild("Sprite");

        if (spriteTran == null)
        {
            Log.ETag("army", "cant found Sprite in army");
            Log.V("build", "end CreatArmymatrix armyType {0} line {1} list {2}", armytype, line, list);
            return;
        }

        UISprite uisprite = spriteTran.GetComponent<UISprite>();
        if (uisprite == null)
        {
            Log.ETag("army", "cant found uisprite in army");
            Log.V("build", "end CreatArmymatrix armyType {0} line {1} list {2}", armytype, line, list);
            return;
        }

        // Types without a mapping keep the template's sprite and are only logged.
        if (armytype == armyType.NearSoldier)
        {
            uisprite.spriteName = Infantry;

        }
        else if (armytype == armyType.FarBow)
        {
            uisprite.spriteName = Archer;

        }
        else if (armytype == armyType.NearKnight)
        {
            uisprite.spriteName = Cavalry;

        }
        else if (armytype == armyType.FarSiege)
        {
            uisprite.spriteName = Catapult;

        }
        else
        {
            Log.DTag("march", "armytype=" + armytype);
        }

        // Tracked so DestroyArmy can remove it on the next rebuild.
        _mArmyGrou.Add(armyGo);
        Log.V("build", "end CreatArmymatrix armyType {0} line {1} list {2}", armytype, line, list);

    }

    /// <summary>
    /// Training-create operations don't rebuild here; TrainingComplete handles those.
    /// </summary>
    public void RechangeArmyInfo(internal_operate_type currentType)
    {
        //非训练类型重新排序
        if (currentType != internal_operate_type.internal_operate_type_create_army)
        {
            Log.DTag("march", "非训练类型,全部正常执行,类型为:{0}",
                currentType.ToString());

            CopyInfo();

            StartCreatArmymatrix();
        }
    }

    void CopyInfo()
    {
        UserCastleInfo curCastleInfo = DataMgr.CurCastleInfo;
        if (curCastleInfo == null)
        {
            return;
        }

        Log.DTag("march", "拷贝当前城市:{0}军队种类数量：{1}", DataMgr.CCastleGuid,
            curCastleInfo.ReserveServiceData.CastleArmyInfoDic.army_InfoGroup.Count);
        // Totals are rebuilt from scratch each time; with no castle info, the previous totals
        // stay.
        curCastle.Clear();
        List<army_num_info> ArmyInfo = curCastleInfo.ReserveServiceData.CastleArmyInfoDic.army_InfoGroup;

        for (int i = 0, len = ArmyInfo.Count; i < len; i++)
        {
            army_num_info item = ArmyInfo[i];
            // The type comes from the first digit of the config's fight_arms value; digits outside
            // 1–5 are logged and skipped.
            int fightArms =
                int.Parse(ConfigMgr.Instance.getValue(item.config_id, "type", "fight_arms").Substring(0, 1));

            //从1-5类型变化
            if (fightArms < 1 || fightArms > 5)
            {
                Log.ETag("march", "未知类型:" + fightArms);
                continue;
            }
            armyType armytype = (armyType) fightArms;
            // Several configs of one type add into a single total; archer entries of 300 and 200
            // give 500.
            if (curCastle.ContainsKey(armytype))
            {
                curCastle[armytype] += item.normal_count;
            }
            else
            {

                curCastle[armytype] = item.normal_count;
            }
        }
    }

    /// <summary>
    /// 创建阅兵方阵
    /// </summary>
    void StartCreatArmymatrix()
    {
        Log.DTag("march", "开始创建城内阅兵方正,城堡ID：{0}", DataMgr.CCastleGuid);


        // Running index into armycoordGroup, advanced by each type's icon count.
        int count = 0;//除以25小兵为几个方阵增量
        CountByType.Clear();
        List<KeyValuePair<armyType, int>> kvplist = curCastle.ToList();
        // Ascending by count, so smaller types claim icons first and the largest type absorbs any
        // cut at the 25 cap.
        kvplist.Sort((item1,item2)=>item1.Value.CompareTo(item2.Value));

       
        //精化数据当前军队,为了保证少量兵不被算没
        UserCastleInfo uci = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid);
        // The overall total comes from the castle record, not from summing curCastle.
        if (uci == null)
        {
            return;
        }
        // Up to 500 × 25 = 12500 troops, each icon stands for at most 500 of one type.
        if (uci.ReserveServiceData.CastleArmyCount <= lesserTypeMax*maxMatrix)
        {
            //军队人数不超过12500
            Log.DTag("march", "军队人数不超过{0},总数为:{1}", lesserTypeMax * maxMatrix,
                uci.ReserveServiceData.CastleArmyCount);

            int devideTmp = 0;
            int devidemaxcount = 0;

            foreach (KeyValuePair<armyType, int> keyValuePair in kvplist)
            {
                // Ceiling division: 300, 1200 and 4000 troops give 1, 3 and 8 icons, 12 in all.
                devideTmp = keyValuePair.Value / lesserTypeMax;
                int rest = keyValuePair.Value % lesserTypeMax; //除后余下的小兵数量
                if (rest > 0)
                {
                    devideTmp++;
                }

                // A type that would pass 25 gets only what is left; with 20 used and 8 wanted, it
                // gets 5. The running total isn't increased in that case.
                if (devidemaxcount + devideTmp > maxMatrix)
                {
                    devideTmp = maxMatrix - devidemaxcount;
                }
                else
                {
                    devidemaxcount += devideTmp;
                }

                CountByType.Add(keyValuePair.Key, devideTmp);
            }
        }
        else
        {
            //军队人数超过12500
            Log.DTag("march", "军队人数超过{0},总数为:{1}", lesserTypeMax * maxMatrix, uci.ReserveServiceData.CastleArmyCount);

            // Larger armies scale each icon to total/25 troops. For 20000 that is 800, so 2000 and
            // 18000 need 3 and 23 icons, and the second is cut to 22.
            int averageNum = uci.ReserveServiceData.CastleArmyCount/maxMatrix;

            int devideTmp = 0;
            int devidemaxcount = 0;

            foreach (KeyValuePair<armyType, int> keyValuePair in kvplist)
            {
                devideTmp = keyValuePair.Value / averageNum;
                int rest = keyValuePair.Value % averageNum; //除后余下的小兵数量
                if (rest > 0)
                {
                    devideTmp++;
                }

                if (devidemaxcount + devideTmp > maxMatrix)
                {
                    devideTmp = maxMatrix - devidemaxcount;
                }
                else
                {
                    devidemaxcount += devideTmp;
                }

                CountByType.Add(keyValuePair.Key, devideTmp);
            }
        }


        //排序拆分军队
        SortCountByType.Clear();
        SortCountByTypeCopy.Clear();

        // Copied into a sorted dictionary, so placement follows armyType order rather than the
        // count order used above.
        foreach (KeyValuePair<armyType, int> keyValuePair in CountByType)
        {
            SortCountByType[keyValuePair.Key] = keyValuePair.Value;
        }
        // Old icons are removed just before the new ones are created.
        DestroyArmy();

        foreach (KeyValuePair<armyType, int> keyValuePair in SortCountByType)
        {
            SortCountByTypeCopy.Add(keyValuePair.Key, keyValuePair.Value);

            // Caps the range at the slot count, so no icon goes past the 25th slot even if the
            // per-type numbers add up to more.
            int tmpnum = keyValuePair.Value + count >= armycoordGroup.Count ? armycoordGroup.Count : keyValuePair.Value + count;

            for (int i = count; i < tmpnum; i++)
            {
                CreatArmymatrix(keyValuePair.Key, armycoordGroup[i].x, armycoordGroup[i].y);

            }
            // Each type takes consecutive slots: with 1, 3 and 8 icons, that is slots 0, 1–3 and
            // 4–11.
            count += keyValuePair.Value;
        }
    }

    /// <summary>
    /// 阅兵走步完成
    /// </summary>
    void ArmywalkComplateFunc(int walkSqeId, armyType type)
    {
        // Rebuilds from the current castle data, then clears TrainIngIscomplete.
        CopyInfo();
        StartCreatArmymatrix();
        TrainIngIscomplete = false;
    }
}
