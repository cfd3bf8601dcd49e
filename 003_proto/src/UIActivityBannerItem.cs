/*
 * Banner entry for one activity: the constructor finds its name, description and time labels and
 * its own sprite, and DoInit fills the localised name and description and the large picture, all
 * looked up by activity id.
 */
using proto.new_message;
using UnityEngine;

public class UIActivityBannerItem : ActivityBase
{
	private UILabel lblname;

	private UILabel desc;

	private UISprite sprItem;

	public UIActivityBannerItem(Transform trans)
		: base(trans)
	{
		lblname = GetElement<UILabel>("lbl_name");
		desc = GetElement<UILabel>("lbl_desc");
		time = GetElement<UILabel>("lbl_time");
		sprItem = trans.GetComponent<UISprite>();
	}

	protected override void DoInit(LimitActivitiesInfo info)
	{
		lblname.text = I18N.T(ConfigMgr.Instance.getValue((int)info.activities_id, "event_word_key", "activity_center"));
		desc.text = I18N.T(ConfigMgr.Instance.getValue((int)info.activities_id, "event_description_key", "activity_center"));
		sprItem.spriteName = ConfigMgr.Instance.getValue((int)info.activities_id, "pic_large", "activity_center");
	}
}
