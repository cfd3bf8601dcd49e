/*
 * Scene object for an army event that walks a shared ArmyTipObjGroup through its text tips, one
 * per click, and requests the army reward once every tip has been seen.
 */
using UnityEngine;

public class ArmyObj : SceneObj
{
    public ArmyObj(Transform trans, int id, ITipObjectGroup group) : base(trans, id)
    {
        Log.I("army", "ArmyObj");
        if (trans)
            _tip = trans.FindChild("tipPoint");
        // The as cast leaves _group null for any other group type, and clicks then only log an
        // error.
        _group = group as ArmyTipObjGroup;
    }

    private readonly ArmyTipObjGroup _group;
    private Transform _tip;
    public override void Dispose()
    {
        base.Dispose();
        if (Trans)
            UnityEngineExtends.DestroyImmediateObj(Trans);
        else
            Log.ETag("army", "Trans is null");
    }

    protected override bool ObjClicked()
    {
        Log.I("army", "ClickArmy id :{0}", Id);
        if (_group != null && Trans)
        {
            if (_group.IsOver)
            {
                CityArmyMgr.Instance.ReqArmyReward(DataMgr.CCastleGuid);
            }
            else
            {
                _group.ShowTips(_tip == null ? Trans : _tip);
                // MoveNext runs even when ShowTips refuses because a tip is still on screen, so
                // such a click still uses up a tip.
                _group.MoveNext();
            }
        }
        else
        {
            Log.ETag("army", "group or Trans is null");
        }

        return true;
    }

    protected override void OnLateUpdate()
    {
        if (_group != null)
            _group.Update();
    }

}
