/*
 * Places up to ten hidden "egg" objects, ids 1 to 10, on named children of the scene's Random root
 * and shows or hides them per city. LoadEggObject registers each child that exists, then
 * AfterEggObjInit looks up the current castle's id list in DataMgr.Instance.EggDicList and shows
 * those eggs. SwitchCityHideEgg hides the list of the city being left. ProcessEggReward hides the
 * claimed egg and opens the reward page, but only when the response's city is the current castle.
 * Showing and hiding lists does nothing outside the city scene.
 */
using System.Collections.Generic;
using proto.new_message;

public class CityEggMgr
{
    private static CityEggMgr _instance;

    private static readonly object Locker = new object();
    // The game's current scene objects: a restart makes a new GameMgr with its own.
    private SceneObjManager _objMgr { get { return GameMgr.Instance.SceneObjMgr; } }
    /// <summary>
    /// Every id LoadEggObject may register; Dispose deletes each one, and ids that were never added
    /// are skipped by DelObj.
    /// </summary>
    private readonly List<int> _eggIdList;

    private CityEggMgr()
    {
        _eggIdList = new List<int> {1, 2, 3, 4, 5, 6, 7, 8, 9, 10};
    }

    public static CityEggMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (Locker)
                {
                    if (_instance == null)
                    {
                        _instance = new CityEggMgr();
                    }
                }
            }
            return _instance;
        }
    }
    

    public void Dispose()
    {
        Log.I("egg", "CityEggMgr.Dispose");
        if (_objMgr != null)
        {
            for (int i = 0, count = _eggIdList.Count; i < count; i++)
            {
                _objMgr.DelObj(_eggIdList[i]);
            }
        }
    }

    public void LoadEggObject()
    {
        Log.I("egg", "LoadEggObject");
        // LoadEggObject does not call Dispose. Calling it twice without Dispose leaves the first
        // objects in place, and AddObj logs each duplicate id.
        var objMgr = GameMgr.Instance.SceneObjMgr;
        if (objMgr != null)
        {
            var trans = objMgr.FindSceneRandomObj("Armour02"); //盔甲
            // Uses Unity's bool conversion, so a missing child is skipped and its id is never
            // registered.
            if (trans)
                objMgr.AddObj(new EggObj(trans, 1));
            trans = objMgr.FindSceneRandomObj("Campfire"); //帐篷小灶
            if (trans)
                objMgr.AddObj(new EggObj(trans, 2));
            trans = objMgr.FindSceneRandomObj("Chest04"); //矿洞旁的木头箱子
            if (trans)
                objMgr.AddObj(new EggObj(trans, 3));
            trans = objMgr.FindSceneRandomObj("Chest03"); //大木箱
            if (trans)
                objMgr.AddObj(new EggObj(trans, 4));
            trans = objMgr.FindSceneRandomObj("Crate"); //大木箱
            if (trans)
                objMgr.AddObj(new EggObj(trans, 5));
            trans = objMgr.FindSceneRandomObj("crystal1"); //水晶
            if (trans)
                objMgr.AddObj(new EggObj(trans, 6));
            trans = objMgr.FindSceneRandomObj("crystal2"); //碎晶石
            if (trans)
                objMgr.AddObj(new EggObj(trans, 7));
            trans = objMgr.FindSceneRandomObj("box1"); //木箱
            if (trans)
                objMgr.AddObj(new EggObj(trans, 8));
            trans = objMgr.FindSceneRandomObj("box2"); //铁箱
            if (trans)
                objMgr.AddObj(new EggObj(trans, 9));
            trans = objMgr.FindSceneRandomObj("box3"); //银箱
            if (trans)
                objMgr.AddObj(new EggObj(trans, 10));
            // Shows the current castle's eggs as soon as the objects exist.
            AfterEggObjInit(DataMgr.CCastleGuid);
        }
        else
        {
            GalveniaSDK.ReportException("sceneobj", "SceneObjMgr is null", "LoadEggObject");
        }
    }

    public void AfterEggObjInit(int cityid)
    {
        Log.I("egg", "AfterEggObjInit cityid:{0}", cityid);
        if (DataMgr.Instance.EggDicList.ContainsKey(cityid))
        {
            ShowEgg(DataMgr.Instance.EggDicList[cityid]);
        }
        else
        {
            Log.DTag("egg", "the castle does not contains egg obj cityid:{0}", cityid);
        }
    }

    /// <summary>
    /// Returns false when the id has no registered object; otherwise returns the result of
    /// SceneObj.Show.
    /// </summary>
    private bool ShowEgg(int eggid)
    {
        Log.I("egg", "ShowEgg eggid:{0}", eggid);
        var eggObj = _objMgr.FindObj(eggid);
        if (eggObj == null)
        {
            Log.ETag("scene", "can not found the egg obj id:{0}", eggid);
            return false;
        }
        return eggObj.Show();
    }

    /// <summary>
    /// Returns false outside the city scene without touching any object. Otherwise it returns the
    /// AND of every ShowEgg result, and an empty list gives false. The &amp;= operator does not
    /// short-circuit, so for [3, 5] with 5 unregistered, egg 3 is still shown and the result is
    /// false.
    /// </summary>
    private bool ShowEgg(List<int> eggList)
    {
        var ret = false;
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City)
        {
            return ret;
        }
        for (int i = 0; i < eggList.Count; i++)
        {
            if (i == 0)
                ret = ShowEgg(eggList[i]);
            else
                ret &= ShowEgg(eggList[i]);
        }
        return ret;
    }

    public void SwitchCityHideEgg(int cityid)
    {
        Log.I("egg", "SwitchCityHideEgg cityid:{0}", cityid);
        if (DataMgr.Instance.EggDicList.ContainsKey(cityid))
            HideEggs(DataMgr.Instance.EggDicList[cityid]);
        else
            Log.DTag("egg", "the castle does not contains egg obj cityid:{0}", cityid);
    }

    /// <summary>
    /// Mirrors the list overload of ShowEgg: false outside the city scene or for an empty list,
    /// otherwise the AND of all HideEgg results, with every egg still visited.
    /// </summary>
    private bool HideEggs(List<int> eggList)
    {
        var ret = false;
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City)
        {
            return ret;
        }
        for (int i = 0; i < eggList.Count; i++)
        {
            if (i == 0)
                ret = HideEgg(eggList[i]);
            else
                ret &= HideEgg(eggList[i]);
        }
        return ret;
    }

    /// <summary>
    /// Has no scene check of its own, so ProcessEggReward can hide a claimed egg directly.
    /// </summary>
    private bool HideEgg(int eggid)
    {
        Log.I("egg", "HideEgg eggid:{0}", eggid);
        var eggObj = _objMgr.FindObj(eggid);
        if (eggObj == null)
        {
            Log.ETag("scene", "can not found the egg obj id:{0}", eggid);
            return false;
        }
        return eggObj.Hide();
    }

    /// <summary>
    /// Sends the egg info request for a city. Unlike the army reward request, it opens no request
    /// block.
    /// </summary>
    public void ReqEggList(int cityid)
    {
        var req = new c2s_map_eggs_info_request {city_id = (uint) cityid};
        var msg = Serialize.GetProtocolBuffer(req);
        NetMgr.Instance.SendMessageToGameSvr((ushort) message_id.MSG_ID_map_eggs_info_request, msg, null);
        
    }



    public void ProcessEggReward(byte[] msg)
    {
        Log.I("egg", "ProcessEggReward");
        var rsp = Serialize.Gamelogic_Deserialize<s2c_map_eggs_reward_response>(msg);
        if (rsp.error_id == 0)
        {
            Log.DTag("egg","get eggreward eggid:{0} cityid:{1}",rsp.eggs_id,rsp.city_id);
            // A reward for another city is reported instead of being shown, and no egg is hidden.
            if (DataMgr.CCastleGuid == rsp.city_id)
            {
                HideEgg((int)rsp.eggs_id);
                // The server's item list is converted into reward rows, which are shown with a
                // localized title.
                var items = ConfigHelper.Convert_Reward_Item_Data2RewardListItem(rsp.item_list);
                var dataex = new CommonRewardUiDataEx(items, I18N.T("random_event_caidan_01"));
                UIMgr.Instance.OpenWithObj(EUIPage.UI_Get_LiveNessBox2, dataex);
            }
            else
            {
                GalveniaSDK.ReportException("egg", "can not execute in this path eggid:" + rsp.eggs_id + " cityid:" + rsp.city_id, "ProcessEggReward");
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, rsp.error_id);
        }
    }

    /// <summary>
    /// Packs both the city id and the egg id into a map eggs reward request.
    /// </summary>
    public void ReqEggInfo(int cityid,int eggid)
    {
        var req = new c2s_map_eggs_reward_request {city_id = (uint) cityid, eggs_id = (uint) eggid};
        var msg = Serialize.GetProtocolBuffer(req);
        NetMgr.Instance.SendMessageToGameSvr((ushort) message_id.MSG_ID_map_eggs_reward_request, msg, null);
    }
}
