/*
 * Drives one hero skill panel. Awake finds its labels and buttons by child path, hooks the button
 * clicks and subscribes to two EventSysteam events; OnDestroy unsubscribes from those events.
 * SetInfo reads the skill's icon, name, description and data from the hero_skill table and fills
 * in the current and next-level text. Button clicks raise change or add-point events. UptateSkill
 * refreshes the panel when HeroMgr.CurSend_SkillPos equals this panel's slot. Level 20 acts as the
 * cap: the add button is disabled and the next-level line shows fixed text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroSkillEle : MonoBehaviour
{
	/// <summary>
	/// Slot key taken from the pair passed to SetInfo; update events are matched against it.
	/// </summary>
	int _sKillPos;
	int _skillId;
	int _skillLv;

	UISprite _skillIcon;
	UILabel _lblSkillLv;
	UILabel _skillName;

	UILabel _curInfoTitle;
	UILabel _curInfo;
	UILabel _nexInfoTitle;
	UILabel _nexInfo;

	UILabel _changeLable;
	UILabel _addPiont;

	UIButton _changeButton;
	UIButton _addButton;

	protected void Awake()
	{
		_skillIcon = transform.Find("IconGroup/Icon").gameObject.GetComponent<UISprite>();
		_lblSkillLv = transform.Find("IconGroup/NumGroup/Num").gameObject.GetComponent<UILabel>();
		_skillName = transform.Find("IconGroup/Label").gameObject.GetComponent<UILabel>();

		_curInfoTitle = transform.Find("InfoGroup/CurrentGroup/Name_bg").gameObject.GetComponent<UILabel>();
		_curInfo = transform.Find("InfoGroup/CurrentGroup/Name").gameObject.GetComponent<UILabel>();
		_nexInfoTitle = transform.Find("InfoGroup/NextGroup/Name_bg").gameObject.GetComponent<UILabel>();
		_nexInfo = transform.Find("InfoGroup/NextGroup/Name").gameObject.GetComponent<UILabel>();

		_changeButton = transform.Find("ChangeButton").gameObject.GetComponent<UIButton>();
		_addButton = transform.Find("AddPointButton").gameObject.GetComponent<UIButton>();

		_changeLable = transform.Find("ChangeButton/Label").gameObject.GetComponent<UILabel>();
		_addPiont = transform.Find("AddPointButton/Label").gameObject.GetComponent<UILabel>();

		_changeLable.text = I18N.T("hero_skill_key_8");
		_addPiont.text = I18N.T("hero_skill_key_9");

		UIEventListener.Get(_changeButton.gameObject).onClick = ChangeButtonFunc;
		UIEventListener.Get(_addButton.gameObject).onClick = AddButtonFunc;

		// Each subscription must be removed in OnDestroy, or the events go on calling this
		// component after it is destroyed.
		EventSysteam.UptateSkill += UptateSkillLv;
		EventSysteam.Res_skillPointButton += Res_skillPointButtonFunc;
	}

	public void SetInfo(KeyValuePair<int, HeroMgr.skillStruct> kvSkill)
	{
		_skillId = kvSkill.Value.skillID;
		_sKillPos = kvSkill.Key;

		Dictionary<string, string> infoSkill = ConfigMgr.Instance.CheckLine(kvSkill.Value.skillID, "hero_skill", new string[]{"icon", "name", "des", "data"});

		if (null != infoSkill) {
			string icon = infoSkill["icon"];
			string name = I18N.T(infoSkill["name"]);

			// Adds this skill's points to HeroMgr's running total on every call, including the
			// refreshes from UptateSkillLv.
			HeroMgr.Instance.skillNumAll += kvSkill.Value.skillPoint;
			int lv = kvSkill.Value.skillPoint;
			SetEleShow(icon, lv, name);						//set ele show

			string skillDesc = I18N.T(infoSkill["des"]);
			string data = infoSkill["data"];
			Log.DTag(this.GetType().Name, "data:{0}", data);
			// Example: data "125" gives a rate of 1.25, so at level 2 the current factor is 2.5
			// and the next is 3.75. Data that is not an integer makes Parse throw.
			double factorRate = System.Int32.Parse( data )/100.0f;
			double currentFactor = System.Math.Round(factorRate * lv,2);
			// The description text must contain a {0} slot to receive the formatted factor.
			string currentSkillDesc = string.Format(skillDesc,StringExtend.TrimEndDotZero(currentFactor.ToString()));
			Log.DTag("hero","currentSkillDesc:{0}",currentSkillDesc);
			double nextFactor = System.Math.Round(currentFactor+ factorRate,2);
			string nextSkillDesc = string.Format(skillDesc,StringExtend.TrimEndDotZero(nextFactor.ToString()));
			Log.DTag("hero","nextSkillDesc:{0}",nextSkillDesc);
			SetSkillInfoShow(I18N.T("union_83"), currentSkillDesc, I18N.T("union_84"), nextSkillDesc, lv);

		}
	}

	protected void OnDestroy()
	{
		EventSysteam.UptateSkill -= UptateSkillLv;
		EventSysteam.Res_skillPointButton -= Res_skillPointButtonFunc;
	}

	void UptateSkillLv()
	{
		if (HeroMgr.Instance.CurSend_SkillPos == _sKillPos) {
			// Looks the skill up by current hero and slot, so both keys must exist in
			// skillGroupByHeroID.
			HeroMgr.skillStruct tempSkillStruct = HeroMgr.Instance.skillGroupByHeroID[HeroMgr.Instance.CurrentHeroID][_sKillPos];

			SetInfo(new KeyValuePair<int, HeroMgr.skillStruct>(_sKillPos, tempSkillStruct));

			// Below the level-20 cap, turns the add button back on after a point has been applied.
			if (tempSkillStruct.skillPoint < 20)
				_addButton.isEnabled = true;
		}
	}

	void ChangeButtonFunc()
	{
		EventSysteam.RaiseHeroSkillChange(_skillId,_sKillPos);
	}
	void Res_skillPointButtonFunc()
	{
		// Uses the level from the last SetEleShow call to turn back on the collider that
		// AddButtonFunc switched off.
		if (_skillLv < 20)
			_addButton.transform.collider.enabled = true;
	}

	void AddButtonFunc()
	{
		// Disabling the collider first blocks repeat clicks until Res_skillPointButton arrives or
		// the no-points branch below turns it back on.
		_addButton.transform.collider.enabled = false;

		if (HeroMgr.Instance.addPointNum > 0) {
		
			EventSysteam.RaiseHeroSkillAddPoint(_sKillPos);
		}
		else {
			string tipStr = I18N.T("hero_skill_key_7");
			UIMgr.Instance.AddMainUINotify(tipStr,false);
			_addButton.transform.collider.enabled = true;
		}
	}

	void SetEleShow(string icon, int lv, string name)
	{
		_skillIcon.spriteName = icon;
		_lblSkillLv.text = lv + string.Empty;
		_skillLv = lv;

		if (_skillLv == 20)
		{
			_addButton.isEnabled = false;
		}

		_skillName.text = name;
	}

	void SetSkillInfoShow(string curTitle, string curInfo, string nextTitle, string nextInfo, int mLv)
	{
		_curInfoTitle.text = curTitle;
		_curInfo.text = curInfo;
		_nexInfoTitle.text = nextTitle;

		// At the cap, a fixed localized text replaces the next-level description.
		if (mLv == 20)
			_nexInfo.text = I18N.T("build_info_12");
		else
			_nexInfo.text = nextInfo;
	}

}
