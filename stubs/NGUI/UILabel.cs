// Stands in for NGUI's UILabel: keeps its text and layout settings; text measuring goes through NGUIText's
// glyph-width approximation (no font is loaded or drawn).
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Shadow,
		Outline,
		Outline8,
	}

	public enum Overflow
	{
		ShrinkContent,
		ClampContent,
		ResizeHeight,
		ResizeFreely,
	}

	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 16;
	[SerializeField] NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;
	[SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
	[SerializeField] int mMaxLineCount = 0;
	[SerializeField] int mSpacingX = 0;
	[SerializeField] int mSpacingY = 0;

	public Effect effectStyle = Effect.None;
	public Color effectColor = Color.black;
	public Vector2 effectDistance = Vector2.one;
	public bool applyGradient = false;
	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
	public bool supportEncoding = true;

	string mProcessedText;

	public string text
	{
		get { return mText; }
		set
		{
			if (mText == value) return;
			mText = value ?? "";
			mProcessedText = null;
			if (mOverflow == Overflow.ResizeFreely || mOverflow == Overflow.ResizeHeight) ProcessText();
		}
	}

	public int fontSize
	{
		get { return mFontSize; }
		set { mFontSize = Mathf.Clamp(value, 0, 256); mProcessedText = null; }
	}

	public NGUIText.Alignment alignment
	{
		get { return mAlignment; }
		// NGUI reprocesses the text when the alignment changes; this setter keeps the cached
		// processedText as it is.
		set { mAlignment = value; }
	}

	public Overflow overflowMethod
	{
		get { return mOverflow; }
		set { mOverflow = value; mProcessedText = null; }
	}

	public int spacingX
	{
		get { return mSpacingX; }
		set { mSpacingX = value; mProcessedText = null; }
	}

	public int spacingY
	{
		get { return mSpacingY; }
		set { mSpacingY = value; mProcessedText = null; }
	}

	/// <summary>The text as it fits the label (wrapped, clamped), from NGUIText's measuring.</summary>
	public string processedText
	{
		get
		{
			if (mProcessedText == null) ProcessText();
			return mProcessedText;
		}
	}

	/// <summary>Copies this label's settings into NGUIText for measuring.</summary>
	public void UpdateNGUIText ()
	{
		NGUIText.fontSize = mFontSize;
		NGUIText.finalSize = mFontSize;
		NGUIText.spacingX = mSpacingX;
		NGUIText.spacingY = mSpacingY;
		NGUIText.maxLines = mMaxLineCount;
		NGUIText.encoding = supportEncoding;
		NGUIText.alignment = mAlignment;
		NGUIText.pivot = mPivot;
		bool freeWidth = mOverflow == Overflow.ResizeFreely;
		bool freeHeight = freeWidth || mOverflow == Overflow.ResizeHeight;
		NGUIText.rectWidth = freeWidth ? 100000 : mWidth;
		NGUIText.rectHeight = freeHeight ? 100000 : mHeight;
	}

	/// <summary>Wraps the text into the label; a resizing label takes the size of its text.</summary>
	public void ProcessText ()
	{
		UpdateNGUIText();
		string wrapped;
		// ShrinkContent never lowers the size here; NGUI's ProcessText steps the printed size down
		// until the text fits, while this stub wraps once at fontSize.
		NGUIText.WrapText(mText, out wrapped);
		mProcessedText = wrapped;
		if (mOverflow == Overflow.ResizeFreely || mOverflow == Overflow.ResizeHeight)
		{
			Vector2 size = NGUIText.CalculatePrintedSize(wrapped);
			int w = mOverflow == Overflow.ResizeFreely ? Mathf.Max(Mathf.RoundToInt(size.x), 2) : mWidth;
			int h = Mathf.Max(Mathf.RoundToInt(size.y), 2);
			mWidth = w;
			mHeight = h;
			if (autoResizeBoxCollider) ResizeCollider();
		}
	}

	/// <summary>The [url=...] link under a world position, or null.</summary>
	public string GetUrlAtPosition (Vector3 worldPos)
	{
		int index = GetCharacterIndexAtPosition(worldPos);
		if (index == -1) return null;
		string s = processedText;
		int start = s.LastIndexOf("[url=", index, System.StringComparison.Ordinal);
		if (start == -1) return null;
		start += 5;
		int end = s.IndexOf("]", start, System.StringComparison.Ordinal);
		if (end == -1) return null;
		int close = s.IndexOf("[/url]", end, System.StringComparison.Ordinal);
		if (close == -1 || index <= close) return s.Substring(start, end - start);
		return null;
	}

	public string GetUrlAtPosition (Vector2 worldPos) { return GetUrlAtPosition((Vector3)worldPos); }

	public int GetCharacterIndexAtPosition (Vector3 worldPos)
	{
		string s = processedText;
		if (string.IsNullOrEmpty(s)) return -1;
		Vector3 local = transform.InverseTransformPoint(worldPos);
		Vector3[] corners = localCorners;
		local.x -= corners[0].x;
		local.y -= corners[1].y;
		UpdateNGUIText();
		BetterList<Vector3> verts = new BetterList<Vector3>();
		BetterList<int> indices = new BetterList<int>();
		// Only the approximate lookup exists; NGUI's GetCharacterIndexAtPosition with precise set
		// to true uses exact glyph rectangles instead.
		NGUIText.PrintApproximateCharacterPositions(s, verts, indices);
		return NGUIText.GetApproximateCharacterIndex(verts, indices, new Vector2(local.x, local.y));
	}

	public override void MakePixelPerfect ()
	{
		ProcessText();
		base.MakePixelPerfect();
	}
}
