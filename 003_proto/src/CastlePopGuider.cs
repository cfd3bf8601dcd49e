/*
 * Runs a guide step that moves the kingdom view to a guide position, opens the touch panel for the
 * land found there, and then sends the configured click region to that panel. StartGuide reads
 * click_region and highlight_size from the player_guide table and starts GotoMyCastle on GuideMgr.
 * The Instance getter copies the current guide id and UIMgr.KindgomGuidePos into the singleton on
 * every access, so the position must be set before Instance is read. OnGetCastleBtn is subscribed
 * during the coroutine and, while a guide runs, hands control to the follow-up trigger step.
 */
using System;
using System.Collections;
using UnityEngine;
using proto.new_message;

public class CastlePopGuider : UIGuider
{
	/// <summary>
	/// A new instance takes its guide id here; an existing one gets ack refreshed by the Instance
	/// getter instead.
	/// </summary>
	private CastlePopGuider()
	{
		ack = GuideMgr.Instance.CurrentGuideID;
	}
	//触发类型为1的特殊引导
	private static CastlePopGuider _ins;

	public static void Dispose()
	{
		_ins = null;
	}

	public static CastlePopGuider Instance
	{
		get
		{
			Log.W("CastlePopGuider Instance Pos:{0}", UIMgr.Instance.KindgomGuidePos);
			Log.I("guide", "CastlePopGuider Instance Pos:{0}", UIMgr.Instance.KindgomGuidePos);

			if (_ins != null)
			{
				_ins.ack = GuideMgr.Instance.CurrentGuideID;
				_ins.pos = UIMgr.Instance.KindgomGuidePos;
				return _ins;
			}
			_ins = new CastlePopGuider();
			_ins.pos = UIMgr.Instance.KindgomGuidePos;
			return _ins;
		}
	}

	/// <summary>
	/// Grid position of the target, copied from UIMgr.KindgomGuidePos by the Instance getter.
	/// </summary>
	Vctor2 pos;
	IEnumerator GotoMyCastle()
	{

		LandGuider.Instance.Lock();
		// Removing the handler before adding it keeps one subscription however many times the
		// coroutine runs.
		EventSysteam.OnGetCastleBtn -= OnGetCastleBtn;
		EventSysteam.OnGetCastleBtn += OnGetCastleBtn;
		var castle = DataMgr.CurCastleInfo;
		var delayTime = .5f;
		// The wait after the goto click is 0.5 s when already in the kingdom scene and 2.5 s from
		// any other scene, before the guide UI is raised and the land object is looked up.
		if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom)
		{
			delayTime = 2.5f;
		}
		Log.I("guide", "GotoMyCastle 前往:{0},{1}", pos.x, pos.y);
		UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID,pos);
		yield return new WaitForSeconds(delayTime);
		GuideMgr.Instance.IsGuideing = true;
		GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
		GuideMgr.Instance.GuideRoot.gameObject.SetActive(true);

		// The land object's name is built from the grid position, e.g. pos (12, 40) gives
		// "land12_40".
		var land_name = string.Format("land{0}_{1}", pos.x, pos.y);

		var _land = KindomSceneMgr.Instance.areaRoot.transform.FindChild(land_name);
		var p = new Vctor2(pos.x / 32, pos.y / 32);
		
		var posInfo = new PointInfo();
		// pType 1 is set by NpcGuider when it requests a league castle empty point; that case
		// builds a PointInfo with no building data, while the other case needs the land's building
		// entry.
		if (UIMgr.Instance.pType == 1)
		{
			posInfo.kingid = DataMgr.CKingID;
			posInfo.GridPos = pos;
			posInfo.Ptype = PointType.type_none;
			if (_land)
				posInfo.obj = _land.gameObject;

		}
		else
		{
			p = pos;
			// Polls once per frame with no timeout until building info for this position is
			// loaded.
			while (!DataMgr.Instance.LandBuildingInfo.ContainsKey(p))
			{
				yield return 0;

			}

			if (!_land)
			{
				GuideMgr.Instance.StopGuilde(false);
				yield break;//空地可能被攻占 不允许开启
			}
			if (DataMgr.Instance.LandBuildingInfo.ContainsKey(p))
			{
				KindomSceneMgr.Instance.MoveLandLightToPos(_land.localPosition);

				posInfo.Copy_Info(DataMgr.Instance.LandBuildingInfo[p]);
				posInfo.kingid = DataMgr.CKingID;
				posInfo.GridPos = pos;
				posInfo.obj = _land.gameObject;
			}
		}
		// Resetting pType makes the next run take the building branch unless a new empty-point
		// request sets it again.
		UIMgr.Instance.pType = 0;

		//该弹窗的打开会关掉之前的, 所以都是用来打开弹窗就行, 不会有多个弹窗存在的情况
		UIMgr.Instance.Close(EUIPage.UI_TouchPanel);
		UIMgr.Instance.OpenWithObj(EUIPage.UI_TouchPanel, posInfo);

		// IsCanToGet is consumed by clearing it, so a later wait needs a fresh signal.
		while (!GuideMgr.Instance.IsCanToGet)
		{
			yield return 0;
		}
		GuideMgr.Instance.IsCanToGet = false;
		yield return new WaitForSeconds(.2f);
		// After a 0.2 s pause the click region is sent only if the touch panel really opened;
		// otherwise the guide is stopped.
		if (UIMgr.Instance.isTouchPanelOpen)
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent<string>(NotifyTypes.TouchPanel, m_click_region));
		}
		else
		{
			Log.W("GotoMyCastle 弹窗未打开");
			GuideMgr.Instance.StopGuilde(false);
		}

	}

	/// <summary>
	/// Unsubscribes itself first, so it reacts once per GotoMyCastle. It only acts while guiding
	/// and when the current guide has a follow-up in GuideComplete_typeGroup: that id becomes
	/// ReadyGuideID, the guide UI is raised, land input is locked and a WaitEventComplete Resp
	/// event is raised with 1.
	/// </summary>
	private void OnGetCastleBtn(Transform trans)
	{
		EventSysteam.OnGetCastleBtn -= OnGetCastleBtn;
		if (!GuideMgr.Instance.IsGuideing)
		{
			return;
		}

		//下一步为触发点式
		if (GuideMgr.Instance.GuideComplete_typeGroup.ContainsKey(GuideMgr.Instance.CurrentGuideID))
		{
			var giudeid = GuideMgr.Instance.GuideComplete_typeGroup[GuideMgr.Instance.CurrentGuideID];
			GuideMgr.Instance.ReadyGuideID = giudeid;
			GuideMgr.Instance.IsGuideing = true;

			GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
			GuideMgr.Instance.GuideRoot.gameObject.SetActive(true);
			LandGuider.Instance.Lock();
			EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 1);
		}
	}


	public override void StartGuide()
	{
		// IsCastleGuide lets PopGuider's wait loop go on without IsCanToGet; PopGuider clears it.
		GuideMgr.Instance.IsCastleGuide = true;
		m_click_region = ConfigMgr.Instance.getTable("player_guide")[ack.ToString()]["click_region"];
		string highlight_size = ConfigMgr.Instance.getTable("player_guide")[ack.ToString()]["highlight_size"];
		// highlight_size must yield at least two numeric parts (width, height); otherwise indexing
		// or Int32.Parse throws before the coroutine starts.
		string[] sizes = SplitStr(highlight_size);
		HighBoxWidth = Int32.Parse(sizes[0]);
		HighBoxHeight = Int32.Parse(sizes[1]);
		GuideMgr.Instance.StartCoroutine(GotoMyCastle());

	}

}
