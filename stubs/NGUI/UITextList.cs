// Stands in for NGUI's UITextList: a label that shows the last paragraphHistory paragraphs added to it.
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour
{
	public UILabel textLabel;
	public int paragraphHistory = 100;

	protected List<string> mParagraphs = new List<string>();

	public void Add (string text)
	{
		mParagraphs.Add(text);
		while (paragraphHistory > 0 && mParagraphs.Count > paragraphHistory) mParagraphs.RemoveAt(0);
		if (textLabel == null) textLabel = NGUITools.Existing<UILabel>(gameObject);
		if (textLabel != null) textLabel.text = string.Join("\n", mParagraphs.ToArray());
	}

	public void Clear ()
	{
		mParagraphs.Clear();
		if (textLabel != null) textLabel.text = "";
	}
}
