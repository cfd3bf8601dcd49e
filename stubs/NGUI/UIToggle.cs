// Stands in for NGUI's UIToggle: a checkbox or radio button. A click flips it; turning one of a group on
// turns the others of the group off; onChange runs with UIToggle.current set.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	static public List<UIToggle> list = new List<UIToggle>();
	static public UIToggle current;

	public int group = 0;
	public UIWidget activeSprite;
	public bool startsActive = false;
	public bool optionCanBeNone = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	/// <summary>Whether the last press was held for a second or longer (the game's addition).</summary>
	[System.NonSerialized] public bool LongPressed = false;

	[System.NonSerialized] bool mIsActive = true;
	[System.NonSerialized] float mPressTime = 0f;
	[System.NonSerialized] bool mStarted = false;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			else if (group == 0 || value || optionCanBeNone || !mStarted) Set(value);
		}
	}

	void OnEnable () { list.Add(this); }
	void OnDisable () { list.Remove(this); }

	void Start ()
	{
		if (mStarted) return;
		mIsActive = !startsActive;
		mStarted = true;
		Set(startsActive);
	}

	void OnPress (bool isPressed)
	{
		if (isPressed)
		{
			mPressTime = Time.unscaledTime;
			LongPressed = false;
		}
		else LongPressed = Time.unscaledTime - mPressTime >= 1f;
	}

	void OnClick ()
	{
		if (enabled) value = !value;
	}

	public void Set (bool state)
	{
		if (!mStarted)
		{
			mIsActive = state;
			startsActive = state;
			if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
		}
		else if (mIsActive != state)
		{
			// Uncheck the other toggles of the group
			if (group != 0 && state)
			{
				for (int i = 0, imax = list.Count; i < imax; )
				{
					UIToggle cb = list[i];
					if (cb != this && cb.group == group) cb.Set(false);
					if (list.Count != imax)
					{
						imax = list.Count;
						i = 0;
					}
					else ++i;
				}
			}

			mIsActive = state;
			if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;

			if (current == null)
			{
				UIToggle tog = current;
				current = this;
				try { EventDelegate.Execute(onChange); }
				finally { current = tog; }
			}
		}
	}
}
