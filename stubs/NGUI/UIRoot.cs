// Stands in for NGUI's UIRoot: the root's scaling settings and the pixel-size adjustment they give.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public enum Scaling
	{
		Flexible,
		Constrained,
		ConstrainedOnMobiles,
	}

	static public List<UIRoot> list = new List<UIRoot>();

	public Scaling scalingStyle = Scaling.Flexible;
	public int manualWidth = 1280;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;
	public bool fitWidth = false;
	public bool fitHeight = true;

	public int activeHeight
	{
		get
		{
			if (scalingStyle == Scaling.Flexible)
				return Mathf.Clamp(Screen.height, minimumHeight, maximumHeight);
			// Both constrained styles take this path, and fitting both axes gives manualHeight;
			// NGUI picks the tighter axis by aspect ratio.
			if (fitWidth && !fitHeight)
				return Mathf.RoundToInt(manualWidth * (float)Screen.height / Mathf.Max(1, Screen.width));
			return manualHeight;
		}
	}

	public float pixelSizeAdjustment { get { return GetPixelSizeAdjustment(Screen.height); } }

	public float GetPixelSizeAdjustment (int height)
	{
		height = Mathf.Max(2, height);
		return activeHeight / (float)height;
	}

	static public float GetPixelSizeAdjustment (GameObject go)
	{
		UIRoot root = NGUITools.FindInParents<UIRoot>(go);
		return (root != null) ? root.pixelSizeAdjustment : 1f;
	}

	void OnEnable () { list.Add(this); }
	void OnDisable () { list.Remove(this); }
}
