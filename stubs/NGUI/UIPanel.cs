// Stands in for NGUI's UIPanel: alpha, depth, sorting and clipping kept as state; its draw calls are
// bookkeeping of render queues (no geometry is built).
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
	public enum RenderQueue
	{
		Automatic,
		StartAt,
		Explicit,
	}

	static public List<UIPanel> list = new List<UIPanel>();

	public RenderQueue renderQueue = RenderQueue.Automatic;
	public int startingRenderQueue = 3000;
	public int sortingOrder = 0;
	public Vector2 clipSoftness = new Vector2(4f, 4f);

	[SerializeField] float mAlpha = 1f;
	[SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
	[SerializeField] Vector2 mClipOffset = Vector2.zero;
	[SerializeField] int mDepth = 0;

	/// <summary>Draw calls of this panel; one is made when a widget under the panel first asks for it.</summary>
	[System.NonSerialized] public List<UIDrawCall> mDrawCalls = new List<UIDrawCall>();

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public int depth
	{
		get { return mDepth; }
		set
		{
			if (mDepth != value)
			{
				mDepth = value;
				list.Sort(CompareFunc);
			}
		}
	}

	public UIDrawCall.Clipping clipping
	{
		get { return mClipping; }
		set { mClipping = value; }
	}

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set { mClipOffset = value; }
	}

	public Vector4 baseClipRegion
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	/// <summary>The clipped region with its offset applied; without clipping, the screen.</summary>
	public Vector4 finalClipRegion
	{
		get
		{
			if (mClipping == UIDrawCall.Clipping.None)
				return new Vector4(0f, 0f, Screen.width, Screen.height);
			return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
		}
	}

	/// <summary>Corners of the clipped region (the screen when unclipped) in world space.</summary>
	public Vector3[] worldCorners
	{
		get
		{
			Vector4 cr = finalClipRegion;
			float x0 = cr.x - 0.5f * cr.z, y0 = cr.y - 0.5f * cr.w;
			float x1 = x0 + cr.z, y1 = y0 + cr.w;
			Transform t = transform;
			return new Vector3[] { t.TransformPoint(x0, y0, 0f), t.TransformPoint(x0, y1, 0f), t.TransformPoint(x1, y1, 0f), t.TransformPoint(x1, y0, 0f) };
		}
	}

	public float width { get { return finalClipRegion.z; } }
	public float height { get { return finalClipRegion.w; } }

	public List<UIDrawCall> drawCalls
	{
		get
		{
			if (mDrawCalls.Count == 0 && GetComponentInChildren<UIWidget>(true) != null) GetDrawCall(null);
			return mDrawCalls;
		}
	}

	/// <summary>Render queue span of this panel's draw calls.</summary>
	public Vector2 drawCallClipRange
	{
		get
		{
			List<UIDrawCall> dcs = drawCalls;
			if (dcs.Count == 0) return new Vector2(startingRenderQueue, startingRenderQueue);
			return new Vector2(dcs[0].renderQueue, dcs[dcs.Count - 1].renderQueue);
		}
	}

	public UIDrawCall GetDrawCall (UIWidget w)
	{
		if (mDrawCalls.Count == 0)
		{
			UIDrawCall dc = new UIDrawCall();
			dc.panel = this;
			dc.renderQueue = startingRenderQueue;
			mDrawCalls.Add(dc);
		}
		return mDrawCalls[0];
	}

	static public int CompareFunc (UIPanel a, UIPanel b)
	{
		if (a != b && a != null && b != null)
		{
			if (a.mDepth < b.mDepth) return -1;
			if (a.mDepth > b.mDepth) return 1;
			return (a.GetInstanceID() < b.GetInstanceID()) ? -1 : 1;
		}
		return 0;
	}

	/// <summary>Renumbers the render queues of all panels, in depth order, as NGUI's automatic queues do.</summary>
	public void Refresh ()
	{
		list.Sort(CompareFunc);
		int rq = 3000;
		for (int i = 0; i < list.Count; ++i)
		{
			UIPanel p = list[i];
			if (p.renderQueue == RenderQueue.Automatic) p.startingRenderQueue = rq;
			else if (p.renderQueue == RenderQueue.StartAt) rq = p.startingRenderQueue;
			for (int j = 0; j < p.mDrawCalls.Count; ++j)
				p.mDrawCalls[j].renderQueue = (p.renderQueue == RenderQueue.Explicit) ? p.startingRenderQueue : p.startingRenderQueue + j;
			if (p.renderQueue != RenderQueue.Explicit) rq = p.startingRenderQueue + Mathf.Max(1, p.mDrawCalls.Count);
		}
	}

	protected virtual void OnEnable ()
	{
		list.Add(this);
		Refresh();
	}

	protected virtual void OnDisable ()
	{
		list.Remove(this);
		mDrawCalls.Clear();
	}

	static public UIPanel Find (Transform trans)
	{
		return trans != null ? NGUITools.FindInParents<UIPanel>(trans.gameObject) : null;
	}
}
