// Stands in for NGUI's UISprite: keeps its atlas, sprite name and fill amount (nothing is drawn).
using UnityEngine;

public class UISprite : UIWidget
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;
	[SerializeField] float mFillAmount = 1f;

	UISpriteData mSprite;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set
		{
			mAtlas = value;
			mSprite = null;
		}
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set
		{
			mSpriteName = value;
			mSprite = null;
		}
	}

	public float fillAmount
	{
		get { return mFillAmount; }
		set
		{
			mFillAmount = Mathf.Clamp01(value);
		}
	}

	public float pixelSize { get { return mAtlas != null ? mAtlas.pixelSize : 1f; } }

	public override Material material
	{
		get { return mAtlas != null ? mAtlas.spriteMaterial : null; }
		set { }
	}

	/// <summary>The sprite's data in its atlas. Art that isn't there (no atlas, or a name the atlas lacks)
	/// is a blank sprite of the widget's current size, as any missing asset is a blank placeholder.</summary>
	public UISpriteData GetAtlasSprite ()
	{
		if (mSprite != null && mSprite.name == mSpriteName) return mSprite;
		mSprite = mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
		if (mSprite == null)
		{
			mSprite = new UISpriteData();
			mSprite.name = mSpriteName;
			mSprite.width = mWidth;
			mSprite.height = mHeight;
		}
		return mSprite;
	}

	/// <summary>Takes the size of its sprite (with padding), times the atlas' pixel size.</summary>
	public override void MakePixelPerfect ()
	{
		base.MakePixelPerfect();
		UISpriteData sp = GetAtlasSprite();
		int w = Mathf.RoundToInt(pixelSize * (sp.width + sp.paddingLeft + sp.paddingRight));
		int h = Mathf.RoundToInt(pixelSize * (sp.height + sp.paddingTop + sp.paddingBottom));
		if ((w & 1) == 1) ++w;
		if ((h & 1) == 1) ++h;
		width = w;
		height = h;
	}
}
