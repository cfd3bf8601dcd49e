/*
 * List entry for one activity: the constructor finds its labels, new-activity marker and icon, and
 * DoInit sets the localised name and small icon and shows the marker only while the activity is in
 * the new list.
 */
using proto.new_message;
using UnityEngine;

public class UIActivityItem : ActivityBase
{
	private UILabel lblname;

	private Transform redTips;

	private UISprite sprItem;

	private UISprite ico;

	public UIActivityItem(Transform trans)
		: base(trans)
	{
		lblname = GetElement<UILabel>("lbl_name");
		time = GetElement<UILabel>("lbl_time");
		redTips = GetChild("redTips");
		sprItem = trans.GetComponent<UISprite>();
		ico = GetElement<UISprite>("Icon");
	}

	protected override void DoInit(LimitActivitiesInfo info)
	{
		lblname.text = I18N.T(ConfigMgr.Instance.getValue((int)info.activities_id, "event_word_key", "activity_center"));
		// The centre's click handler removes the activity from this list and hides the marker.
		bool flag = LimitActivitiesData.Instance.NewLimitActivitiesDatas.Find((LimitActivitiesInfo x) => x.activities_id == info.activities_id) != null;
		Log.I("activity", "showTips {0} actId {1}", flag, info.activities_id);
		redTips.gameObject.SetActive(flag);
		ico.spriteName = ConfigMgr.Instance.getValue((int)info.activities_id, "pic_small", "activity_center");
	}

	public void CountDown()
	{
	}
}
