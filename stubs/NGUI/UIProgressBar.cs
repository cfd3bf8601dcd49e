// Stands in for NGUI's UIProgressBar: a 0..1 value (snapped to numberOfSteps), onChange with
// UIProgressBar.current set; the foreground sprite's fill amount follows the value.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	static public UIProgressBar current;

	public UIWidget foregroundWidget;
	public UIWidget backgroundWidget;
	public int numberOfSteps = 0;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected float mValue = 1f;

	public float value
	{
		get
		{
			if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return mValue;
		}
		set
		{
			float val = Mathf.Clamp01(value);
			if (mValue == val) return;
			float before = this.value;
			mValue = val;
			if (before != this.value)
			{
				ForceUpdate();
				if (current == null && NGUITools.GetActive(this) && EventDelegate.IsValid(onChange))
				{
					current = this;
					try { EventDelegate.Execute(onChange); }
					finally { current = null; }
				}
			}
		}
	}

	public float alpha
	{
		get
		{
			if (foregroundWidget != null) return foregroundWidget.alpha;
			if (backgroundWidget != null) return backgroundWidget.alpha;
			return 1f;
		}
		set
		{
			if (foregroundWidget != null) foregroundWidget.alpha = value;
			if (backgroundWidget != null) backgroundWidget.alpha = value;
		}
	}

	public virtual void ForceUpdate ()
	{
		// Only a sprite foreground follows the value, through its fill amount; NGUI's
		// UIProgressBar also resizes other foreground widgets along the fill direction and moves
		// the thumb, which this stub does not.
		UISprite sprite = foregroundWidget as UISprite;
		if (sprite != null) sprite.fillAmount = value;
	}

	// As NGUI's: the listeners hear the starting value once.
	protected virtual void Start ()
	{
		if (current == null && EventDelegate.IsValid(onChange))
		{
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = null; }
		}
		ForceUpdate();
	}
}
