// Stands in for NGUI's UIAtlas and UISpriteData: the list of sprites an atlas holds (no texture is used).
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UISpriteData
{
	public string name = "Sprite";
	public int x = 0;
	public int y = 0;
	public int width = 0;
	public int height = 0;
	public int paddingLeft = 0;
	public int paddingRight = 0;
	public int paddingTop = 0;
	public int paddingBottom = 0;
}

public class UIAtlas : MonoBehaviour
{
	[SerializeField] Material material;
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();
	[SerializeField] float mPixelSize = 1f;

	public Material spriteMaterial
	{
		get { return material; }
		set { material = value; }
	}

	public List<UISpriteData> spriteList
	{
		get { return mSprites; }
		set { mSprites = value; }
	}

	public float pixelSize
	{
		get { return mPixelSize; }
		set { mPixelSize = Mathf.Clamp(value, 0.25f, 4f); }
	}

	public UISpriteData GetSprite (string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		// There is no replacement atlas here, so a lookup is never passed on, as NGUI's GetSprite
		// passes it to a set replacement.
		for (int i = 0; i < mSprites.Count; ++i)
			if (mSprites[i].name == name) return mSprites[i];
		return null;
	}
}
