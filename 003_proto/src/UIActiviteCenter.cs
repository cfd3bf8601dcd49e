/*
 * Builds and runs the activity centre screen. Once the UI asset loads, OnInit finds the template
 * objects, and CreateAllContent sorts the activities by configured weight and clones a list entry
 * for each, plus a banner and a selector dot when the activity is flagged as a banner. Each timed
 * activity gets a one-second repeating timer whose id is kept in timeDic by activity id, so
 * DeleteObj and RemoveAllTime can stop it. Entry clicks arrive as item-clicked events and open a
 * page chosen by event type. A drag stops the banner auto-advance, and each finished recentre
 * restarts it and rescales the dots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class UIActiviteCenter : UIBase
{
	/// <summary>
	/// Seconds CarouselBanner waits before springing to the next banner.
	/// </summary>
	public static int cachingDelayTime = 5;

	private UIScrollView bannerDarg;

	private UIGrid bannerDargGrid;

	private Transform bannerItem;

	private UIGrid selectCircleGrid;

	private Transform selectCircleItem;

	private Transform activitiItem;

	private UIScrollView activitiDarg;

	private UITable activitiDargGrid;

	private UIButton btnClose;

	private UICenterOnChild centerOnChild;

	/// <summary>
	/// Id of the banner whose dot was last enlarged; GridReposition resets it to 0 so the next
	/// recentre rescales the dots even if the same banner is centred.
	/// </summary>
	private int preActiveId;

	private int curActiveId;

	/// <summary>
	/// Index among the selector dots of the centred banner; CarouselBanner advances from it.
	/// </summary>
	private int curActiveIndex;

	/// <summary>
	/// Activity id to countdown timer id; assigning by id means a later activity with the same id
	/// replaces the earlier entry.
	/// </summary>
	private Dictionary<int, int> timeDic = new Dictionary<int, int>();

	/// <summary>
	/// List entries from the last CreateAllContent, disposed and cleared before each rebuild.
	/// </summary>
	private readonly List<UIActivityItem> _activities = new List<UIActivityItem>();

	private readonly string UIAssetName = "ActivitiesCenterUI";

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		// onLoadRes is passed as the callback for the UI asset from the ui.ab bundle.
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
	}

	protected override void addEventListener()
	{
		// Each listener added here is removed with the same delegate in removeEventListener.
		EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Up_Limit_Activit_State, UpActivitScoreState);
		EventMgr.Instance.AddEventListener<LimitActivitiesInfo>(ECoreEventType.EID_Delete_Activit, RefreshActivitState);
		EventMgr.Instance.AddEventListener<ActivityBase>(ECoreEventType.EID_ActivityItemClicked, ClickActivity);
	}

	protected override void fillContent()
	{
		OnInit();
	}

	protected override void removeEventListener()
	{
		EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Up_Limit_Activit_State, UpActivitScoreState);
		EventMgr.Instance.RemoveEventListener<LimitActivitiesInfo>(ECoreEventType.EID_Delete_Activit, RefreshActivitState);
		EventMgr.Instance.RemoveEventListener<ActivityBase>(ECoreEventType.EID_ActivityItemClicked, ClickActivity);
		// Teardown also stops every countdown timer and the banner carousel, so none of them
		// outlives the screen.
		RemoveAllTime();
		StopCoroutine("CarouselBanner");
	}

	public override void ClickReturnBack()
	{
		// Runs the close button's own handlers, so back behaves exactly like tapping it.
		EventDelegate.Execute(btnClose.onClick);
	}

	private void OnInit()
	{
		Transform element = getElement<Transform>("BannerView");
		bannerDarg = getElement<UIScrollView>(element, "BannerDargPanel/DargPanel");
		bannerDargGrid = getElement<UIGrid>(bannerDarg.transform, "Grid");
		bannerItem = getChild(element, "BannerItem");
		selectCircleGrid = getElement<UIGrid>(element, "BannerSelectCircle");
		selectCircleItem = getElement<Transform>(element, "SelectCircleItem");
		Transform element2 = getElement<Transform>("ActivitiesView");
		activitiDarg = getElement<UIScrollView>(element2, "ActivitiDargPanel/DargPanel");
		activitiDargGrid = getElement<UITable>(element2, "ActivitiDargPanel/DargPanel/Grid");
		activitiItem = getChild(element2, "ActivitiItem");
		btnClose = getElement<UIButton>("Top/Btn_Return");
		SetButtonClickEvent(btnClose, BtnCloseCallback);
		centerOnChild = bannerDargGrid.GetComponent<UICenterOnChild>();
		// Banner cells are 650 units wide times the screen scale, e.g. a scale of 1.2 gives 780.
		bannerDargGrid.cellWidth = 650f * Constants.Screen_Scale;
		// Templates stay hidden; only their clones are shown.
		activitiItem.gameObject.SetActive(false);
		bannerItem.gameObject.SetActive(false);
		selectCircleItem.gameObject.SetActive(false);
		getElement<UILabel>("Top/TopBg/Label").text = I18N.T("time_event_tips_3");
		EventBind();
		CreateAllContent();
		// The layout runs a frame later, after the new clones are in the grids.
		StartCoroutine(GridReposition());
	}

	private void BtnCloseCallback()
	{
		Close();
	}

	private void EventBind()
	{
		bannerDarg.onDragStarted = OnDragStarted;
		UICenterOnChild uICenterOnChild = centerOnChild;
		// Delegate.Combine adds BannerDargFinished to any existing onFinished handlers instead of
		// replacing them.
		uICenterOnChild.onFinished = (SpringPanel.OnFinished)Delegate.Combine(uICenterOnChild.onFinished, new SpringPanel.OnFinished(BannerDargFinished));
	}

	private void OnDragStarted()
	{
		// Stopping by name works only because BannerDargFinished starts the coroutine with the
		// string overload; the step restarts there after the recentre.
		StopCoroutine("CarouselBanner");
	}

	private void RemoveAllContentOrCreate()
	{
		// Full rebuild: the three grids and all timers are cleared first, so no timer keeps
		// writing to a destroyed label.
		bannerDargGrid.transform.RemoveAllChildImmediate();
		selectCircleGrid.transform.RemoveAllChildImmediate();
		activitiDargGrid.transform.RemoveAllChildImmediate();
		RemoveAllTime();
		CreateAllContent();
		StartCoroutine(GridReposition());
	}

	private void CreateAllContent()
	{
		// The banner grid is hidden for the rebuild and shown again at the end.
		bannerDargGrid.gameObject.SetActive(false);
		List<LimitActivitiesInfo> limitActivitiesDatas = LimitActivitiesData.Instance.LimitActivitiesDatas;
		Dictionary<string, Dictionary<string, string>> table = ConfigMgr.Instance.getTable("activity_center");
		// Sorts the shared list in place by descending weight, e.g. weights 10, 30, 20 become 30,
		// 20, 10; an id missing from the table throws KeyNotFoundException and a non-numeric
		// weight throws FormatException.
		limitActivitiesDatas.Sort(delegate(LimitActivitiesInfo item1, LimitActivitiesInfo item2)
		{
			int num = int.Parse(table[item1.activities_id.ToString()]["weight"]);
			int value = int.Parse(table[item2.activities_id.ToString()]["weight"]);
			// Negating the comparison puts the highest weight first.
			return -num.CompareTo(value);
		});
		activitiDargGrid.transform.RemoveAllChildImmediate();
		for (int i = 0; i < _activities.Count; i++)
		{
			_activities[i].Dispose();
		}
		_activities.Clear();
		// Entries are created in the sorted order, so _activities follows descending weight.
		for (int j = 0; j < LimitActivitiesData.Instance.LimitActivitiesDatas.Count; j++)
		{
			LimitActivitiesInfo limitActivitiesInfo = LimitActivitiesData.Instance.LimitActivitiesDatas[j];
			_activities.Add(CreateActivitContent(limitActivitiesInfo));
		}
		bannerDargGrid.gameObject.SetActive(true);
	}

	/// <summary>
	/// One auto-advance step: if a later banner exists, wait cachingDelayTime seconds, spring the
	/// panel to that banner and recenter when the spring ends, which leads back to
	/// BannerDargFinished for the next step. On the last banner, or with one banner or none, the
	/// step does nothing and the carousel waits for the next drag to finish.
	/// </summary>
	private IEnumerator CarouselBanner()
	{
		List<Transform> childs = bannerDargGrid.GetChildList();
		int nextIndex = curActiveIndex + 1;
		// E.g. with three banners and index 1 centred, nextIndex 2 is valid; with index 2 centred,
		// 3 is out of range and the step ends.
		if (childs.Count > 1 && nextIndex < childs.Count)
		{
			yield return new WaitForSeconds(cachingDelayTime);
			Transform obj = childs[nextIndex];
			// Unity's bool conversion also rejects a transform destroyed during the wait, e.g. by
			// DeleteObj.
			if ((bool)obj)
			{
				// Moving the panel to minus the child's local position brings that child to the
				// panel origin; 20 is the spring strength.
				SpringPanel.Begin(bannerDarg.panel.cachedGameObject, -obj.localPosition, 20f).onFinished = delegate
				{
					centerOnChild.Recenter();
				};
			}
		}
		yield return null;
	}

	/// <summary>
	/// Creates the list entry, plus a banner and dot when is_banner parses to 1; then either starts
	/// a countdown or, for activity id 99, writes the permanent text instead.
	/// </summary>
	private UIActivityItem CreateActivitContent(LimitActivitiesInfo limitActivitiesInfo)
	{
		string value = ConfigMgr.Instance.getValue(limitActivitiesInfo.activities_id.ToString(), "is_banner", "activity_center", true);
		bool flag = int.Parse(value) == 1;
		UIActivityItem uIActivityItem = CreateActivitItem(limitActivitiesInfo);
		ActivityBase activityBase = null;
		if (flag)
		{
			activityBase = CreateBannerItem(limitActivitiesInfo, uIActivityItem.transform);
			CreateBannerSelectCircle(limitActivitiesInfo);
		}
		// Activity 99 gets no timer and so no timeDic entry, which makes DeleteObj ignore it.
		if (limitActivitiesInfo.activities_id != 99)
		{
			// The closure reads timerid when it runs, after ActivitesTimer has returned and the id
			// is assigned, so it clears its own timer.
			int timerid = -1;
			timerid = ActivitesTimer(activityBase, uIActivityItem, limitActivitiesInfo.activities_life_time, (eActivitesState)limitActivitiesInfo.activities_tate, delegate
			{
				TimerUtil.ClearTimer(timerid);
			});
			// Recorded so DeleteObj and RemoveAllTime can stop this timer.
			timeDic[(int)limitActivitiesInfo.activities_id] = timerid;
		}
		else
		{
			if (activitiItem != null)
			{
				uIActivityItem.SetPermant();
			}
			if (activityBase != null)
			{
				activityBase.SetPermant();
			}
		}
		return uIActivityItem;
	}

	private UIActivityBannerItem CreateBannerItem(LimitActivitiesInfo limitActivitiesInfo, Transform activeObj)
	{
		// On a failed clone it logs and returns null; UpdateTime's null checks then skip the
		// banner label.
		Transform transform = bannerItem.InstantiateObj();
		if (transform == null)
		{
			Log.ETag("activity", "bannerItem ins fail");
			return null;
		}
		UIUsefulTool.SetGridChild(transform, bannerDargGrid.transform, true);
		UIActivityBannerItem uIActivityBannerItem = new UIActivityBannerItem(transform);
		uIActivityBannerItem.Init(limitActivitiesInfo);
		return uIActivityBannerItem;
	}

	private void CreateBannerSelectCircle(LimitActivitiesInfo limitActivitiesInfo)
	{
		Transform transform = selectCircleItem.InstantiateObj();
		if ((bool)transform)
		{
			// The dot is named by activity id, like the banner, so BannerDargFinished can match
			// them and DeleteObj can Find it.
			transform.gameObject.name = limitActivitiesInfo.activities_id.ToString();
			UIUsefulTool.SetGridChild(transform, selectCircleGrid.transform, true);
		}
	}

	private UIActivityItem CreateActivitItem(LimitActivitiesInfo limitActivitiesInfo)
	{
		Transform transform = activitiItem.InstantiateObj();
		if (transform == null)
		{
			Log.ETag("activity", "activitiItem ins fail");
			return null;
		}
		UIActivityItem uIActivityItem = new UIActivityItem(transform);
		UIUsefulTool.SetGridChild(transform, activitiDargGrid.transform, true);
		uIActivityItem.Init(limitActivitiesInfo);
		return uIActivityItem;
	}

	/// <summary>
	/// Ignored while the banner is being dragged, so releasing a drag over an entry opens nothing.
	/// Otherwise opens the page for the configured event_type; other types open no page but still
	/// clear the marker.
	/// </summary>
	private void ItemOnClick(Transform go, LimitActivitiesInfo limitActivitiesInfo)
	{
		if (!bannerDarg.isDragging)
		{
			eActivitesType eActivitesType2 = (eActivitesType)int.Parse(ConfigMgr.Instance.getValue((int)limitActivitiesInfo.activities_id, "event_type", "activity_center"));
			if (eActivitesType2 == eActivitesType.limitActivit)
			{
				UIMgr.Instance.OpenWithObj(EUIPage.UI_Open_Limit_Activites, limitActivitiesInfo);
			}
			else if (eActivitesType2 == eActivitesType.worldBoss)
			{
				UIMgr.Instance.Open(EUIPage.UI_World_Boss);
			}
			else if (eActivitesType2 == eActivitesType.cdKey)
			{
				UIMgr.Instance.Open(EUIPage.UI_CDKey);
			}
			// Hides the new-activity marker and drops the activity from the new list, the same
			// list UIActivityItem.DoInit checks to decide whether to show the marker.
			Transform element = getElement<Transform>(go.transform, "redTips");
			element.gameObject.SetActive(false);
			LimitActivitiesData.Instance.NewLimitActivitiesDatas.RemoveAll((LimitActivitiesInfo x) => x.activities_id == limitActivitiesInfo.activities_id);
			// Once no new activities remain, the limit-activity state event is sent with value 3.
			if (LimitActivitiesData.Instance.NewLimitActivitiesDatas.Count <= 0)
			{
				EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Up_Limit_Activit_State, 3));
			}
		}
	}

	/// <summary>
	/// Only state value 4 closes the screen, through the close button's handlers; other values,
	/// including the 3 sent by ItemOnClick, are ignored here.
	/// </summary>
	private void UpActivitScoreState(CoreEvent<int> e)
	{
		int data = e.Data;
		if (data == 4)
		{
			EventDelegate.Execute(btnClose.onClick);
		}
	}

	private void ClickActivity(CoreEvent<ActivityBase> e)
	{
		// Banner and list entries both dispatch this event with themselves as data.
		ItemOnClick(e.Data.transform, e.Data.Info);
	}

	/// <summary>
	/// A deleted activity with state 0 is removed in place; any other state rebuilds all content.
	/// </summary>
	private void RefreshActivitState(CoreEvent<LimitActivitiesInfo> e)
	{
		LimitActivitiesInfo data = e.Data;
		if (data.activities_tate == 0)
		{
			DeleteObj((int)data.activities_id);
		}
		else
		{
			RemoveAllContentOrCreate();
		}
	}

	/// <summary>
	/// doing and countdown states get differently coloured NGUI text with the formatted remaining
	/// time, closed by the [-] tag; any other state leaves the label unchanged.
	/// </summary>
	private void SetActivitTimeText(UILabel activitTime, uint endTime, eActivitesState activiteState)
	{
		if ((bool)activitTime)
		{
			if (activiteState == eActivitesState.doing)
			{
				string format = I18N.T("time_event_tips_2");
				activitTime.text = "[FF2200]" + string.Format(format, UIUsefulTool.FormatTimeStr(endTime)) + "[-]";
			}
			else if (activiteState == eActivitesState.countdown)
			{
				string format2 = I18N.T("time_event_tips_1");
				activitTime.text = "[00F600]" + string.Format(format2, UIUsefulTool.FormatTimeStr(endTime)) + "[-]";
			}
		}
	}

	/// <summary>
	/// Does nothing for an id with no timer entry; otherwise stops its timer, destroys the banner,
	/// entry and dot named by that id, and lays out again a frame later.
	/// </summary>
	private void DeleteObj(int activitiesId)
	{
		if (timeDic.ContainsKey(activitiesId))
		{
			TimerUtil.ClearTimer(timeDic[activitiesId]);
			// string.Empty plus the id gives the child name set at creation.
			Transform transform = bannerDargGrid.transform.Find(string.Empty + activitiesId);
			if ((bool)transform)
			{
				transform.DestroyImmediateObj();
			}
			Transform transform2 = activitiDargGrid.transform.Find(string.Empty + activitiesId);
			if ((bool)transform2)
			{
				transform2.DestroyImmediateObj();
			}
			Transform transform3 = selectCircleGrid.transform.Find(string.Empty + activitiesId);
			if ((bool)transform3)
			{
				transform3.DestroyImmediateObj();
			}
			StartCoroutine(GridReposition());
		}
	}

	/// <summary>
	/// Writes the text once at once, then each second rewrites it and decrements the local endTime
	/// copy, returning the timer id. E.g. endTime 3 shows 3 immediately, then 3, 2 and 1 on the
	/// first three ticks; the fourth tick sees 0, calls action, which in CreateActivitContent
	/// clears this timer, and writes 0.
	/// </summary>
	private int ActivitesTimer(ActivityBase banner, ActivityBase activit, uint endTime, eActivitesState state, Action action)
	{
		int result = -1;
		UpdateTime(banner, activit, endTime, state);
		result = TimerUtil.SetTimeoutRepeat(-1, 1f, delegate
		{
			if (Mathf.Clamp(endTime, 0f, endTime) <= 0f || activit == null)
			{
				if (action != null)
				{
					action();
				}
			}
			UpdateTime(banner, activit, endTime, state);
			endTime--;
		});
		return result;
	}

	/// <summary>
	/// Updates whichever of the list entry and the banner exist; a null one is skipped.
	/// </summary>
	private void UpdateTime(ActivityBase banner, ActivityBase activit, uint endTime, eActivitesState state)
	{
		if (activit != null)
		{
			SetActivitTimeText(activit.Time, endTime, state);
		}
		if (banner != null)
		{
			SetActivitTimeText(banner.Time, endTime, state);
		}
	}

	/// <summary>
	/// Waits one frame, then lays out all three grids and resets both scroll views with the banner
	/// view hidden; resetting preActiveId makes the next recentre rescale the dots.
	/// </summary>
	private IEnumerator GridReposition()
	{
		yield return null;
		bannerDarg.gameObject.SetActive(false);
		preActiveId = 0;
		activitiDargGrid.Reposition();
		bannerDargGrid.Reposition();
		selectCircleGrid.Reposition();
		activitiDarg.ResetPosition();
		bannerDarg.ResetPosition();
		bannerDarg.gameObject.SetActive(true);
	}

	/// <summary>
	/// Parses the centred banner's name as its activity id, finds the dot with the same name and
	/// records its index, then restarts the carousel from there. Dots are rescaled only when the
	/// centred id changed: the match to 1.5, the rest to 1. E.g. centring id 7 among dots 5, 7, 9
	/// gives index 1 and enlarges the middle dot.
	/// </summary>
	private void BannerDargFinished()
	{
		List<Transform> childList = selectCircleGrid.GetChildList();
		curActiveId = int.Parse(bannerDarg.centerOnChild.centeredObject.name);
		for (int i = 0; i < childList.Count; i++)
		{
			if (curActiveId == int.Parse(childList[i].name))
			{
				curActiveIndex = i;
			}
		}
		// Stop before start, so at most one carousel step runs at a time.
		StopCoroutine("CarouselBanner");
		StartCoroutine("CarouselBanner");
		if (preActiveId != curActiveId)
		{
			for (int j = 0; j < childList.Count; j++)
			{
				childList[j].transform.localScale = ((curActiveId != int.Parse(childList[j].name)) ? new Vector3(1f, 1f, 1f) : new Vector3(1.5f, 1.5f, 1f));
			}
			preActiveId = curActiveId;
		}
	}

	/// <summary>
	/// Used on teardown and before every full rebuild.
	/// </summary>
	private void RemoveAllTime()
	{
		foreach (KeyValuePair<int, int> item in timeDic)
		{
			TimerUtil.ClearTimer(item.Value);
		}
		timeDic.Clear();
	}
}
