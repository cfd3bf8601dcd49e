/*
 * Builds clickable patrol points from the children of the scene object "PatrolGroup". Each active
 * child that holds patrol components gets its own PatrolTipObjGroup of three tips. Every patrol
 * component under that child becomes a PatrolObj with the next sequential id, starting at 201. The
 * ids are recorded in _patrolIdList so Dispose can delete them and reset the counter to 200.
 * _objMgr is read once, in the constructor.
 */
using System.Collections.Generic;
using UnityEngine;

public class CityPatrolMgr
{
    private static CityPatrolMgr _instance;
    private readonly SceneObjManager _objMgr;
    /// <summary>
    /// Every id handed out since the last Dispose; this is the only record of which objects to
    /// delete.
    /// </summary>
    private readonly List<int> _patrolIdList = new List<int>();

    private readonly List<ITipObjectGroup> _groups = new List<ITipObjectGroup>();

    private CityPatrolMgr()
    {
        _objMgr = GameMgr.Instance.SceneObjMgr;
    }

    public static CityPatrolMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (Locker)
                {
                    if (_instance == null)
                    {
                        _instance = new CityPatrolMgr();
                    }
                }
            }
            return _instance;
        }
    }

    #region ISingleton

    /// <summary>
    /// Holds the last id handed out and is incremented before use, so the first point gets 201.
    /// LoadPatrolObject does not reset it, so a second load without Dispose continues numbering
    /// from where the first stopped.
    /// </summary>
    private int _startId = 200;
    private static readonly object Locker = new object();

    public void Dispose()
    {
        Log.I("patrol", "CityPatrolMgr.Dispose");
        _startId = 200;
        if (_groups != null)
        {
            for (int i = 0; i < _groups.Count; i++)
            {
                _groups[i].Dispose();
            }
            _groups.Clear();
        }
        if (_objMgr != null)
        {
            for (int i = 0, count = _patrolIdList.Count; i < count; i++)
            {
                _objMgr.DelObj(_patrolIdList[i]);
            }
        }
        _patrolIdList.Clear();
    }

    #endregion

     

    /// <summary>
    ///     根据巡逻标识的父obj 加载巡逻路线
    /// </summary>
    /// <param name="pat">巡逻标识的父obj</param>
    private void LoadPatrolObject(Transform pat)
    {
        // A null child is logged; an inactive child is skipped silently.
        if (pat)
        {
            if (pat.gameObject.activeSelf)
            {
                // Without includeInactive, inactive patrol components are not returned.
                var points = pat.GetComponentsInChildren<patrol>();
                if (points == null || points.Length == 0)
                {
                    Log.ETag("patrol", "can not found patrol in {0}", pat.name);
                    return;
                }

                // One group per route child is shared by all of its points, so clicking any point
                // on the route advances the same tip sequence.
                ITipObjectGroup tips = new PatrolTipObjGroup(3);
                tips.Reset();
                _groups.Add(tips);
                for (int i = 0, count = points.Length; i < count; i++)
                {
                    _startId += 1;
                    _objMgr.AddObj(new PatrolObj(points[i].transform, _startId, tips));
                    _patrolIdList.Add(_startId);
                }
            }
        }
        else
        {
            Log.ETag("patrol", "pat is null");
        }
    }

    public void LoadPatrolObject()
    {
        Log.I("patrol", "LoadPatrolObject");
        if (_objMgr != null)
        {
            var patGroup = _objMgr.FindSceneObj("PatrolGroup");
            // When "PatrolGroup" is missing, nothing is loaded, but AfterPatrolObjInit is still
            // called.
            if (patGroup)
            {
                for (int i = 0, count = patGroup.childCount; i < count; i++)
                {
                    LoadPatrolObject(patGroup.GetChild(i));
                }
            }
            AfterPatrolObjInit(DataMgr.CCastleGuid);
        }
        else
        {
            GalveniaSDK.ReportException("ship", "SceneObjMgr is null", "LoadEggObject");
        }
    }

    public void AfterPatrolObjInit(int cityid)
    {
    }
}
