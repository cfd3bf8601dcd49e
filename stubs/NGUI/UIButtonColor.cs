// Stands in for NGUI's UIButtonColor: the button states and the colour each gives its target widget
// (set at once: no colour tween runs).
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled,
	}

	public GameObject tweenTarget;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.grey;
	public float duration = 0.2f;

	protected Color mStartingColor;
	protected State mState = State.Normal;
	protected bool mInitDone = false;
	protected UIWidget mWidget;

	public State state
	{
		get { return mState; }
		set { SetState(value, false); }
	}

	public Color defaultColor
	{
		get
		{
			if (!mInitDone) OnInit();
			return mStartingColor;
		}
		set
		{
			if (!mInitDone) OnInit();
			mStartingColor = value;
			if (mState == State.Normal) SetColor(value);
		}
	}

	public virtual bool isEnabled
	{
		get { return enabled; }
		set { enabled = value; }
	}

	protected virtual void Awake ()
	{
		if (tweenTarget == null) tweenTarget = gameObject;
		if (!mInitDone) OnInit();
	}

	protected virtual void OnInit ()
	{
		mInitDone = true;
		mWidget = NGUITools.Existing<UIWidget>(tweenTarget);
		// Only a UIWidget's colour is read; when the target has no widget, NGUI's UIButtonColor
		// falls back to a Renderer's material colour or a Light's colour.
		if (mWidget != null) mStartingColor = mWidget.color;
	}

	protected virtual void OnEnable ()
	{
		if (mInitDone && isEnabled) SetState(State.Normal, true);
	}

	protected virtual void OnPress (bool isPressed)
	{
		if (isEnabled) SetState(isPressed ? State.Pressed : State.Normal, false);
	}

	protected virtual void OnHover (bool isOver)
	{
		if (isEnabled) SetState(isOver ? State.Hover : State.Normal, false);
	}

	public virtual void SetState (State state, bool instant)
	{
		if (!mInitDone) OnInit();
		if (mState == state && !instant) return;
		mState = state;
		switch (state)
		{
			case State.Hover: SetColor(hover); break;
			case State.Pressed: SetColor(pressed); break;
			case State.Disabled: SetColor(disabledColor); break;
			default: SetColor(mStartingColor); break;
		}
	}

	void SetColor (Color c)
	{
		// The colour is set at once even when instant is false, so duration is never used; NGUI
		// tweens the colour over duration with TweenColor.
		if (mWidget != null && tweenTarget != null) mWidget.color = c;
	}
}
