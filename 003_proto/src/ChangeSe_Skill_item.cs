/*
 * Turns a click anywhere on this object into a skill-change selection event that carries its
 * public skillID.
 */
using UnityEngine;

public class ChangeSe_Skill_item : MonoBehaviour {
	public int skillID;
	public UISprite Icon;
	public UISprite Hight;
	public UISprite CurSkillState;

	void Awake ()
	{
		UIEventListener.Get(transform).onClick = ItemOnClick;
	}

	void ItemOnClick ()
	{
		EventSysteam.RaiseskillChange_ItemSele (skillID);
	}
	

}
