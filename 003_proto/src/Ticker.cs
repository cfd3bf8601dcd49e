/*
 * Adds up frame time, and Count returns true and restarts from zero when the given seconds pass.
 */
using UnityEngine;

public class Ticker {
	private float mTime;
	
	public bool Count(float time)
	{
		mTime += Time.deltaTime;
		if (mTime >= time)
		{
			mTime = 0;
			return true;
		}
		return false;
	}
	
	public void Reset()
	{
		mTime = 0;
	}
	
}
