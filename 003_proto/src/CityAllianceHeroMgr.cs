/*
 * Manages the alliance hero figures shown in the city as a lazily created singleton. Each figure
 * is a scene object whose id is 400 plus its AllHeroPos value. LoadAllianceHeroObject creates
 * figures at the "HeroAvatar_1" and "HeroAvatar_6" anchors, then shows those listed for the
 * current castle in DataMgr's AllianceHeroDicList. The request methods send protobuf messages to
 * the game server. ProcessAllianceHeroReward decodes the reward reply, hides the collected figure
 * and opens a reward popup built from a config row. Dispose deletes both ids through the scene
 * object manager captured at construction.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

public class CityAllianceHeroMgr
{
    private static CityAllianceHeroMgr _instance;
    private CityAllianceHeroMgr()
    {
        _objMgr = GameMgr.Instance.SceneObjMgr;
        // These ids match the ones LoadAllianceHeroObject creates, so Dispose deletes exactly
        // those objects.
        _heroIdList = new List<int>()
        {
            400 + (int)AllHeroPos.POS_ONE,
            400 + (int)AllHeroPos.POS_TWO,
        };
    }

    private readonly SceneObjManager _objMgr;

    private readonly List<int> _heroIdList;

    private static readonly object Locker = new object();
    public static CityAllianceHeroMgr Instance
    {
        get
        {
            // Double-checked locking: after creation, reads skip the lock.
            if (_instance == null)
            {
                lock (Locker)
                {
                    if (_instance == null)
                    {
                        _instance = new CityAllianceHeroMgr();
                    }
                }
            }
            return _instance;
        }
    }
    public void Dispose()
    {
        Log.I("alliancehero", "CityAllianceHeroMgr.Dispose");
        if (_objMgr != null)
        {
            // Both ids are deleted whether or not their objects were ever created.
            var i = 0;
            var count = _heroIdList.Count;
            while (i < count)
            {
                _objMgr.DelObj(_heroIdList[i]);
                i++;
            }
        }
    }

    public void LoadAllianceHeroObject()
    {
        Log.I("alliancehero", "LoadAllianceHeroObject");
        // The manager is read fresh here, while Dispose and the show and hide methods use the one
        // captured in the constructor.
        var objMgr = GameMgr.Instance.SceneObjMgr;
        if (objMgr != null)
        {
            {
                Transform heroRandomObj = objMgr.FindSceneRandomObj("HeroAvatar_1");
                // A missing anchor creates no figure for that position, and a later show for it
                // logs "can not found".
                if (heroRandomObj)
                {
                    objMgr.AddObj(new AllianceHeroObj(heroRandomObj, 400 + (int)AllHeroPos.POS_ONE));
                }
            }

            {
                Transform heroRandomObj = objMgr.FindSceneRandomObj("HeroAvatar_6");
                if (heroRandomObj)
                {
                    objMgr.AddObj(new AllianceHeroObj(heroRandomObj, 400 + (int)AllHeroPos.POS_TWO));
                }
            }
            // Figures are shown for the current castle right after they are created.
            AfterAllianceHeroInit(DataMgr.CCastleGuid);
        }
        else
        {
            GalveniaSDK.ReportException("sceneobj", "SceneObjMgr is null", "LoadAllianceHeroObject");
        }
    }

    /// <summary>
    /// 开启活动
    /// </summary>
    /// <param name="cityid"></param>
    public void AfterAllianceHeroInit(int cityid)
    {
        Log.I("alliancehero", "AfterAllianceHeroInit cityid:{0}",cityid);
        // A city with no entry only logs and leaves the figures unshown.
        if (DataMgr.Instance.AllianceHeroDicList.ContainsKey(cityid))
        {
            ShowAllianceHero(DataMgr.Instance.AllianceHeroDicList[cityid]);
        }
        else
        {
            Log.DTag("alliancehero","the castle does not contains alliancehero obj cityid:{0}",cityid);
        }
    }

    private bool ShowAllianceHero(AllyEventData data, int objid)
    {
        uint heroName = data.ally_id;
        Log.I("alliancehero","ShowAllianceHero heroid:{0}",heroName);
        // If the id belongs to another object type, the cast yields null and is treated as not
        // found.
        AllianceHeroObj obj = _objMgr.FindObj(objid) as AllianceHeroObj;
        if (obj != null)
        {
            obj.Init(data);
            return obj.Show();
        }
        else
        {
            Log.ETag("alliancehero", "can not found the alliancehero obj id:{0}", objid);
        }
        return false;
    }

    private bool ShowAllianceHero(List<AllyEventData> heroList)
    {
        var result = false;
        for (var i = 0; i < heroList.Count; i++)
        {
            // Only the first two entries are shown; any further ones are ignored.
            if (i >= 2) break;

            if (i == 0)
            {
                result = ShowAllianceHero(heroList[i], 400 + (int) heroList[i].hero_pos);
            }
            else
            {
                // The result is the AND of the shows, and &= still evaluates the right side, so a
                // second hero is shown even if the first failed. An empty list returns false.
                result &= ShowAllianceHero(heroList[i], 400 + (int) heroList[i].hero_pos);
            }
        }
        return result;
    }

    private bool HideAllianceHero(int objid)
    {
        Log.I("alliancehero", "HideAllianceHero heroid:{0}", objid);
        SceneObj obj = _objMgr.FindObj(objid);
        if (obj == null)
        {
            Log.ETag("alliancehero", "can not found the hero obj id:{0}", objid);
            return false;
        }
        // The object is disposed first; the return value is that of Hide.
        obj.Dispose();
        return obj.Hide();
    }

    /// <summary>
    /// 请求联盟英雄列表
    /// </summary>
    /// <param name="cityid"></param>
    public void ReqAllianceHeroList(int cityid)
    {
        c2s_ally_event_info_request request = new c2s_ally_event_info_request()
        {
            city_id = (uint)cityid,
        };
        var msg = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((ushort)message_id.MSG_ID_ally_event_info_request, msg);
    }

    private void ProcessRewardResp(s2c_ally_event_reward_response resp)
    {
        // error_id 0 means success; any other value goes to the server error dialog.
        if (resp.error_id == 0)
        {
            Log.DTag("alliancehero", "get allianceheroreward heroid:{0} cityid:{1}", resp.hero_pos, resp.city_id);
            // Only replies for the current castle are handled; others are reported as exceptions.
            if (DataMgr.CCastleGuid == resp.city_id)
            {

                EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventNameDefine.GuideAllianceHeroEvent, true)); //广播 引导 事件
                // The figure is hidden before its data is looked up, so it disappears even if no
                // reward popup follows.
                HideAllianceHero(400 + (int) resp.hero_pos);
                var allyData = DataMgr.Instance.AllianceHeroDicList[(int)resp.city_id].Find(item=>item.hero_pos == resp.hero_pos);
                if (allyData != null)
                {
                    var heroId = allyData.event_index;
                    // event_index is the row key into "random_event_ally", whose "item" and "num"
                    // columns are parsed with int.Parse.
                    var randEvent = ConfigMgr.Instance.getLine(heroId, "random_event_ally");
                    List<RewardListItem> rewardList = new List<RewardListItem>()
                    {
                        new RewardListItem()
                        {
                            ItemId = int.Parse(randEvent["item"]),
                            ItemCount = int.Parse(randEvent["num"]),
                            ItemType = ItemMgr.ItemType.backpack,
                            RewardType = ItemMgr.RewardType.Item,
                        }
                    };
                    var reward = new CommonRewardUiDataEx(rewardList, string.Empty);

                    UIMgr.Instance.OpenWithObj(EUIPage.UI_Get_LiveNessBox2, reward);
                }
                else
                {
                    Log.ETag("alliancehero", "allyData is null");
                }

            }
            else
            {
                GalveniaSDK.ReportException("alliancehero", "can not execute in this path hero_pos:" + resp.hero_pos + " cityid:" + resp.city_id, "ProcessEggReward");
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_id);
        }
    }

    public void ProcessAllianceHeroReward(byte[] msg)
    {
        Log.I("alliancehero", "ProcessAllianceHeroReward");
        var resp = Serialize.Gamelogic_Deserialize<s2c_ally_event_reward_response>(msg);
        ProcessRewardResp(resp);
    }

    public void ReqAllianceHeroInfo(int cityid, uint pos)
    {
        Log.I("alliancehero","ReqEggInfo cityid:{0},pos:{1}",cityid,pos);
        // The request uses DataMgr.CCastleGuid as the city id; the cityid parameter only appears
        // in the log.
        c2s_ally_event_reward_request request = new c2s_ally_event_reward_request()
        {
            city_id = (uint)DataMgr.CCastleGuid,
            hero_pos = pos,
        };
        var msg = Serialize.GetProtocolBuffer(request);

        NetMgr.Instance.SendMessageToGameSvr((ushort)message_id.MSG_ID_ally_event_reward_request, msg);
    }
}
