// Stands in for NGUI's TweenVolume: tweens the volume of the AudioSource on its object.
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class TweenVolume : UITweener
{
	public float from = 1f;
	public float to = 1f;

	AudioSource mSource;

	public float value
	{
		get
		{
			if (mSource == null) mSource = GetComponent<AudioSource>();
			return mSource != null ? mSource.volume : 0f;
		}
		set
		{
			if (mSource == null) mSource = GetComponent<AudioSource>();
			if (mSource != null) mSource.volume = value;
		}
	}

	protected override void OnUpdate (float factor, bool isFinished)
	{
		value = from * (1f - factor) + to * factor;
		if (mSource != null) mSource.enabled = (mSource.volume > 0.01f);
	}

	static public TweenVolume Begin (GameObject go, float duration, float targetVolume)
	{
		TweenVolume comp = UITweener.Begin<TweenVolume>(go, duration);
		comp.from = comp.value;
		comp.to = targetVolume;
		return comp;
	}
}
