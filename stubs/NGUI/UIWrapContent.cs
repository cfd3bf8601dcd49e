// Stands in for NGUI's UIWrapContent as the game extended it (maxIndex, cellHeight, ReStart, DestoryItem):
// a vertical list that holds only a few item objects. When the scroll view moves a row out past one end,
// it is moved to the other end and filled again by onInitializeItem(go, index, index) with the data index
// it now shows (0 <= index < maxIndex).
using System.Collections.Generic;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem (GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	public float cellHeight = 100f;
	public int minIndex = 0;
	public int maxIndex = 0;
	public OnInitializeItem onInitializeItem;

	protected List<Transform> mChildren = new List<Transform>();
	protected List<int> mRealIndex = new List<int>();
	protected UIPanel mPanel;

	protected virtual int columnCount { get { return 1; } }
	protected virtual float rowOffset { get { return cellHeight; } }

	/// <summary>Takes the active item objects as rows 0, 1, 2... (as already filled), laid out rowOffset
	/// apart from the first one's place.</summary>
	public void ReStart ()
	{
		mChildren.Clear();
		mRealIndex.Clear();
		mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
		Transform trans = transform;
		for (int i = 0; i < trans.childCount; ++i)
		{
			Transform t = trans.GetChild(i);
			if (!t.gameObject.activeSelf) continue;
			mChildren.Add(t);
			mRealIndex.Add(mChildren.Count - 1);
		}
		if (mChildren.Count == 0) return;
		Vector3 start = mChildren[0].localPosition;
		int cols = Mathf.Max(1, columnCount);
		for (int i = 0; i < mChildren.Count; ++i)
		{
			Vector3 pos = mChildren[i].localPosition;
			pos.y = start.y - (i / cols) * rowOffset;
			mChildren[i].localPosition = pos;
		}
	}

	/// <summary>One data item is gone: maxIndex drops by one, the rows from index on are filled again and a
	/// row left without data is hidden.</summary>
	public void DestoryItem (int index)
	{
		if (maxIndex > 0) --maxIndex;
		for (int i = 0; i < mChildren.Count; ++i)
		{
			int realIndex = mRealIndex[i];
			if (realIndex < index || mChildren[i] == null) continue;
			bool hasData = realIndex >= minIndex && realIndex < maxIndex;
			NGUITools.SetActive(mChildren[i].gameObject, hasData);
			if (hasData && onInitializeItem != null) onInitializeItem(mChildren[i].gameObject, realIndex, realIndex);
		}
	}

	void LateUpdate ()
	{
		if (mChildren.Count == 0 || mPanel == null) return;
		int cols = Mathf.Max(1, columnCount);
		int rows = (mChildren.Count + cols - 1) / cols;
		float span = rows * rowOffset;
		if (span <= 0f) return;
		float extents = span * 0.5f;
		Vector4 clip = mPanel.finalClipRegion;
		Vector3 center = transform.InverseTransformPoint(mPanel.transform.TransformPoint(clip.x, clip.y, 0f));

		for (int i = 0; i < mChildren.Count; ++i)
		{
			Transform t = mChildren[i];
			if (t == null) continue;
			float distance = t.localPosition.y - center.y;
			int step = rows * cols;
			if (distance > extents)
			{
				// a row gone out above: it shows the data below the last row
				int realIndex = mRealIndex[i] + step;
				if (realIndex >= maxIndex) continue;
				Move(i, -span, realIndex);
			}
			else if (distance < -extents)
			{
				// a row gone out below: it shows the data above the first row
				int realIndex = mRealIndex[i] - step;
				if (realIndex < minIndex) continue;
				Move(i, span, realIndex);
			}
		}
	}

	void Move (int i, float dy, int realIndex)
	{
		Transform t = mChildren[i];
		Vector3 pos = t.localPosition;
		pos.y += dy;
		t.localPosition = pos;
		mRealIndex[i] = realIndex;
		if (onInitializeItem != null) onInitializeItem(t.gameObject, realIndex, realIndex);
	}
}
