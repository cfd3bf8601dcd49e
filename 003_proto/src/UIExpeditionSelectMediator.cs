/*
 * Builds the list of places a march can set out from, kept in one shared instance that each call
 * clears and refills. The first entry is the current castle with a freshly created marchinfo,
 * which the views tell apart by marchID 0. One entry follows for each march bar of that castle in
 * the station_stay state. Distances run from each place to pInfo.Pos.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIExpeditionSelectMediator
{
    public class ExpeditionData
    {
        public marchinfo MarchInfo;
        public Vctor3 Pos;
        public int Distance;
    }

    static UIExpeditionSelectMediator _this;

    List<ExpeditionData> _list;

    private UIExpeditionSelectMediator()
    {
        _list = new List<ExpeditionData>();
    }

    public List<ExpeditionData> Datas { get { return _list; } }

    public static UIExpeditionSelectMediator ParseFromResp(march_pre_info pInfo)
    {
        if(_this == null)
        {
            _this = new UIExpeditionSelectMediator();
        }
        else
        {
            // Clearing reuses the same list, so an instance returned earlier sees the new
            // contents.
            _this._list.Clear();
        }

        var castle = DataMgr.CurCastleInfo;
        var caPos = KindomSceneMgr.Instance.GetLandPositionByXY(castle.Pos);
        var otPos = KindomSceneMgr.Instance.GetLandPositionByXY(pInfo.Pos);

        var list = _this._list;
        var info = new ExpeditionData
        {
            Pos = new Vctor3(castle.KingID, castle.Pos.x, castle.Pos.y),
            Distance = UIUsefulTool.GetKilometreBetweenPos(caPos, otPos),
            MarchInfo = new marchinfo()
        };
        list.Add(info);

        var marchList = DataMgr.Instance.AllBars.FindAll(
            new Predicate<BaseBar>((BaseBar b) =>
                { return b.CGuID == castle.GUID && b.Type == TimeQueueType.March; }));

        foreach (var item in marchList)
        {
            var march = item.MarchBarInfo as marchinfo;

            if(march.MType == march_Type.station_stay)
            {
                otPos = KindomSceneMgr.Instance.GetLandPositionByXY(march.Target);
                var pos = KindomSceneMgr.Instance.GetLandPositionByXY(pInfo.Pos);
                info = new ExpeditionData
                {
                    MarchInfo = march,
                    Distance = UIUsefulTool.GetKilometreBetweenPos(otPos, pos),
                    Pos = new Vctor3(march.Kingdom_id, march.Target.x, march.Target.y)
                };
                list.Add(info);
            }
        }
        return _this;
    }
}
