/*
 * Keeps one practice-army object, id 301, in the city scene and handles its reward exchange with
 * the game server. LoadArmys first clears any earlier group and object. It then registers an
 * ArmyObj on "ArmyGroup/armyMatrix", but only when the castle info's Not_PRACTICE_ARMY flag is
 * true. ReqArmyReward sends the request and blocks the UI. ProcessArmyReward unblocks it, shows
 * the food reward and removes the army object's clickable, so it cannot be claimed twice. _objMgr
 * is read once in the constructor, so it stays the SceneObjManager that existed when Instance was
 * first used.
 */
using System.Collections.Generic;
using proto.new_message;

public class CityArmyMgr
{
    private static CityArmyMgr _instance;

    private static readonly object Locker = new object();
    private readonly List<int> _patrolIdList;
    private readonly SceneObjManager _objMgr;

    private readonly List<ITipObjectGroup> _groups;

    private CityArmyMgr()
    {
        _patrolIdList =new List<int> {201, 202};
        _groups = new List<ITipObjectGroup>();
        // Captured once here; later calls use this instance even if GameMgr later holds a
        // different SceneObjManager.
        _objMgr = GameMgr.Instance.SceneObjMgr;
    }

    public static CityArmyMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (Locker)
                {
                    if (_instance == null)
                    {
                        _instance = new CityArmyMgr();
                    }
                }
            }
            return _instance;
        }
    }

    public void Dispose()
    {
        Log.I("army", "Dispose");
        // Disposes every tip group before deleting the object. DelObj returns false when id 301
        // was never added, so this is harmless on a first load.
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
            _objMgr.DelObj(301);
        }
        else
        {
            Log.ETag("army", "objmgr is null");
        }
    }

    public void LoadArmys()
    {
        Log.I("army", "LoadArmys");
        // Clearing first matters because AddObj rejects an id that is already registered, so a
        // second load would otherwise leave the old 301 object in place.
        Dispose();
        var info = DataMgr.CurCastleInfo;
        if (info == null)
        {
            Log.ETag("army", "CurCastle info is null");
            return;
        }
        // The army is loaded only when this flag is true; a false value returns early with nothing
        // registered.
        if(!info.Not_PRACTICE_ARMY)
        {
            Log.I("army", "has PRACTICE_ARMY");
            return;
        }
        if (_objMgr != null)
        {
            var trans = _objMgr.FindSceneObj("ArmyGroup/armyMatrix");
            if (trans != null)
            {
                // The group is reset before use and kept in _groups so Dispose can release it
                // later.
                var pGroup = new ArmyTipObjGroup(3);
                pGroup.Reset();
                _groups.Add(pGroup);
                var pObj = new ArmyObj(trans, 301, pGroup);
                _objMgr.AddObj(pObj);
            }
            else
            {
                Log.I("army", "can not found the ArmyGroup/armyMatrix");
            }
        }
        else
        {
            Log.ETag("army", "objmgr is null");
        }
    }

    public void ReqArmyReward(int cityid)
    {
        Log.I("army","ReqArmyReward cityid:{0}",cityid);
        var req = new c2s_practice_army_reward_request {city_id = (uint) cityid};
        UIMgr.Instance.OpenReqBlock();
        NetMgr.Instance.SendMessageToGameSvr(
            (ushort) message_id.MSG_ID_practice_army_reward_request,
            Serialize.GetProtocolBuffer(req),null);
    }

    public void ProcessArmyReward(byte[] msg)
    {
        // Closed before the error check, so the block opened by ReqArmyReward is released on
        // success and on a server error alike.
        UIMgr.Instance.CloseReqBlock();
        var rsp = Serialize.Gamelogic_Deserialize<s2c_practice_army_reward_response>(msg);
        if (rsp.error_id == 0)
        {
            // A reward for any castle other than the current one is only reported; no UI opens and
            // the object keeps its clickable.
            if ((long)rsp.city_id != DataMgr.CCastleGuid)
            {
                GalveniaSDK.ReportException("army", "can not execute in this path cityid:" + rsp.city_id, "ProcessArmyReward");
            }
            else
            {
                // Builds a single backpack entry whose count is the response's food_num.
                var items = new List<RewardListItem>();
                items.Add(new RewardListItem
                {
                    ItemCount = rsp.food_num,
                    ItemId = 1,
                    ItemType = ItemMgr.ItemType.backpack
                });
                UIMgr.Instance.OpenWithList(EUIPage.UI_Get_LiveNessBox, items);
                // Only the clickable part is removed. Object 301 stays registered until the next
                // Dispose.
                var objEgg = _objMgr.FindObj(301);
                if (objEgg != null)
                {
                    objEgg.DestroyClickable();
                }
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, rsp.error_id);
        }
    }

}
