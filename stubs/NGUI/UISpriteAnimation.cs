// Stands in for NGUI's UISpriteAnimation: cycles the sprite through the atlas' sprites whose names start
// with namePrefix, framesPerSecond. PixSnap (the game's addition) makes the sprite pixel-perfect per frame.
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	public string namePrefix = "";
	public bool loop = true;
	public bool PixSnap = true;

	protected UISprite mSprite;
	protected float mDelta = 0f;
	protected int mIndex = 0;
	protected bool mActive = true;
	protected string mPrefix;
	protected List<string> mSpriteNames = new List<string>();

	public bool isPlaying { get { return mActive; } }

	protected virtual void Start () { RebuildSpriteList(); }

	protected virtual void Update ()
	{
		if (mPrefix != namePrefix) RebuildSpriteList();
		if (!mActive || mSpriteNames.Count < 2 || framesPerSecond <= 0) return;
		mDelta += Time.deltaTime;
		float rate = 1f / framesPerSecond;
		// This stub catches up on every frame the elapsed time covers within one Update, where
		// NGUI's UISpriteAnimation advances at most one frame per Update.
		while (rate < mDelta)
		{
			mDelta = (rate > 0f) ? mDelta - rate : 0f;
			if (++mIndex >= mSpriteNames.Count)
			{
				mIndex = 0;
				mActive = loop;
			}
			if (mActive)
			{
				mSprite.spriteName = mSpriteNames[mIndex];
				if (PixSnap) mSprite.MakePixelPerfect();
			}
		}
	}

	public void RebuildSpriteList ()
	{
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		mPrefix = namePrefix;
		mSpriteNames.Clear();
		if (mSprite != null && mSprite.atlas != null)
		{
			List<UISpriteData> sprites = mSprite.atlas.spriteList;
			for (int i = 0; i < sprites.Count; ++i)
			{
				UISpriteData sprite = sprites[i];
				if (string.IsNullOrEmpty(namePrefix) || sprite.name.StartsWith(namePrefix)) mSpriteNames.Add(sprite.name);
			}
			mSpriteNames.Sort();
		}
	}

	public void Play () { mActive = true; }
	public void Pause () { mActive = false; }

	public void ResetToBeginning ()
	{
		mActive = true;
		mIndex = 0;
		if (mSprite != null && mSpriteNames.Count > 0)
		{
			mSprite.spriteName = mSpriteNames[mIndex];
			if (PixSnap) mSprite.MakePixelPerfect();
		}
	}
}
