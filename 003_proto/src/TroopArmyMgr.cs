/*
 * Holds the client side of a troop-army exchange with the game server. ReqTroopArmy sends a city
 * and land id with no reply callback. ProcessTroopArmy(byte[]) deserializes a reply and, for the
 * current castle, lowers the busy troop queue's count by the army count and shows an infantry
 * reward effect on the reply's land.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;
public class TroopArmyMgr
{
    #region 单例

    //全局变量
    private static TroopArmyMgr _instance;
    private static readonly object Locker = new object();

    /// <summary>
    /// Lazily created singleton; the second null check inside the lock keeps two threads from both
    /// creating an instance.
    /// </summary>
    public static TroopArmyMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (Locker)
                {
                    if (_instance == null)
                        _instance = new TroopArmyMgr();
                }
            }
            return _instance;
        }
    }

    #endregion


    /// <summary>
    /// 处理服务端返回的部队信息
    /// </summary>
    /// <param name="msg"></param>
    public void ProcessTroopArmy(byte[] msg)
    {
        s2c_get_train_army_response resp = Serialize.Gamelogic_Deserialize<s2c_get_train_army_response>(msg);
        ProcessTroopArmy(resp);
    }

    void ShowReward(int landid, int num)
    {
        List<reward_info> reward_infos = new List<reward_info>();
        reward_infos.Add(new reward_info
        {
            reward_type = (int)reward_type.REWARD_TYPE_SOLDIER_INFANTRY,
            reward_value = num
        });
        Transform land = CitySceneMgr.Instance.GetCityLandObj(landid);
        if (land == null)//找不到地格
        {
            return;
        }
        List<UIFxInfo> infos = new List<UIFxInfo>();
        for (int index = 0; index < reward_infos.Count; index++)
        {
            // One floating reward per entry on the land object, with its value formatted by
            // ToPermil.
            var info = new UIFxInfo(land.gameObject, reward_infos[index].reward_type, reward_infos[index].reward_value.ToPermil());
            infos.Add(info);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<List<UIFxInfo>>(ECoreEvent.UI_LandIncObj_GetReward, infos));
        CitySceneMgr.Instance.SetBuildLvUpEffect(landid);
    }

    /// <summary>
    /// 相应部队信息
    /// </summary>
    /// <param name="resp"></param>
    void ProcessTroopArmy(s2c_get_train_army_response resp)
    {
        if (resp.error_id == 0)
        {
            // Replies for a castle other than the current one are ignored without error.
            if (resp.city_id == DataMgr.CCastleGuid)
            {
                TroopBar bar = DataMgr.Instance.GetCityTimeBarInfo((int)resp.city_id, TimeQueueType.Troop, 0) as TroopBar;
                // Only a busy troop queue 0 bar is reduced; for example, a BarCount of 10 and
                // army_count 3 leaves 7. The reward shows either way.
                if (bar != null && bar.IsBusy)
                {
                    bar.BarCount -= resp.army_count;
                }
                ShowReward(resp.title_id, resp.army_count);

            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_id);
        }
    }

    /// <summary>
    /// 请求部队信息
    /// </summary>
    public void ReqTroopArmy(int cityid, int landid)
    {
        c2s_get_train_army_request req = new c2s_get_train_army_request
        {
            city_id = (uint)cityid,
            title_id = landid
        };

        // No reply handler is attached here; ProcessTroopArmy(byte[]) takes the raw reply bytes.
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_train_army_request, Serialize.GetProtocolBuffer(req), null);
    }
}
