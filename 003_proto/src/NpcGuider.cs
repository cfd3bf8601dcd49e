/*
 * Drives NPC dialogue guide steps. StartNPCTalk splits the step's key_content and click_region on
 * '|' or ':' into text keys and NPC ids, shows the entry at _curIndex and hooks clicks on the talk
 * collider. Each click moves on one entry; after the last one the dialogue completes and either
 * waits for a trigger-style next step or opens the next step through OpenRechange. CompleteGuide
 * hides the dialogue and either requests the step's gift or saves the step. Negative gift ids
 * instead request a guide map position, which the response handlers store in UIMgr.KindgomGuidePos
 * for CastlePopGuider to use.
 */
using System;
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class NpcGuider : BaseGuider
{
	/// <summary>
	/// Kept so CompleteNPCTalk can unhook the click handler from the same collider.
	/// </summary>
	private Transform GuideTalkCollider;

	private GameObject GuideTalk
	{
		get { return GuideMgr.Instance.GuideRoot.FindChild("GuideTalk").gameObject; }
	}

	private GameObject NpcTalkInfo
	{
		get { return GuideTalk.transform.FindChild("Label").gameObject; }
	}

	private int _guiderId;

	protected NpcGuider()
	{
		_guiderId = GuideMgr.Instance.CurrentGuideID;
	}

	private static NpcGuider _ins;

	public static void Dispose()
	{
		_ins = null;
	}

	public static NpcGuider Instance
	{
		get
		{
			if (_ins != null)
			{
				_ins._guiderId = GuideMgr.Instance.CurrentGuideID;
				return _ins;
			}
			_ins = new NpcGuider();
			return _ins;
		}
	}

	/// <summary>
	/// keys and npcs are parallel lists indexed by _curIndex; either may be shorter than the other.
	/// </summary>
	private string[] keys;
	private string[] npcs;
	private int _curIndex;

	/// <summary>
	/// 引导NPC对话响应
	/// </summary>
	void CurrentNPCTalkFunc()
	{
		if (!GuideMgr.ISOpenGuide)
		{
			return;
		}
		// With three keys, clicks move the index 0→1→2, and the next click goes to the else
		// branch.
		if (_curIndex < keys.Length - 1)
		{
			_curIndex++;
			// The NPC id falls back to 3 and the text to empty when the lists run out.
			int id = 3;
			string content = string.Empty;
			if (_curIndex < npcs.Length)
			{
				id = Int32.Parse(npcs[_curIndex]);
			}
			if (_curIndex < keys.Length)
			{
				content = I18N.T(keys[_curIndex]);
			}
			GuideMgr.Instance.NpcMgr.ChangedNpc(id, content, true);

		}
		else
		{
			// The index goes back to 0 so the next dialogue starts at its first entry.
			_curIndex = 0;
			GuideMgr.Instance.CurrentGuideTime = DateTime.Now.Ticks;
			Log.DTag("guide", "CurrentNPCTalkFunc 引导NPC响应事件：{0}", GuideMgr.Instance.CurrentGuideTime);
			CompleteGuide();
			// A next step whose event_id is neither empty nor "0" is trigger-style: the guide UI
			// is raised, ReadyGuideID is set and land input is locked, and the method returns
			// without opening the next step.
			if (GuideMgr.Instance.GuideComplete_typeGroup.ContainsKey(_guiderId))
			{
				int guideTaskId = GuideMgr.Instance.GuideComplete_typeGroup[_guiderId];
				string eventId =
					ConfigMgr.Instance.getTable("player_guide")[guideTaskId.ToString()]["event_id"];
				if (eventId != "0" && !string.IsNullOrEmpty(eventId))
				{
					Log.I("guide", "NpcGuider CompleteGuide 下一步是触发式的，等待建筑完成消息");
					GuideMgr.Instance.IsGuideing = true;

					GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
					GuideMgr.Instance.GuideRoot.gameObject.SetActive(true);

					GuideMgr.Instance.ReadyGuideID = guideTaskId;
					LandGuider.Instance.Lock();
					return;
				}
			}

			Log.W("CurrentNPCTalkFunc() CurrentGuideID=============================" + _guiderId);
			Log.I("guide", "CurrentNPCTalkFunc 开启下一步引导");
			GuideMgr.Instance.OpenRechange(_guiderId, GuideMgr.condition_type.GuideComplete);

		}
	}

	/// <summary>
	/// 添加引导NPC响应
	/// </summary>
	/// <param name="CurrentClic"></param>
	protected void AddCurrentNPCTalkEvent(Transform CurrentClic)
	{
		Log.W("$$$$$$$$$$$$$$$$$$$$$$$AddCurrentNPCTalkEvent :" + CurrentClic.name);
		// Remove-then-add keeps one click handler on the collider.
		UIEventListener.Get(CurrentClic).onClick -= CurrentNPCTalkFunc;
		UIEventListener.Get(CurrentClic).onClick += CurrentNPCTalkFunc;
	}

	/// <summary>
	/// 引导NPC 开启对话
	/// </summary>
	/// <param name="openID"></param>
	void StartNPCTalk(int openID)
	{
		if (!GuideMgr.ISOpenGuide)
		{
			return;
		}
		GuideTalk.SetActive(true);
		GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);

		GuideTalkCollider = GuideTalk.transform.Find("collider");
		if (GuideTalkCollider != null)
		{
			AddCurrentNPCTalkEvent(GuideTalkCollider);
		}

		var arrTalks = ConfigMgr.Instance.getTable("player_guide")[openID.ToString()]["key_content"];

		// For example "k1|k2:k3" gives ["k1","k2","k3"].
		keys = arrTalks.Split(new char[] { '|', ':' });

		arrTalks = ConfigMgr.Instance.getTable("player_guide")[openID.ToString()]["click_region"];

		// click_region holds NPC ids here, not a widget path; each part must be an integer when
		// used.
		npcs = arrTalks.Split(new char[] { '|', ':' });

		int id = 3;
		string content = string.Empty;
		// _curIndex is not reset here, so it starts at 0 only because the last finished dialogue
		// reset it.
		if (_curIndex < npcs.Length)
		{
			id = Int32.Parse(npcs[_curIndex]);
		}
		if (_curIndex < keys.Length)
		{
			content = I18N.T(keys[_curIndex]);
		}
		GuideMgr.Instance.NpcMgr.ChangedNpc(id, content, true);
	}

	/// <summary>
	/// 结束引导NPC
	/// </summary>
	/// <param name="CurrentClic"></param>
	protected void DisposeCurrentNPCTalkEvent(Transform CurrentClic)
	{
		if (!CurrentClic)
		{
			return;
		}
		Log.W("##################DisposeCurrentNPCTalkEvent :" + CurrentClic.name);
		UIEventListener.Get(CurrentClic).onClick -= CurrentNPCTalkFunc;
	}

	/// <summary>
	/// 结束引导NPC对话
	/// </summary>
	void CompleteNPCTalk()
	{
		if (!GuideMgr.ISOpenGuide)
		{
			return;
		}

		GuideTalk.SetActive(false);
		GuideMgr.Instance.NpcMgr.HideNpc();
		DisposeCurrentNPCTalkEvent(GuideTalkCollider);

		//章节领奖引导提前
		var subguild = Int32.Parse(ConfigMgr.Instance.getValue(_guiderId, "subGuide", "player_guide"));
		// subGuide is parsed as an integer and divided by 100, e.g. 105 gives 1 and opens the
		// chapter reward page, while 205 gives 2 and does not.
		int nextcp = subguild / 100;
		if (nextcp == 1)
		{
			UIMgr.Instance.Open(EUIPage.Ui_Chapter_Reward);
		}
	}

	public override void StartGuide()
	{
		hasCommplete = false;
		Log.I("guide", "OpenGuide 引导类型为：NPC对话：{0}", _guiderId);
		StartNPCTalk(_guiderId);
	}

	public override void CompleteGuide()
	{

		if (hasCommplete)
		{
			return;
		}
		hasCommplete = true;
		Log.I("guide", "CompleteRechange 完成类型:NPC对话");
		CompleteNPCTalk();

		string eventID = ConfigMgr.Instance.getValue(_guiderId, "event_id", "player_guide");
		//避免点主城确定弹窗关掉玩家索引到要点击的建筑
		if (!string.IsNullOrEmpty(eventID) && eventID.StartsWith("trigger_3504"))
		{
			UIMgr.Instance.ClearUIPanel(0.01f);
		}
		// When a gift is configured, the reward path runs instead of saving the step here.
		var giftid = ConfigMgr.Instance.getValue(_guiderId, "giftid", "player_guide");
		if (!string.IsNullOrEmpty(giftid))
		{
			Send_GetReward_Request(Int32.Parse(giftid), giftid);
		}
		else
		{
			GuideMgr.Instance.Send_SaveGuideStep_Request(_guiderId);
		}

	}

	/// <summary>
	/// 领取奖励包
	/// </summary>
	internal void Send_GetReward_Request(int id, string args = "")
	{
		// A failed reward response sets beStopGuide; the next call clears it and sends nothing.
		if (beStopGuide)
		{
			beStopGuide = false;
			return;
		}
		// Positive ids request that award; -1 asks for a target map point and -2 for a league
		// castle empty point; 0 sends nothing.
		if (id > 0)
		{
			var request = new c2s_need_award_request();
			request.award_id = (uint)id;
			request.info = args;
			var msg = Serialize.GetProtocolBuffer(request);
			NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_need_award_request, msg, GetRewardResponse);
		}
		else if (id < 0)//小于0表示其他类型引导 
		{
			if (id == -1)
			{
				//获取引导领地地点
				var pack = new c2s_Get_TarPoint_Request();
				pack.castle_id = (uint)DataMgr.CCastleGuid;
				pack.type = 4;
				pack.level = 1;
				pack.camera_x = DataMgr.CurCastleInfo.Pos.x;
				pack.camera_y = DataMgr.CurCastleInfo.Pos.y;
				// For task 1011 the request type becomes 1 and the level carries the task id.
				if (TaskGuideMgr.Instance.CurTaskId == 1011)
				{
					pack.type = 1;
					pack.level = TaskGuideMgr.Instance.CurTaskId;
				}
				var buf = Serialize.GetProtocolBuffer(pack);
				NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_TarPoint_Request, buf, GetTargertResponse);
			}
			else if (id == -2)
			{
				//获取联盟城堡空地引导地点
				var buf = Serialize.GetProtocolBuffer(new c2s_Get_LeagueCastle_Empty_Point_Request());
				// Tells CastlePopGuider to build an empty-point PointInfo for this position.
				UIMgr.Instance.pType = 1;
				NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_LeagueCastle_Empty_Point_Request, buf, Get_LeagueCastle_Empty_Point);

			}
		}
	}

	/// <summary>
	/// On success the position is stored with hasPos and a WaitEventComplete event is raised with
	/// the response message id; on error the guide is stopped and the server error is shown.
	/// </summary>
	void GetTargertResponse(byte[] msg)
	{
		var response = Serialize.Gamelogic_Deserialize<s2c_Get_TarPoint_Response>(msg);
		if (response.error_id == 0)
		{
			Log.I("city", "GetTargertResponse,PosX:{0},PosY:{1}", response.pos_x, response.pos_y);
			UIMgr.Instance.KindgomGuidePos = new Vctor2(response.pos_x, response.pos_y);
			UIMgr.Instance.hasPos = true;
			EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, (int)message_id.MSG_ID_Get_TarPoint_Response);
		}
		else
		{
			GuideMgr.Instance.StopGuilde(false);
			UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
		}
	}

	void Get_LeagueCastle_Empty_Point(byte[] msg)
	{
		var response = Serialize.Gamelogic_Deserialize<s2c_Get_LeagueCastle_Empty_Point_Response>(msg);
		if (response.error_id == 0)
		{
			Log.I("city", "Get_LeagueCastle_Empty_Point,PosX:{0},PosY:{1}", response.pos_x, response.pos_y);
			UIMgr.Instance.KindgomGuidePos = new Vctor2(response.pos_x, response.pos_y);
			UIMgr.Instance.hasPos = true;
			EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, (int)message_id.MSG_ID_Get_LeagueCastle_Empty_Point_Response);
		}
		else
		{
			GuideMgr.Instance.StopGuilde(false);
			UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
		}
	}

	

	private s2c_need_award_response needAwardResponse;
	private bool beStopGuide;

	void GetRewardResponse(byte[] msg)
	{

		needAwardResponse = Serialize.Gamelogic_Deserialize<s2c_need_award_response>(msg);
		// During a forced guide the reward is shown even when the server returns an error.
		if (needAwardResponse.error_id == 0 || GuideMgr.Instance.InForceGuild())
		{
			ShowReward();
		}
		else
		{
			beStopGuide = true;
			GuideMgr.Instance.StopGuilde(false);

		}
	}

	void ShowReward()
	{
		EventSysteam.OnShowGuideRewardComplete -= AfterShowReward;
		EventSysteam.OnShowGuideRewardComplete += AfterShowReward;
		UIMgr.Instance.OpenWithString(EUIPage.UI_Show_Guide_Reward, needAwardResponse.info);
	}

	/// <summary>
	/// info is split on '_' and each part is parsed as an integer after the message id, e.g.
	/// "1001_5" raises [MSG_ID_need_award_response, 1001, 5].
	/// </summary>
	void AfterShowReward()
	{
		EventSysteam.OnShowGuideRewardComplete -= AfterShowReward;
		var arr = needAwardResponse.info.Split('_');
		var args = new List<object>();
		args.Add((int)message_id.MSG_ID_need_award_response);
		for (int i = 0, imax = arr.Length; i < imax; i++)
		{
			args.Add(Int32.Parse(arr[i]));
		}
		EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, args.ToArray());
	}
}
