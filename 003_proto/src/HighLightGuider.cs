/*
 * Shows a highlight-mask guide step. StartGuide opens UI_Guider_Mask with the step's click_region,
 * hides the extend camera and shows the key_content text in the GuideTalk overlay. CompleteGuide
 * runs once per start through hasCommplete: it saves the step, shows the background sprite and
 * collider that StartNPCTalk hid, and hides the overlay. GuideTalk and its label are looked up
 * under GuideRoot on each access.
 */
using UnityEngine;
public class HighLightGuider : BaseGuider
{
	private int _guiderId;
	protected HighLightGuider()
	{
		_guiderId = GuideMgr.Instance.CurrentGuideID;
	}

	private static HighLightGuider _ins;

	public static void Dispose()
	{
		_ins = null;
	}
	public static HighLightGuider Instance
	{
		get
		{
			if (_ins != null)
			{
				_ins._guiderId = GuideMgr.Instance.CurrentGuideID;
				return _ins;
			}
			_ins = new HighLightGuider();
			return _ins;
		}
	}

	/// <summary>
	/// 引导类型4 ，高亮空间
	/// </summary>
	public override void StartGuide()
	{
		// Reset so that the next CompleteGuide after this start is not skipped.
		hasCommplete = false;
		//新手引导触发点（GM引导）
		Log.I("guide", "OpenGuide 引导类型为：高亮框：{0}", _guiderId);

		var click_region = ConfigMgr.Instance.getTable("player_guide")[(_guiderId).ToString()]["click_region"];
		// Hidden until CompleteGuide turns it back on.
		GuideMgr.Instance.HideExtendCamera = true;
		UIMgr.Instance.OpenWithString(EUIPage.UI_Guider_Mask, click_region);

		StartNPCTalk(_guiderId);

	}

	/// <summary>
	/// 引导类型4 ，高亮空间
	/// </summary>
	public override void CompleteGuide()
	{
		if (hasCommplete)
		{
			return;
		}
		hasCommplete = true;
		GuideMgr.Instance.HideExtendCamera = false;
		Log.I("guide", "CompleteRechange 完成类型:高亮框");

		GuideMgr.Instance.Send_SaveGuideStep_Request(_guiderId);

		var targetGo = GuideTalk.transform.FindChild("Sprite_bg");
		if (targetGo)
		{
			targetGo.gameObject.SetActive(true);
		}
		var npcColider = GuideTalk.transform.Find("collider").gameObject;
		if (npcColider != null)
		{
			npcColider.SetActive(true);
		}

		GuideTalk.SetActive(false);
	}
	//浮层游戏对象
	private GameObject GuideTalk
	{
		get { return GuideMgr.Instance.GuideRoot.FindChild("GuideTalk").gameObject; }
	}

	//NPC文本 
	private GameObject NpcTalkInfo
	{
		get { return GuideTalk.transform.FindChild("Label").gameObject; }
	}

	/// <summary>
	/// 引导NPC 开启对话
	/// </summary>
	/// <param name="openID"></param>
	void StartNPCTalk(int openID)
	{
		// No text is shown when guides are off or key_content is empty; the overlay then stays as
		// it was.
		if (!GuideMgr.ISOpenGuide)
		{
			return;
		}
		var arrTalks = ConfigMgr.Instance.getTable("player_guide")[openID.ToString()]["key_content"];
		if (string.IsNullOrEmpty(arrTalks))
		{
			return;
		}
		GuideTalk.SetActive(true);
		GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);

		// The background and collider are hidden so only the label shows over the mask;
		// CompleteGuide shows them again.
		var targetGo = GuideTalk.transform.FindChild("Sprite_bg");
		if (targetGo)
		{
			targetGo.gameObject.SetActive(false);
		}

		var npcColider = GuideTalk.transform.Find("collider").gameObject;
		if (npcColider != null)
		{
			npcColider.SetActive(false);
		}
		// key_content is used as an I18N key.
		NpcTalkInfo.GetComponent<UILabel>().text = I18N.T(arrTalks);

	}
}
