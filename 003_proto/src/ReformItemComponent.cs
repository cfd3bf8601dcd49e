/*
 * Drives one reform slot row. The constructor looks up its labels, icon, effect and button under
 * the given transform and wires the button. Init then fills them from a list of SystemData and a
 * ReformItemComArg: it picks the entry to show, builds the title, icon and description from the
 * policies config, and either shows the button or starts a per-second countdown in the timer
 * label. The countdown handle is kept in _domesticTime so that a later Init can cancel the old
 * timer before it starts a new one. Button clicks are passed on through OnClickBtn, with this
 * instance as the argument.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ReformItemComponent{
	private readonly UILabel _domestic;
	private readonly UISprite _domesticIcon;
	private readonly UILabel _domesticDes;
	private readonly UIButton _btnDomestic;
	private readonly UILabel _domesticTimer;
	private readonly Transform _domesticFx;

	private readonly GameObjectEvent _event = new GameObjectEvent();

	/// <summary>
	/// Set by the owner before the button is clicked; without it ClickBtn only logs an error.
	/// </summary>
	public Action<ReformItemComponent> OnClickBtn;

	/// <param name="trans">容器</param>
	/// <param name="type">此参数已不用 2017年4月13日14:24:47 --- 奖励列表</param>
	public ReformItemComponent(Transform trans, int type){

		// All paths below are relative to trans, so the prefab under it must keep this child
		// layout.
		GameObjectFinder finder = new GameObjectFinder(trans);

		_domestic = finder.GetElement<UILabel>("Top/Lbl");
		_domesticIcon = finder.GetElement<UISprite>("Icon_mid/Icon_picture");
		_domesticFx = finder.GetElement<Transform>("Icon_mid/FX_UI021");
        _domesticDes = finder.GetElement<UILabel>("Lbl_info/Lbl");
		_btnDomestic = finder.GetElement<UIButton>("Btn_l");
		_domesticTimer = finder.GetElement<UILabel> ("Lbl");

		_event.SetButtonClickEvent(_btnDomestic, ClickBtn);
	}

	public bool Init(List<SystemData> systemData, ReformItemComArg arg) {

		bool result = false;

		// The timer label and the button are exclusive: a positive Time shows the countdown, and
		// zero or a negative Time shows the button.
		_domesticTimer.gameObject.SetActive(arg.Time > 0);
		_btnDomestic.gameObject.SetActive(arg.Time <= 0);


		// With no entries the icon is hidden and the description cleared; the title keeps whatever
		// text it had before.
		if (systemData == null || systemData.Count == 0) {
			_domesticIcon.transform.SetActive(false);
			_domesticDes.SetText(string.Empty);
		} else {
			SystemData data = default(SystemData);
			// Prefers the first entry with system_active 1 and falls back to the first with 2; if
			// neither exists, data stays default(SystemData).
			int index = systemData.FindIndex (x => {return x.system_active == 1;});
			if (index != -1) {
				data = systemData [index];
			} else {
				index = systemData.FindIndex (x => {return x.system_active == 2;});
				if (index != -1) {
					data = systemData[index];
				}
			}
				
			UiLabelText dsc = new UiLabelText ();

            dsc.AddSegment(string.Format(I18N.T("system_4"), string.Empty), "FBFFC9");
            _domesticDes.color = Color.white;
			// A system_id of zero or less means no policy is chosen: the title and description get
			// the map_3 text, the icon comes from arg.Icon and the effect is hidden.
			if (data.system_id <= 0) {
				_domestic.text = string.Format (I18N.T (arg.KeyTitle), I18N.T ("map_3"));

				_domesticIcon.spriteName = arg.Icon ;
				_domesticIcon.transform.SetActive (true);
                _domesticFx.SetActive(false);
                dsc.AddSegment(I18N.T("map_3"), "FBFFC9");
			} else {
				// Looks up the policies row by id. If the row is missing, the title is left as it
				// was and the icon hidden, but the effect is still shown and the description
				// lookup still runs.
				Dictionary<string, string> policies = ConfigMgr.Instance.getLine (data.system_id + "", "policies");
				if (policies != null) {
					_domestic.text = string.Format (I18N.T (arg.KeyTitle), I18N.T (policies ["key_1"]));

					_domesticIcon.spriteName = policies ["icon"];
					_domesticIcon.transform.SetActive (true);
				} else {
					_domesticIcon.transform.SetActive (false);
				}
                _domesticFx.SetActive(true);
                dsc.AddSegment(string.Format("\n{0}", I18N.T(ConfigMgr.Instance.getValue(data.system_id, "key_description", "policies"))));
            }
            _domesticDes.SetText(dsc);
			if (arg.Time > 0 ) {
				
				// Cancels the countdown from an earlier Init so that two timers never write to the
				// same label.
				if(_domesticTime != -1)
				{
					TimerMgr.Instance.RemoveTimer(_domesticTime);
				}
				// Copied into a local that the closure decrements, so each countdown owns its own
				// remaining value.
				int reformMilitary = arg.Time;

				// Ticks once per second counting down from arg.Time, e.g. 3 shows 3, 2, 1, 0 and
				// then stops; it also stops once the label object is destroyed or the handle goes
				// negative.
				_domesticTime = TimerMgr.Instance.AddTimer(()=>{
					
					if(_domesticTime < 0 || !_domesticTimer || reformMilitary < 0)
					{
						if (_domesticTimer) {
							_domesticTimer.gameObject.SetActive (false);
							_btnDomestic.gameObject.SetActive (true);
						}
						return false;
					}
					
					_domesticTimer.text = UIUsefulTool.FormatTimeStr(reformMilitary);
					reformMilitary--;
					return true;
				},0f,1);
			}
		}

		return result;
	}


	/// <summary>
	/// Handle of the running countdown; -1 means none has been started yet.
	/// </summary>
	int _domesticTime = -1;
	void ClickBtn() {
		if (OnClickBtn != null)
			OnClickBtn (this);
		else
			Log.ETag ("reform", "please set OnClickBtn");
	}
}
