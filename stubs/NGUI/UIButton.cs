// Stands in for NGUI's UIButton: on click (the OnClick message) it runs its onClick list; its state
// picks the target sprite's name.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
	static public UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	[SerializeField] protected string mNormalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;

	[System.NonSerialized] protected UISprite mSprite;

	/// <summary>Enabled while the component is and its collider (if it has one) is.</summary>
	public override bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = NGUITools.Existing<Collider>(gameObject);
			// With no Collider, this stub counts the button as enabled and never checks a
			// Collider2D; NGUI's UIButton reports false unless an enabled Collider or Collider2D
			// is present.
			return col == null || col.enabled;
		}
		set
		{
			if (isEnabled == value) return;
			Collider col = NGUITools.Existing<Collider>(gameObject);
			if (col != null)
			{
				col.enabled = value;
				UIButton[] buttons = GetComponents<UIButton>();
				foreach (UIButton btn in buttons) btn.SetState(value ? State.Normal : State.Disabled, false);
			}
			else enabled = value;
		}
	}

	public string normalSprite
	{
		get
		{
			if (!mInitDone) OnInit();
			return mNormalSprite;
		}
		set
		{
			if (!mInitDone) OnInit();
			mNormalSprite = value;
			if (mState == State.Normal) SetSprite(value);
		}
	}

	protected override void OnInit ()
	{
		base.OnInit();
		mSprite = mWidget as UISprite;
		if (mSprite != null && string.IsNullOrEmpty(mNormalSprite)) mNormalSprite = mSprite.spriteName;
	}

	protected override void OnEnable ()
	{
		if (!mInitDone) OnInit();
		SetState(isEnabled ? State.Normal : State.Disabled, true);
	}

	protected virtual void OnClick ()
	{
		// NGUI also ignores right and middle mouse clicks here; this stub runs onClick for every
		// OnClick message while the button is enabled.
		if (current == null && isEnabled)
		{
			current = this;
			try { EventDelegate.Execute(onClick); }
			finally { current = null; }
		}
	}

	public override void SetState (State state, bool instant)
	{
		base.SetState(state, instant);
		switch (state)
		{
			case State.Normal: SetSprite(mNormalSprite); break;
			case State.Hover: SetSprite(string.IsNullOrEmpty(hoverSprite) ? mNormalSprite : hoverSprite); break;
			case State.Pressed: SetSprite(string.IsNullOrEmpty(pressedSprite) ? mNormalSprite : pressedSprite); break;
			case State.Disabled: SetSprite(string.IsNullOrEmpty(disabledSprite) ? mNormalSprite : disabledSprite); break;
		}
	}

	protected void SetSprite (string sp)
	{
		if (mSprite != null && !string.IsNullOrEmpty(sp) && mSprite.spriteName != sp) mSprite.spriteName = sp;
	}
}
