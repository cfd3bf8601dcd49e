// Stands in for NGUI's UITexture: a widget that keeps its texture and material (nothing is drawn).
using UnityEngine;

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;
	[SerializeField] Material mMat;

	public override Texture mainTexture
	{
		get { return mTexture != null ? mTexture : (mMat != null ? mMat.mainTexture : null); }
		set { mTexture = value; }
	}

	/// <summary>The material set on the widget; one that isn't there (the prefab's data is missing) is a blank
	/// placeholder material, as any missing asset is.</summary>
	public override Material material
	{
		get { if (mMat == null) mMat = new Material(Shader.Find("Unlit/Transparent Colored")); return mMat; }
		set { mMat = value; }
	}

	public override void MakePixelPerfect ()
	{
		base.MakePixelPerfect();
		Texture tex = mainTexture;
		if (tex == null) return;
		int w = tex.width;
		int h = tex.height;
		if ((w & 1) == 1) ++w;
		if ((h & 1) == 1) ++h;
		width = w;
		height = h;
	}
}
