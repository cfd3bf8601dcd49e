/*
 * Owns the scene objects for one march on the kingdom map: the road line showing its route and the
 * army model moving along it. Init converts the march's source and target grid positions to world
 * positions and creates both objects. Dispose destroys them and removes the march id from the
 * outgoing or returning road table, chosen by the isGo flag passed to Init.
 */
using System;
using UnityEngine;
using proto.new_message;

public class walkInfo : IDisposable
{
    private WalkRoad walkroad;
    public WalkRoad Road
    {
        get { return walkroad; }
    }
    private ArmyMgr armyWalk;
    public ArmyMgr Army
    {
        get { return armyWalk; }
    }

    marchinfo info;
    /// <summary>
    /// True until Init sets it; it decides the road colours, the army direction and which table
    /// Dispose cleans.
    /// </summary>
    private bool isGo = true;

    public void Init(marchinfo march, bool isgo)
    {
        Vector3 start = KindomSceneMgr.Instance.GetLandPositionByXY(march.Source);
        Vector3 target = KindomSceneMgr.Instance.GetLandPositionByXY(march.Target);
        isGo = isgo;
        info = march;
        // Either loader returns null on failure; the matching property then returns null and
        // Dispose skips that object.
        walkroad = LoadMarchRoad(march, start, target);
        armyWalk = LoadArmyModel(march, start, target);
    }

    private ArmyMgr LoadArmyModel(marchinfo march, Vector3 start, Vector3 target)
    {
        GameObject go = MarchMgr.Instance.CreatModelGroup(march, start, target, KindomSceneMgr.Instance.RoadRoot, march.Alist);
        if (go == null)
        {
            Log.ETag("march", "LoadArmyModel 创建行军模型失败");
            return null;
        }

        // The model starts partway along the line at this march's ratio, e.g. 0.5 puts it midway
        // between start and target in x and z, at a fixed height of 150.5.
        var moveRatio = UIUsefulTool.GetmarchPosition(march.marchID);
        go.transform.position = new Vector3(Mathf.Lerp(start.x, target.x, moveRatio), 150.5f, Mathf.Lerp(start.z, target.z, moveRatio));

        ArmyMgr army = go.AddComponent<ArmyMgr>();
        army.SetTargetPos(march.Target);
        army.Init(march.marchID, isGo);
        go.name = march.marchID.ToString();
        // A relic flag is attached when the march carries a relic, using the relic type as the
        // relic id.
        if (march.Get_relic_type != (int)EBool.EBOOL_FALSE)
        {
            Log.DTag(GetType().Name, "部队携带了圣物,id:{0},level:{1}", march.Get_relic_type, march.Get_relic_level);
            MapRelicFlagUI _obj = new MapRelicFlagUI(go.transform);
            _obj.SetInfo(new MapRelicData(march.Get_relic_level, march.Get_relic_type));
        }
        // A captured hero adds a prison flag, which is given no data.
        if (march.cap_hero != (int)EBool.EBOOL_FALSE)
        {
            MapPrisonFlagUI _obj = new MapPrisonFlagUI(go.transform);
            _obj.SetInfo(null);
        }

        return army;
    }

    private WalkRoad LoadMarchRoad(marchinfo march, Vector3 start, Vector3 target)
    {
        Transform go = KindomSceneMgr.Instance.mroadpath.InstantiateObj();
        if (!go)
        {
            Log.ETag("march", "行军线克隆失败");
            return null;
        }
        UIUsefulTool.SetGridChild(go, KindomSceneMgr.Instance.RoadRoot, true);
        go.name = march.marchID.ToString();
        WalkRoad src = go.GetComponent<WalkRoad>();
        if (src == null)
        {
            Log.ETag("march", "行军线预制上没有WalkRoad组件");
            go.DestroyImmediateObj();
            return null;
        }

        // An out-of-range speed index is logged and reset to 0 on the march itself; Speedlist
        // still needs at least one entry or the indexing below throws.
        if (march.cur_Speedlist_count >= march.Speedlist.Count)
        {
            Log.ETag("march", "march.cur_Speedlist_count >= march.Speedlist.Count {0}>{1}", march.cur_Speedlist_count, march.Speedlist.Count);
            march.cur_Speedlist_count = 0;
        }
        // The line animates at three times the current segment's march speed.
        src.StartWalk(start, target, march.Speedlist[march.cur_Speedlist_count].march_speed * 3);
        src.SetColors(march, isGo);
        go.transform.SetMaterialRenderQueue((int)EUiDrawQueue.UI_DRAW_QUEUE_MAX_SPECIAL);
        return src;
    }

    #region IDisposable

    public void Dispose()
    {
        if (walkroad)
        {
            walkroad.transform.DestroyImmediateObj();
            walkroad = null;
        }
        if (armyWalk)
        {
            armyWalk.transform.DestroyImmediateObj();
            armyWalk = null;
        }
        // Dispose reads info.marchID, so Init must have run first; it removes the id from
        // RoadArmyInfo_GO when isGo is true, otherwise from RoadArmyInfo_Back.
        if (isGo)
            KindomSceneMgr.Instance.RoadArmyInfo_GO.Remove(info.marchID);
        else
            KindomSceneMgr.Instance.RoadArmyInfo_Back.Remove(info.marchID);
    }

    #endregion
}
