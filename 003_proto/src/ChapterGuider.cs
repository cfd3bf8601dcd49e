/*
 * Runs a chapter guide step. StartGuide takes the id from ChapterMoudle.GuideId, makes it the
 * current guide, clears the UI panels, opens the chapter page and starts an "AutoFinish" coroutine
 * on GameMgr by name. When the chapter page closes, OnCompleteChapterGuide saves the step,
 * broadcasts ChapterGuide and raises a WaitEventComplete Resp event with 7. The over flag lets
 * this completion happen once per start.
 */
using UnityEngine;

/// <summary>
/// 依赖于章节总引导开关  field complate_guide 开启后 屏蔽界面操作 GuideMgr.Instance.ISOpenGuide 
/// </summary>
public class ChapterGuider : BaseGuider
{
	private int _guiderId;
	public ChapterGuider()
	{
	}

	private static ChapterGuider _ins;

	public static void Dispose()
	{
		_ins = null;
	}

	/// <summary>
	/// 章节引导 独立于章节开关
	/// </summary>
	public static ChapterGuider Instance
	{
		get
		{
			if (_ins != null)
			{
				// Only an existing instance is refreshed here; StartGuide overwrites _guiderId
				// anyway.
				_ins._guiderId = GuideMgr.Instance.CurrentGuideID;
				return _ins;
			}
			_ins = new ChapterGuider();
			return _ins;
		}
	}

	public override void StartGuide()
	{
		_guiderId = ChapterMoudle.GuideId;

		GuideMgr.Instance.CurrentGuideID = _guiderId;
		Log.I("guide", "Start Chapter Guide {0}", _guiderId);

		EventMgr.Instance.AddEventListener<bool>(NotifyTypes.ChapterMouldeClose, OnCompleteChapterGuide);
		UIMgr.Instance.ClearUIPanel();
		// Auto-show of the chapter page is switched off before the guide opens it.
		EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(NotifyTypes.ChapterMouldeAutoShow, false));
		UIMgr.Instance.Open(EUIPage.UI_Chapter);
		over = false;
		// The coroutine is started by name so OnCompleteChapterGuide can stop it by the same name.
		GameMgr.Instance.StartCoroutine("AutoFinish");
	}

	private bool over;
	/// <summary>
	/// The chapter page is closed on every call, but the stop, unsubscribe and completion steps run
	/// only on the first call after StartGuide.
	/// </summary>
	void OnCompleteChapterGuide(CoreEvent<bool> arg)
	{
		UIMgr.Instance.Close(EUIPage.UI_Chapter);
		if (over) return;
		over = true;
		GameMgr.Instance.StopCoroutine("AutoFinish");
		EventMgr.Instance.RemoveEventListener<bool>(NotifyTypes.ChapterMouldeClose, OnCompleteChapterGuide);
		CompleteGuide();
		EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 7);
	}

	public override void CompleteGuide()
	{
		GuideMgr.Instance.Send_SaveGuideStep_Request(_guiderId);

		EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(NotifyTypes.ChapterGuide, true));
	}

}
