/*
 * Scene singleton that builds march models. CreatModelGroup chooses a prefab from the march type:
 * returning armies, outgoing armies, or hero, cart and scout avatars. It parents the model under
 * the caller's transform and turns it to face the route using GeyAngle. For an outgoing army it
 * also tags the last model and a standalone trigger collider with the same new mark. Separately,
 * it listens for effect-cleanup events and destroys the effects registered at each hit point ten
 * seconds later.
 */
using UnityEngine;
using System.Collections.Generic;

public class MarchMgr : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so Instance is null until this component has woken.
    /// </summary>
    static MarchMgr m_Instance;
    
    public static MarchMgr Instance
    {
        get { return m_Instance; }
    }
    string ResPath = "march/";

    string Hero_Trade_Path = "march/Hero_Trade/";
    string ModelGroupIsGo = "ModelGroupIsGo";
    string TriggerColliderIsGo = "TriggerColliderIsGo";
    string ModelGroupIsBack = "ModelGroupIsBack";
    string Hero_Trade_MGroup = "Hero_Trade";

    public List<Material> MaterialColorGroup = new List<Material>();
    public uint MaxColorNum = 6; //模型颜色材质最大数量
    public Material modleMaterial;

    public List<Army_Info> marchMgrAlist = new List<Army_Info>();   //当前行军模型I动画绑定的军队数据
    public string EffectPath = "Effect/";
    public string EffectName_a = "FX_Burning";
    public string EffectName_b = "FX_Blast";

    /// <summary>
    /// Holds the target currently being cleared; pending targets wait in a queue, so each hit's
    /// effects are removed by its own delayed call.
    /// </summary>
    private Vector3 TempAttackTarget = new Vector3();  //击中点用来销毁火焰
    /// <summary>
    /// Holds one entry for each DestroyEffOnTarget event, in arrival order, paired with the delayed
    /// DestroyOnTarget calls.
    /// </summary>
    private Queue<Vector3> PendingAttackTargets = new Queue<Vector3>();
    public Dictionary<Vector3, List<Transform>> PosByShowEff = new Dictionary<Vector3, List<Transform>>(); //目标点销毁火焰特效
    public Vector3 m_startPos;
    public Vector3 m_endPos;
    /// <summary>
    /// Counts upward once per outgoing march. The first outgoing march gets 1, the next gets 2, and
    /// so on.
    /// </summary>
    private int CreatriggerColliderMark = 0;    //验证碰撞盒的唯一的ID

    void Awake()
    {
        // Subscribed for this component's lifetime. OnDestroy removes the handler so the static
        // event holds no reference to a destroyed manager.
        EventSysteam.DestroyEffOnTarget += DestroyEffOnTargetFunc;
        m_Instance = this;

        // Loads Army_0 through Army_5 at the default count. A failed load still adds null, so each
        // list index keeps matching its resource suffix.
        for (int i = 0; i < (long)MaxColorNum; i++)   //资源加载颜色材质
        {
            modleMaterial = Resources.Load("Army_" + i) as Material;
            MaterialColorGroup.Add(modleMaterial);
        }
    }

    void OnDestroy()
    {
        EventSysteam.DestroyEffOnTarget -= DestroyEffOnTargetFunc;
    }

    void DestroyEffOnTargetFunc(Vector3 AttackTarget)
    {
        // Each event enqueues its target and schedules its own cleanup, so three hits lead to
        // three calls ten seconds after each hit.
        PendingAttackTargets.Enqueue(AttackTarget);
        Invoke("DestroyOnTarget", 10);
    }

    void DestroyOnTarget()
    {
        // Each hit queued one target and one call, so the oldest target is this call's.
        TempAttackTarget = PendingAttackTargets.Dequeue();
        if (PosByShowEff.ContainsKey(TempAttackTarget))
        {
            foreach (var item in PosByShowEff[TempAttackTarget])
            {
                item.DestroyObj();
            }
            PosByShowEff.Remove(TempAttackTarget);
        }
    }

    //创建最后/当前碰撞盒
    private void CreatCurrentTriggerCollider(Vector3 startPos, Vector3 endPos, Transform Parent, int CreatriggerColliderMark)
    {
        int AngleX = GeyAngle(startPos, endPos);                            //计算最后的起点碰撞盒
        GameObject triggerColliderGo = Instantiate(Resources.Load(ResPath + TriggerColliderIsGo)) as GameObject;
        triggerColliderGo.transform.parent = Parent;
        // The height is forced to 0 and only the start x and z are used, in the parent's local
        // space.
        triggerColliderGo.transform.localPosition = new Vector3(startPos.x, 0, startPos.z);
        triggerColliderGo.transform.localScale = Vector3.one;
        triggerColliderGo.transform.Rotate(new Vector3(0, AngleX, 0));
        // Shares the mark given to the march's model group and its last model, which ties this
        // collider to that march.
        triggerColliderGo.GetComponent<TriggerCollider>().ColliderMark = CreatriggerColliderMark;
    }

    /// <summary>
    /// Returns the new model root. It returns null if the prefab does not instantiate as a
    /// GameObject or if the march type matches none of the branches. Every call overwrites
    /// m_startPos and m_endPos, so they always describe the latest march created.
    /// </summary>
    public GameObject CreatModelGroup(marchinfo minfo, Vector3 startPos, Vector3 endPos, Transform Parent, List<Army_Info> marchMgrAlist)
    {
        m_startPos = startPos;
        m_endPos = endPos;
        int AngleX = GeyAngle(startPos, endPos);
        GameObject ModelGroupGo = null;
        // Returning marches get no attack target, mark or extra collider. They are only placed,
        // rotated and initialised.
        if (minfo.MType == march_Type.attack_back
            || minfo.MType == march_Type.mass_back
            || minfo.MType == march_Type.station_back
            || minfo.MType == march_Type.tribeCastle_back
            || minfo.MType == march_Type.resource_back
            || minfo.MType == march_Type.transport_army_back
            || minfo.MType == march_Type.attack_league_back
            || minfo.MType == march_Type.aid_army_back
            || minfo.MType == march_Type.excavate_relic_back
            || minfo.MType == march_Type.zone_attack_back
            || minfo.MType == march_Type.zone_army_back
            || minfo.MType == march_Type.tribeAttackCastle_back
            )//各种返回行军队列
        {
            Log.DTag("march", "创建返回类型军队模型");
            ModelGroupGo = Instantiate(Resources.Load(ResPath + ModelGroupIsBack)) as GameObject;
            if (ModelGroupGo == null)
            {
                Log.ETag("march", "创建返回类型军队模型失败");
                return null;
            }
            ModelGroupGo.transform.parent = Parent;
            ModelGroupGo.transform.localPosition = Vector3.zero;
            ModelGroupGo.transform.localScale = Vector3.one;
            ModelGroupGo.transform.Rotate(new Vector3(0, AngleX, 0));

            var modelGrp = ModelGroupGo.GetComponent<ModelGroup>();
            modelGrp.Init(minfo, marchMgrAlist);
            
            //召唤tribe城堡返回 老巢
            if (minfo.MType == march_Type.tribeAttackCastle_back 
                && minfo.target_userid == DataMgr.Instance.UserData.UserId)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventID.TribeCastleID,
                    (int)EventID.TribeCastleArg.BACK));
            }
            
            return ModelGroupGo;
        }
        else if (minfo.MType == march_Type.attack_go
            || minfo.MType == march_Type.mass_go
            || minfo.MType == march_Type.resource_go
            || minfo.MType == march_Type.station_go
            || minfo.MType == march_Type.tribeCastle_go
            || minfo.MType == march_Type.transport_army_go
            || minfo.MType == march_Type.league_army_go
            || minfo.MType == march_Type.league_army_hire
            || minfo.MType == march_Type.march_massing_go 
            || minfo.MType == march_Type.attack_league_go 
            || minfo.MType == march_Type.aid_army_go
            || minfo.MType == march_Type.excavate_relic_go
            || minfo.MType == march_Type.zone_attack_go
            || minfo.MType == march_Type.zone_army_go
            || minfo.MType == march_Type.tribeAttackCastle_go
            )//各种出征行军队列
        {
            Log.DTag("march", "创建前进类型军队模型");
            ModelGroupGo = Instantiate(Resources.Load(ResPath + ModelGroupIsGo)) as GameObject;
            if (ModelGroupGo == null)
            {
                Log.ETag("march", "创建前进类型军队模型失败");
                return null;
            }
            ModelGroupGo.transform.parent = Parent;
            ModelGroupGo.transform.localPosition = Vector3.zero;
            ModelGroupGo.transform.localScale = Vector3.one;
            ModelGroupGo.transform.Rotate(new Vector3(0, AngleX, 0));

            ModelGroup modelGpGo = ModelGroupGo.GetComponent<ModelGroup>();           
            // The target is set before Init runs.
            modelGpGo.AttackTarget = endPos;
            modelGpGo.Init(minfo, marchMgrAlist);
            // The counter is incremented before use, so the marks start at 1 and no two outgoing
            // marches in this manager share one.
            CreatriggerColliderMark = CreatriggerColliderMark + 1;
            modelGpGo.ColliderMark = CreatriggerColliderMark;
            if (modelGpGo.aloneModelGroup.Count > 0)
            {
                int n = modelGpGo.aloneModelGroup.Count;
                // Only the last model in the group is renamed and given the mark. If the group is
                // empty, the error is logged and the standalone collider is still created.
                modelGpGo.aloneModelGroup[n - 1].Model.name = "lastModle";
                modelGpGo.aloneModelGroup[n - 1].Model.GetComponent<AloneModel>().m_TriggerBox.ColliderMark = CreatriggerColliderMark;
            }
            else
            {
                Log.ETag("march", "aloneModelGroup.count==0, 未创建模型？");
            }

            // Placed at the march's start point and turned with the same angle as the group.
            CreatCurrentTriggerCollider(startPos, endPos, Parent, CreatriggerColliderMark);

            if (minfo.MType == march_Type.tribeAttackCastle_go && minfo.target_userid == DataMgr.Instance.UserData.UserId)
            {
                //召唤tribe城堡派兵 
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventID.TribeCastleID,
                    (int)EventID.TribeCastleArg.GO));
            }

            return ModelGroupGo;
        }

        // Reached only when the march type is in neither the returning nor the outgoing list.
        MarchModelType type = GetMarchModelType(minfo);

        if (type == MarchModelType.Cart 
            || type == MarchModelType.HeroModel 
            || type == MarchModelType.Scout)
        {
            Log.DTag("march", "创建贸易模型");
            ModelGroupGo = Instantiate(Resources.Load(Hero_Trade_Path + Hero_Trade_MGroup)) as GameObject;
            if (ModelGroupGo == null)
            {
                Log.ETag("march", "创建贸易模型失败:{0}", Hero_Trade_Path + Hero_Trade_MGroup);
                return null;
            }
            ModelGroupGo.transform.parent = Parent;
            ModelGroupGo.transform.localPosition = Vector3.zero;
            ModelGroupGo.transform.localScale = Vector3.one;
            ModelGroupGo.transform.Rotate(new Vector3(0, AngleX, 0));

            Hero_Trade hero_trade_avatar;
            // AddComponent runs the new component's Awake immediately on an active object, so
            // ModelPos is looked up before Init.
            if (type == MarchModelType.HeroModel)
            {
                hero_trade_avatar = ModelGroupGo.AddComponent<TradeHeroModel>();
            }
            else if (type == MarchModelType.Cart)
            {
                hero_trade_avatar = ModelGroupGo.AddComponent<TradeCartModel>();
            }
            else
            {
                // Any type that reaches here, other than hero or cart, is Scout, because the None
                // type was excluded above.
                hero_trade_avatar = ModelGroupGo.AddComponent<TradeScoutModel>();
            }
            hero_trade_avatar.Init(minfo);
            return ModelGroupGo;
        }

        // A type that GetMarchModelType maps to None ends up here.
        Log.ETag("march", "未知行军类型:{0}", minfo.MType);
        return null;
    }

    enum MarchModelType
    {
        None,
        HeroModel,
        Cart,
        Scout
    }

    /// <summary>
    /// Sorts the remaining march types into avatar kinds. Any type not listed returns None.
    /// </summary>
    MarchModelType GetMarchModelType(marchinfo minfo)
    {
        if (minfo.MType == march_Type.hero_go
            || minfo.MType == march_Type.hero_back
            || minfo.MType == march_Type.hero_release_back
            )
            return MarchModelType.HeroModel;

        if (minfo.MType == march_Type.trade_go
            || minfo.MType == march_Type.trade_back
            || minfo.MType == march_Type.transport_res_go
            || minfo.MType == march_Type.transport_res_back
            || minfo.MType == march_Type.league_donation_go
            || minfo.MType == march_Type.league_donation_back
            || minfo.MType == march_Type.hire_tribe_back
            || minfo.MType == march_Type.sys_help_res_go
            )
            return MarchModelType.Cart;

        if (minfo.MType == march_Type.spy_go 
            || minfo.MType == march_Type.spy_back)
            return MarchModelType.Scout;

        return MarchModelType.None;
    }

    public int GeyAngle(Vector3 from, Vector3 to)
    {
        //获取行军向量
        Vector3 direction = to - from;

        // Vector3.Angle is unsigned, from 0 to 180, and is measured against this manager's
        // forward, not world forward.
        float number = Vector3.Angle(direction, transform.forward);

        int returnAngle = (int)number;
        // The sign comes from direction.x. With forward (0,0,1), a route from the origin to
        // (-1,0,1) gives 45, which becomes -45. The int cast truncates, so 44.9 becomes 44.
        if (direction.x < 0)
        {
            returnAngle = -returnAngle;
        }
        return returnAngle;
    }
}
