// Stands in for NGUI's UIPlayTween: plays the tweens of its target (and its children) of the same tween
// group; onFinished runs once all of them have finished.
using System.Collections.Generic;
using UnityEngine;
using AnimationOrTween;

public class UIPlayTween : MonoBehaviour
{
	static public UIPlayTween current;

	public GameObject tweenTarget;
	public int tweenGroup = 0;
	public Trigger trigger = Trigger.OnClick;
	public Direction playDirection = Direction.Forward;
	public bool resetOnPlay = false;
	public bool resetIfDisabled = false;
	public bool includeChildren = false;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	UITweener[] mTweens;
	int mActive = 0;

	void Awake ()
	{
		if (tweenTarget == null) tweenTarget = gameObject;
	}

	/// <summary>
	/// Only the click trigger is handled here; NGUI's UIPlayTween also plays on hover, press,
	/// select, toggle and its other triggers, which do nothing in this stub.
	/// </summary>
	void OnClick ()
	{
		if (enabled && trigger == Trigger.OnClick) Play(true);
	}

	public void Play (bool forward)
	{
		mActive = 0;
		GameObject go = (tweenTarget == null) ? gameObject : tweenTarget;
		if (!NGUITools.GetActive(go)) return;

		mTweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();
		if (mTweens.Length == 0)
		{
			RunFinished();
			return;
		}

		if (playDirection == Direction.Reverse) forward = !forward;
		for (int i = 0; i < mTweens.Length; ++i)
		{
			UITweener tw = mTweens[i];
			if (tw.tweenGroup != tweenGroup) continue;
			++mActive;
			EventDelegate.Add(tw.onFinished, OnFinished, true);
			if (playDirection == Direction.Toggle)
			{
				tw.Toggle();
			}
			else
			{
				if (resetOnPlay || (resetIfDisabled && !tw.enabled))
				{
					tw.Play(forward);
					tw.ResetToBeginning();
				}
				tw.Play(forward);
			}
		}
	}

	void OnFinished ()
	{
		if (--mActive == 0) RunFinished();
	}

	void RunFinished ()
	{
		if (current == null)
		{
			current = this;
			try { EventDelegate.Execute(onFinished); }
			finally { current = null; }
		}
	}
}
