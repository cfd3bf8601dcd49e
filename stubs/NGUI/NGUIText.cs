// Stands in for NGUI's NGUIText: the text settings a label copies in, and text measuring. No font is loaded:
// a glyph is taken as half the font size wide below U+1100 (Latin, Greek, Cyrillic) and the full font size from there (the East Asian scripts).
using System.Text;
using UnityEngine;

static public class NGUIText
{
	public enum Alignment
	{
		Automatic,
		Left,
		Center,
		Right,
		Justified,
	}

	static public int fontSize = 16;
	static public float finalSize = 16;
	static public float spacingX = 0f;
	static public float spacingY = 0f;
	static public int maxLines = 0;
	static public int rectWidth = 1000000;
	static public int rectHeight = 1000000;
	static public bool encoding = true;
	static public Alignment alignment = Alignment.Left;
	static public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;

	static float GlyphWidth (char ch)
	{
		return (ch < 0x1100 ? finalSize * 0.5f : finalSize) + spacingX;
	}

	static float LineHeight { get { return finalSize + spacingY; } }

	/// <summary>Length of an encoded [..] tag (colour, [-], [b], [url=..], ...) starting at index, or 0.</summary>
	static public int ParseSymbol (string text, int index)
	{
		if (!encoding || index >= text.Length || text[index] != '[') return 0;
		int close = text.IndexOf(']', index);
		if (close == -1) return 0;
		string tag = text.Substring(index + 1, close - index - 1);
		if (tag == "-" || tag == "b" || tag == "/b" || tag == "i" || tag == "/i" || tag == "u" || tag == "/u" ||
			tag == "s" || tag == "/s" || tag == "sub" || tag == "/sub" || tag == "sup" || tag == "/sup" ||
			tag == "c" || tag == "/c" || tag == "/url" || tag.StartsWith("url="))
			return tag.Length + 2;
		if (tag.Length == 6 || tag.Length == 8)
		{
			for (int i = 0; i < tag.Length; ++i)
				if (!System.Uri.IsHexDigit(tag[i])) return 0;
			return tag.Length + 2;
		}
		return 0;
	}

	/// <summary>Width and height that the text takes when printed with the current settings.</summary>
	static public Vector2 CalculatePrintedSize (string text)
	{
		if (string.IsNullOrEmpty(text)) return Vector2.zero;
		float x = 0f, maxX = 0f;
		int lines = 1;
		for (int i = 0; i < text.Length; ++i)
		{
			char ch = text[i];
			if (ch == '\n')
			{
				maxX = Mathf.Max(maxX, x);
				x = 0f;
				++lines;
				continue;
			}
			int skip = ParseSymbol(text, i);
			if (skip > 0) { i += skip - 1; continue; }
			x += GlyphWidth(ch);
		}
		maxX = Mathf.Max(maxX, x);
		return new Vector2(maxX, lines * LineHeight - spacingY);
	}

	static public bool WrapText (string text, out string finalText) { return WrapText(text, out finalText, false); }

	/// <summary>Breaks the text into lines of rectWidth; what does not fit rectHeight/maxLines is cut off.
	/// Returns whether all of the text fits.</summary>
	static public bool WrapText (string text, out string finalText, bool keepCharCount)
	{
		if (string.IsNullOrEmpty(text))
		{
			finalText = "";
			return true;
		}
		int lineLimit = Mathf.Max(1, Mathf.FloorToInt((rectHeight + spacingY) / Mathf.Max(1f, LineHeight)));
		if (maxLines > 0) lineLimit = Mathf.Min(lineLimit, maxLines);

		StringBuilder sb = new StringBuilder();
		float x = 0f;
		int lines = 1;
		int lastSpace = -1;
		bool fits = true;
		for (int i = 0; i < text.Length; ++i)
		{
			char ch = text[i];
			if (ch == '\n')
			{
				if (lines == lineLimit) { fits = false; break; }
				sb.Append(ch);
				++lines;
				x = 0f;
				lastSpace = -1;
				continue;
			}
			int skip = ParseSymbol(text, i);
			if (skip > 0)
			{
				sb.Append(text, i, skip);
				i += skip - 1;
				continue;
			}
			float w = GlyphWidth(ch);
			if (x + w > rectWidth && x > 0f)
			{
				if (lines == lineLimit)
				{
					// out of lines: a western word that doesn't fit is left out whole
					if (lastSpace != -1 && ch < 0x1100 && ch != ' ') sb.Length = lastSpace;
					fits = false;
					break;
				}
				if (ch == ' ')
				{
					// the space that breaks the line becomes the line break
					sb.Append('\n');
					++lines;
					x = 0f;
					lastSpace = -1;
					continue;
				}
				if (lastSpace != -1 && ch < 0x1100)
				{
					// break the line at the last space of a western word
					string tail = sb.ToString(lastSpace + 1, sb.Length - lastSpace - 1);
					sb[lastSpace] = '\n';
					x = CalculatePrintedSize(tail).x;
				}
				else
				{
					// a break inside a word adds a line break, unless the character count is to be kept
					if (!keepCharCount) sb.Append('\n');
					x = 0f;
				}
				++lines;
				lastSpace = -1;
			}
			if (ch == ' ') lastSpace = sb.Length;
			sb.Append(ch);
			x += w;
		}
		finalText = sb.ToString();
		return fits;
	}

	/// <summary>Adds two vertices (left and right edge, y at the line's baseline) and the character index for each printed character.</summary>
	static public void PrintApproximateCharacterPositions (string text, BetterList<Vector3> verts, BetterList<int> indices)
	{
		if (string.IsNullOrEmpty(text)) return;
		float x = 0f, y = 0f;
		float lineHeight = LineHeight;
		for (int i = 0; i < text.Length; ++i)
		{
			char ch = text[i];
			if (ch == '\n')
			{
				x = 0f;
				y -= lineHeight;
				continue;
			}
			int skip = ParseSymbol(text, i);
			if (skip > 0) { i += skip - 1; continue; }
			float w = GlyphWidth(ch);
			if (x + w > rectWidth && x > 0f)
			{
				x = 0f;
				y -= lineHeight;
			}
			verts.Add(new Vector3(x, y - lineHeight * 0.5f));
			verts.Add(new Vector3(x + w, y - lineHeight * 0.5f));
			indices.Add(i);
			indices.Add(i + 1);
			x += w;
		}
	}

	/// <summary>Index of the character closest to pos among printed positions, or -1.</summary>
	static public int GetApproximateCharacterIndex (BetterList<Vector3> verts, BetterList<int> indices, Vector2 pos)
	{
		float min = float.MaxValue;
		int best = -1;
		for (int i = 0; i < verts.size; ++i)
		{
			float dy = Mathf.Abs(pos.y - verts[i].y);
			float dx = Mathf.Abs(pos.x - verts[i].x);
			float d = dy * 1000f + dx;
			if (d < min)
			{
				min = d;
				best = indices[i];
			}
		}
		return best;
	}
}
