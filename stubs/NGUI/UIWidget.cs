// Stands in for NGUI's UIWidget: colour, alpha, depth, size and pivot kept as state (nothing is drawn).
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	public enum AspectRatioSource
	{
		Free,
		BasedOnWidth,
		BasedOnHeight,
	}

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	public bool autoResizeBoxCollider = false;
	public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;
	public float aspectRatio = 1f;

	protected UIPanel mPanel;
	protected UIDrawCall mDrawCall;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	public virtual int width
	{
		get { return mWidth; }
		// NGUI raises a new width to minWidth (2 by default) and ignores it while the aspect ratio
		// is based on height; this stub applies any value.
		set { SetDimensions(value, mHeight); }
	}

	public virtual int height
	{
		get { return mHeight; }
		// Likewise, NGUI ignores a new height while the aspect ratio is based on width, and this
		// stub has no minimum.
		set { SetDimensions(mWidth, value); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }

	public virtual Material material { get; set; }

	public virtual Texture mainTexture { get { return material != null ? material.mainTexture : null; } set { } }

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
			return mPanel;
		}
	}

	/// <summary>The panel's draw call this widget belongs to (null while the widget is under no panel).</summary>
	public UIDrawCall drawCall
	{
		get
		{
			if (mDrawCall == null && panel != null) mDrawCall = panel.GetDrawCall(this);
			return mDrawCall;
		}
	}

	/// <summary>Corners in local space, from the pivot and size.</summary>
	public virtual Vector3[] localCorners
	{
		get
		{
			Vector2 offset = pivotOffset;
			float x0 = -offset.x * mWidth;
			float y0 = -offset.y * mHeight;
			float x1 = x0 + mWidth;
			float y1 = y0 + mHeight;
			return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
		}
	}

	public void SetDimensions (int w, int h)
	{
		if (mWidth != w || mHeight != h)
		{
			if (keepAspectRatio == AspectRatioSource.BasedOnWidth && w != mWidth) h = Mathf.RoundToInt(w / aspectRatio);
			else if (keepAspectRatio == AspectRatioSource.BasedOnHeight && h != mHeight) w = Mathf.RoundToInt(h * aspectRatio);
			mWidth = w;
			mHeight = h;
			if (autoResizeBoxCollider) ResizeCollider();
		}
	}

	public void ResizeCollider ()
	{
		BoxCollider box = NGUITools.Existing<BoxCollider>(gameObject);
		if (box == null) return;
		Vector3[] c = localCorners;
		box.center = new Vector3((c[0].x + c[2].x) * 0.5f, (c[0].y + c[2].y) * 0.5f, box.center.z);
		box.size = new Vector3(c[2].x - c[0].x, c[2].y - c[0].y, box.size.z);
	}

	public virtual void MakePixelPerfect ()
	{
		// NGUI's version also rounds z and resets the scale to plus or minus one; this stub only
		// rounds x and y.
		Vector3 pos = transform.localPosition;
		pos.x = Mathf.Round(pos.x);
		pos.y = Mathf.Round(pos.y);
		transform.localPosition = pos;
	}

	protected virtual void OnEnable ()
	{
		mPanel = null;
	}

	protected virtual void OnDisable ()
	{
		mDrawCall = null;
	}
}
