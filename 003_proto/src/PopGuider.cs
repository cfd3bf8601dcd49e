/*
 * Guides a widget inside a popup. StartGuide reads click_region and highlight_size and starts a
 * coroutine that polls GetWidget each frame until the widget exists, then waits for IsCanToGet or
 * IsCastleGuide and clears both. If guides are on and a guide is running, it enables the widget's
 * collider, moves the widget under GuideRoot at the same world position, sets it to layer 9, hooks
 * its event, and shows the mask and the highlight box.
 */
using System;
using System.Collections;
using proto.new_message;
using UnityEngine;

public class PopGuider : UIGuider
{
	private PopGuider()
	{
		ack = GuideMgr.Instance.CurrentGuideID;
	}
	//触发类型为1的特殊引导
	private static PopGuider _ins;

	public static void Dispose()
	{
		_ins = null;
	}

	public static PopGuider Instance
	{
		get
		{
			if (_ins != null)
			{
				_ins.ack = GuideMgr.Instance.CurrentGuideID;
				return _ins;
			}
			_ins = new PopGuider();
			return _ins;
		}
	}

	void StartPOPGuide(string click_region, int m_HighBoxWidth, int m_HighBoxHeight)
	{
		m_click_region = click_region;
		HighBoxWidth = m_HighBoxWidth;
		HighBoxHeight = m_HighBoxHeight;
		GuideMgr.Instance.StartCoroutine(POPUIwidgetTryGet());
	}


	IEnumerator POPUIwidgetTryGet()
	{
		// An existing Temp_CurrentUIwidget skips the poll; otherwise it retries each frame with no
		// timeout.
		while (GuideMgr.Instance.Temp_CurrentUIwidget == null)
		{
			yield return 0;
			GuideMgr.Instance.Temp_CurrentUIwidget = GetWidget(m_click_region);
		}

		while (!GuideMgr.Instance.IsCanToGet && !GuideMgr.Instance.IsCastleGuide)
		{
			yield return 0;
		}
		// Both signals are consumed so they cannot release a later wait.
		GuideMgr.Instance.IsCanToGet = false;

		if (GuideMgr.Instance.IsCastleGuide)
		{
			GuideMgr.Instance.IsCastleGuide = false;
		}

		if (!GuideMgr.ISOpenGuide)
		{
			yield break;
		}

		if (!GuideMgr.Instance.IsGuideing)
		{
			yield break;
		}

		GuideMgr.Instance.CurrentUIwidget = GuideMgr.Instance.Temp_CurrentUIwidget;

		GuideMgr.Instance.CurrentUIwidget.transform.collider.enabled = true;
		// The original parent is kept in GuideMgr before the widget is moved under GuideRoot.
		GuideMgr.Instance.CurrentUIwidgetParent = GuideMgr.Instance.CurrentUIwidget.transform.parent;
		// The world position is saved before reparenting and set again afterwards, so the widget
		// keeps its place on screen.
		var pos = GuideMgr.Instance.CurrentUIwidget.position;
		GuideMgr.Instance.CurrentUIwidget.transform.parent = GuideMgr.Instance.GuideRoot;
		GuideMgr.Instance.CurrentUIwidget.position = pos;

		GuideMgr.Instance.CurrentUIwidget.gameObject.SetLayer(9);

		GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
		AddCurrentUIEvent(GuideMgr.Instance.CurrentUIwidget);
		UpdateCurrentUIwidgetShow();
		IsShowSprite_mask(true);

		SetHighBox(HighBoxWidth, HighBoxHeight, Vector3.zero);
	}


	public override void StartGuide()
	{
		//新手引导触发点（GM引导）
		Log.I("guide", "OpenGuide 引导类型为：特殊POP弹窗处理：{0}", ack);
		string click_region = ConfigMgr.Instance.getTable("player_guide")[ack.ToString()]["click_region"];
		string highlight_size = ConfigMgr.Instance.getTable("player_guide")[ack.ToString()]["highlight_size"];
		// highlight_size needs at least two numeric parts (width, height), or parsing throws.
		string[] sizes = SplitStr(highlight_size);
		int HighBoxWidth = Int32.Parse(sizes[0]);
		int HighBoxHeight = Int32.Parse(sizes[1]);
		StartPOPGuide(click_region, HighBoxWidth, HighBoxHeight);
	}

}
