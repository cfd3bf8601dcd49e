/*
 * Manages the three ship scene objects and their trade messages. LoadShipObject registers a
 * ShipObj for each Chuan node found, then hands the current castle's trade data to every ship;
 * this happens only in the city scene and only when DataMgr holds an entry for that city. Trade
 * info and reward requests go to the game server as protocol buffers. The reward request raises a
 * request block, and ProcessShipTradeReward lowers it before showing the reward or the server
 * error. Dispose deletes the three ships by id from the current scene object manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;

public class ShipTradeMgr
{
	private ShipTradeMgr()
	{
		// These ids are the keys used to register, find and delete the ships, so they must match
		// those passed to ShipObj in LoadShipObject.
		_shipIdList = new List<int>();
        _shipIdList.Add((int)SceneObjType.SHIP_OBJ1);
        _shipIdList.Add((int)SceneObjType.SHIP_OBJ2);
        _shipIdList.Add((int)SceneObjType.SHIP_OBJ3);
	}

	// The game's current scene objects: a restart makes a new GameMgr with its own.
	private SceneObjManager _objMgr { get { return GameMgr.Instance.SceneObjMgr; } }
	private readonly List<int> _shipIdList;

	private static ShipTradeMgr _instance;

	private static readonly object Locker = new object();

	public static ShipTradeMgr Instance
	{
		get
		{
			// Double-checked locking: the lock is taken only while no instance exists, and the
			// second check keeps two threads from both creating one.
			if (_instance == null)
			{
				lock (Locker)
				{
					if (_instance == null)
					{
						_instance = new ShipTradeMgr();
					}
				}
			}
			return _instance;
		}
	}

	public void Dispose()
	{
		Log.I("ship", "ShipTradeMgr.Dispose");
		if (_objMgr != null)
		{
            for (int i = 0, size = _shipIdList.Count; i < size; i++)
            {
                _objMgr.DelObj(_shipIdList[i]);
            }
		}
	}

    /// <summary>
    /// 加载船只物件
    /// </summary>
    public void LoadShipObject()
    {
        Log.I("ship", "LoadShipObject");
        if (_objMgr != null)
        {
            {
                // ShipObj  
                Transform t = _objMgr.FindSceneObj("Chuan/Chuan_01");
                if (t)
                {
                    _objMgr.AddObj(new ShipObj(t, (int)SceneObjType.SHIP_OBJ1));
                }
            }

            {
                Transform t = _objMgr.FindSceneObj("Chuan/Chuan_02");
                if (t)
                {
                    _objMgr.AddObj(new ShipObj(t, (int)SceneObjType.SHIP_OBJ2));
                }
            }
            {
                Transform t = _objMgr.FindSceneObj("Chuan/Chuan_03");
                if (t)
                {
                    _objMgr.AddObj(new ShipObj(t, (int)SceneObjType.SHIP_OBJ3));
                }
            }
            // Init runs right after registration so the ships show the current castle's trade
            // state; outside the city scene it does nothing.
            AfterShipObjInit(DataMgr.CCastleGuid);
        }
        else
        {
            GalveniaSDK.ReportException("ship", "SceneObjMgr is null", "LoadEggObject");
        }
    }

	public void AfterShipObjInit(int cityid)
	{
        Log.I("ship", "AfterShipObjInit cityid:{0}", cityid);
		if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
		{
			InitShipObj(cityid);
		}
	}

	private bool InitShipObj(int cityid)
	{
        Log.I("ship", "InitShipObj cityid:{0}", cityid);
        // Without trade data for the city the ships are left as they are.
        if (DataMgr.Instance.ShipTradeDicList == null || !DataMgr.Instance.ShipTradeDicList.ContainsKey(cityid))
        {
            Log.DTag("ship", "has not current castle shipTradeInfo cityid:{0}", cityid);
            return false;
        }

        // The int overload excludes the upper bound, so index is 0 to 2 and exactly one ship gets
        // true; with index 1 that is the second ship.
        int index = UnityEngine.Random.Range(0, _shipIdList.Count);
		for (int i = 0; i < _shipIdList.Count; i++)
		{ 
			ShipObj shipObj = _objMgr.FindObj(_shipIdList[i]) as ShipObj;

			// A missing ship ends the loop; the ships before it keep their new state.
			if (shipObj == null)
			{
                Log.ETag("ship", "can not found the ship obj id:{0}", _shipIdList[i]);
				return false;
			}

            shipObj.Init(DataMgr.Instance.ShipTradeDicList[cityid], i == index);
		}

		return true;
	}

	/// <summary>
	/// 发送船交易信息请求
	/// </summary>
	/// <param name="cityid">Cityid.</param>
	public void ReqShipTradeInfo(int cityid)
    {
        c2s_fleet_trade_info_request req = new c2s_fleet_trade_info_request { city_id = (uint)cityid};
		byte[] Msg = Serialize.GetProtocolBuffer<c2s_fleet_trade_info_request>(req);
		NetMgr.Instance.SendMessageToGameSvr(Cmd.CMD_FLEET_TRADE_INFO, Msg);
	}

	public void ReqShipTradeReward(int cityid, int tradeid)
	{
        Log.I("ship", "ReqShipTradeReward cityid:{0} tradeid:{1}", cityid, tradeid);
        //请求获取交易成功后奖励
        c2s_fleet_trade_reward_request req = new c2s_fleet_trade_reward_request
		{
			city_id = (uint)cityid,
			trade_id = (uint)tradeid
		};
		// The block opened here is closed at the start of ProcessShipTradeReward, whatever the
		// result.
		UIMgr.Instance.OpenReqBlock();
		NetMgr.Instance.SendMessageToGameSvr(Cmd.CMD_FLEET_TRADE_REWARD, Serialize.GetProtocolBuffer<c2s_fleet_trade_reward_request>(req));
	}

	// hide all ship obj's task icon
	private void HideAllShipObjIcon()
	{
		for (int i = 0; i < _shipIdList.Count; i++)
		{
			ShipObj shipObj = _objMgr.FindObj(_shipIdList[i]) as ShipObj;
            if (shipObj == null)
			{
                Log.ETag("ship", "can not found the ship obj id:{0}", _shipIdList[i]);
				// Unlike InitShipObj, a missing ship is skipped here and the rest are still reset.
				continue;
			}
            shipObj.Reset();
		}
	}

	public void ProcessShipTradeReward(byte[] msg)
	{
		UIMgr.Instance.CloseReqBlock();

		s2c_fleet_trade_reward_response ret = Serialize.Gamelogic_Deserialize<s2c_fleet_trade_reward_response>(msg);
		if (ret.error_id == 0)
		{
			//处理用户反馈
            if (ret.city_id == DataMgr.CCastleGuid)
			{
				uint tradeId = ret.trade_id;
			    // The trade id as a string is the line key; its item and num cells must be integer
			    // strings.
			    Dictionary<string, string> reward_list = ConfigMgr.Instance.getLine(tradeId + string.Empty, "random_event_trade");
                List<RewardListItem> rewards = new List<RewardListItem>();
                RewardListItem item = new RewardListItem();
                item.ItemId = int.Parse(reward_list["item"]);
                item.ItemCount = int.Parse(reward_list["num"]);
                item.ItemType = ItemMgr.ItemType.backpack;
                item.RewardType = ItemMgr.RewardType.Item;
                rewards.Add(item);
                UIMgr.Instance.OpenWithList(EUIPage.UI_Get_LiveNessBox, rewards);
			}
			else
			{
                // A reward for another city is only reported, not shown.
                GalveniaSDK.ReportException("ship", "can not execute in this path trade_id:" + ret.trade_id + " cityid:" + ret.city_id, "ProcessShipTradeReward");
			}
		}
		else
		{
			UIMgr.Instance.PopupServerErrorDialog(null, ret.error_id);
		}
	}

}
