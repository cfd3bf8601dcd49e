/*
 * Shared base for activity list and banner entries: Init stores the info, names the transform by
 * activity id so the centre can Find it, routes clicks to an item-clicked event, then calls the
 * subclass's DoInit.
 */
using proto.new_message;
using UnityEngine;

public abstract class ActivityBase : UiComponent
{
	private LimitActivitiesInfo _info;

	protected UILabel time;

	public LimitActivitiesInfo Info => _info;

	public UILabel Time => time;

	protected ActivityBase(Transform trans)
		: base(trans)
	{
	}

	public void Init(LimitActivitiesInfo info)
	{
		_info = info;
		base.Trans.name = info.activities_id.ToString();
		UIEventListener.Get(base.Trans).onClick = ItemOnClick;
		DoInit(info);
	}

	private void ItemOnClick()
	{
		EventMgr.Instance.DispatchEvent(new CoreEvent<ActivityBase>(ECoreEventType.EID_ActivityItemClicked, this));
	}

	public void SetPermant()
	{
		time.text = $"[{"FF2200"}]{I18N.T("activity_jihuoma_01")}[-]";
	}

	protected abstract void DoInit(LimitActivitiesInfo info);
}
