// Stands in for NGUI's TypewriterEffect (with the game's start Delay): after Delay seconds the label's
// text appears charsPerSecond, then onFinished runs.
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class TypewriterEffect : MonoBehaviour
{
	static public TypewriterEffect current;

	public int charsPerSecond = 20;
	public float Delay = 0f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	UILabel mLabel;
	string mFullText = "";
	int mCurrentOffset = 0;
	float mNextChar = 0f;
	bool mReset = true;
	bool mActive = false;

	public bool isActive { get { return mActive; } }

	public void ResetToBeginning ()
	{
		mReset = true;
		mActive = true;
		mNextChar = 0f;
		mCurrentOffset = 0;
	}

	void OnEnable ()
	{
		mReset = true;
		mActive = true;
	}

	void Update ()
	{
		if (!mActive) return;
		if (mReset)
		{
			mCurrentOffset = 0;
			mReset = false;
			mLabel = GetComponent<UILabel>();
			mFullText = mLabel.text;
			mLabel.text = "";
			mNextChar = Time.time + Delay;
		}

		// Time.time halts at timeScale 0, unlike the RealTime that NGUI's effect uses, and every
		// character waits the same 1/charsPerSecond here, with no delayOnPeriod or delayOnNewLine
		// pause.
		while (mCurrentOffset < mFullText.Length && mNextChar <= Time.time)
		{
			int skip = NGUIText.ParseSymbol(mFullText, mCurrentOffset);
			mCurrentOffset += skip > 0 ? skip : 1;
			mNextChar += 1f / Mathf.Max(1, charsPerSecond);
			mLabel.text = mFullText.Substring(0, mCurrentOffset);
		}

		if (mCurrentOffset >= mFullText.Length)
		{
			mLabel.text = mFullText;
			mActive = false;
			current = this;
			try { EventDelegate.Execute(onFinished); }
			finally { current = null; }
		}
	}
}
