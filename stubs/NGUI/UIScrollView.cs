// Stands in for NGUI's UIScrollView: moves its content by offsetting the panel and its clip region
// (ResetPosition, SetDragAmount, MoveRelative, Scroll, drags forwarded by UIDragScrollView). No momentum
// is simulated: a move ends where it is put.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom,
	}

	public enum DragEffect
	{
		None,
		Momentum,
		MomentumAndSpring,
	}

	public delegate void OnDragNotification ();

	public Movement movement = Movement.Horizontal;
	/// <summary>
	/// dragEffect is never read in this stub; in NGUI it decides whether a released drag coasts on
	/// and springs back.
	/// </summary>
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public bool restrictWithinPanel = true;
	public bool disableDragIfFits = false;
	public float scrollWheelFactor = 0.25f;
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;
	public Vector2 customMovement = new Vector2(1f, 0f);
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;

	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;
	public OnDragNotification onMomentumMove;
	public OnDragNotification onStoppedMoving;

	[System.NonSerialized] public UICenterOnChild centerOnChild = null;

	protected UIPanel mPanel;
	protected bool mPressed = false;
	protected bool mDragStarted = false;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	public bool isDragging { get { return mPressed && mDragStarted; } }

	/// <summary>Bounds of the content widgets in the scroll view's space.</summary>
	public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }

	public bool canMoveHorizontally
	{
		get
		{
			return movement == Movement.Horizontal || movement == Movement.Unrestricted ||
				(movement == Movement.Custom && customMovement.x != 0f);
		}
	}

	public bool canMoveVertically
	{
		get
		{
			return movement == Movement.Vertical || movement == Movement.Unrestricted ||
				(movement == Movement.Custom && customMovement.y != 0f);
		}
	}

	/// <summary>Whether the content is larger than the clipped area along a movable axis.</summary>
	public virtual bool shouldMove
	{
		get
		{
			if (!disableDragIfFits) return true;
			Vector4 clip = panel.finalClipRegion;
			Bounds b = bounds;
			return (canMoveHorizontally && b.size.x > clip.z) || (canMoveVertically && b.size.y > clip.w);
		}
	}

	public void DisableSpring ()
	{
		SpringPanel sp = NGUITools.Existing<SpringPanel>(gameObject);
		if (sp != null) sp.enabled = false;
	}

	/// <summary>Shows the content from its pivot corner (top-left by default).</summary>
	public void ResetPosition ()
	{
		if (NGUITools.GetActive(this))
		{
			Vector2 pv = NGUIMath.GetPivotOffset(contentPivot);
			SetDragAmount(pv.x, 1f - pv.y, false);
			SetDragAmount(pv.x, 1f - pv.y, true);
		}
	}

	public void UpdatePosition ()
	{
		if (NGUITools.GetActive(this))
		{
			Vector2 pv = NGUIMath.GetPivotOffset(contentPivot);
			float x = horizontalScrollBar != null ? horizontalScrollBar.value : pv.x;
			float y = verticalScrollBar != null ? verticalScrollBar.value : 1f - pv.y;
			SetDragAmount(x, y, false);
		}
	}

	/// <summary>Moves the view to a 0..1 position across the content on each axis.</summary>
	public virtual void SetDragAmount (float x, float y, bool updateScrollbars = false)
	{
		UIPanel p = panel;
		DisableSpring();
		Bounds b = bounds;
		if (b.min.x == b.max.x || b.min.y == b.max.y) return;

		Vector4 clip = p.finalClipRegion;
		float hx = clip.z * 0.5f;
		float hy = clip.w * 0.5f;
		float left = b.min.x + hx;
		float right = b.max.x - hx;
		float bottom = b.min.y + hy;
		float top = b.max.y - hy;

		if (p.clipping == UIDrawCall.Clipping.SoftClip)
		{
			left -= p.clipSoftness.x;
			right += p.clipSoftness.x;
			bottom -= p.clipSoftness.y;
			top += p.clipSoftness.y;
		}

		float ox = Mathf.Lerp(left, right, x);
		float oy = Mathf.Lerp(top, bottom, y);

		if (!updateScrollbars)
		{
			Vector3 pos = transform.localPosition;
			if (canMoveHorizontally) pos.x += clip.x - ox;
			if (canMoveVertically) pos.y += clip.y - oy;
			transform.localPosition = pos;
		}

		if (canMoveHorizontally) clip.x = ox;
		if (canMoveVertically) clip.y = oy;

		Vector4 cr = p.baseClipRegion;
		p.clipOffset = new Vector2(clip.x - cr.x, clip.y - cr.y);
		if (updateScrollbars) UpdateScrollbars(x, y);
	}

	void UpdateScrollbars (float x, float y)
	{
		if (horizontalScrollBar != null) horizontalScrollBar.value = x;
		if (verticalScrollBar != null) verticalScrollBar.value = y;
	}

	/// <summary>Current 0..1 view position on each axis.</summary>
	Vector2 GetDragAmount ()
	{
		Bounds b = bounds;
		Vector4 clip = panel.finalClipRegion;
		float hx = clip.z * 0.5f;
		float hy = clip.w * 0.5f;
		float left = b.min.x + hx, right = b.max.x - hx;
		float bottom = b.min.y + hy, top = b.max.y - hy;
		float x = right != left ? Mathf.Clamp01((clip.x - left) / (right - left)) : 0f;
		float y = top != bottom ? Mathf.Clamp01((top - clip.y) / (top - bottom)) : 0f;
		return new Vector2(x, y);
	}

	public virtual void MoveRelative (Vector3 relative)
	{
		transform.localPosition += relative;
		Vector2 co = panel.clipOffset;
		co.x -= relative.x;
		co.y -= relative.y;
		panel.clipOffset = co;
		Vector2 amount = GetDragAmount();
		UpdateScrollbars(amount.x, amount.y);
	}

	/// <summary>A wheel scroll: moves the view by delta times scrollWheelFactor of the scrollable range.</summary>
	public void Scroll (float delta)
	{
		if (enabled && NGUITools.GetActive(gameObject) && scrollWheelFactor != 0f && shouldMove)
		{
			DisableSpring();
			Vector2 amount = GetDragAmount();
			// NGUI adds the wheel step to momentum that is spent over later frames; here the whole
			// step is taken at once, and onStoppedMoving fires in the same call.
			float step = delta * scrollWheelFactor;
			if (canMoveHorizontally) amount.x = Mathf.Clamp01(amount.x - step);
			if (canMoveVertically) amount.y = Mathf.Clamp01(amount.y - step);
			SetDragAmount(amount.x, amount.y, false);
			SetDragAmount(amount.x, amount.y, true);
			if (onStoppedMoving != null) onStoppedMoving();
		}
	}

	/// <summary>Press state of a drag on the content (sent by UIDragScrollView).</summary>
	public void Press (bool pressed)
	{
		if (!enabled || !NGUITools.GetActive(gameObject)) return;
		if (pressed)
		{
			mPressed = true;
			mDragStarted = false;
			DisableSpring();
		}
		else if (mPressed)
		{
			bool wasDragging = mDragStarted;
			mPressed = false;
			mDragStarted = false;
			if (wasDragging)
			{
				if (restrictWithinPanel) RestrictWithinBounds();
				if (onDragFinished != null) onDragFinished();
				if (centerOnChild != null) centerOnChild.Recenter();
				if (onStoppedMoving != null) onStoppedMoving();
			}
		}
	}

	/// <summary>A drag of delta screen pixels on the content (sent by UIDragScrollView).</summary>
	public void Drag (Vector2 delta)
	{
		if (!enabled || !NGUITools.GetActive(gameObject) || !shouldMove) return;
		if (!mDragStarted)
		{
			mDragStarted = true;
			if (onDragStarted != null) onDragStarted();
		}
		// NGUI turns the pointer movement into a world-space offset through a plane at the panel;
		// here the screen delta is only scaled by the root's pixel-size adjustment.
		Vector3 offset = new Vector3(delta.x, delta.y, 0f) * UIRoot.GetPixelSizeAdjustment(gameObject);
		if (movement == Movement.Custom)
		{
			offset.x *= customMovement.x;
			offset.y *= customMovement.y;
		}
		else
		{
			if (!canMoveHorizontally) offset.x = 0f;
			if (!canMoveVertically) offset.y = 0f;
		}
		MoveRelative(offset);
		if (onMomentumMove != null) onMomentumMove();
	}

	/// <summary>Keeps the view inside the content: a position past either end is set back to the end.</summary>
	public bool RestrictWithinBounds ()
	{
		Bounds b = bounds;
		Vector4 clip = panel.finalClipRegion;
		if (b.size.x <= 0f && b.size.y <= 0f) return false;
		Vector2 amount = GetDragAmount();
		Vector2 fixedAmount = amount;
		if (b.size.x <= clip.z) fixedAmount.x = NGUIMath.GetPivotOffset(contentPivot).x;
		if (b.size.y <= clip.w) fixedAmount.y = 1f - NGUIMath.GetPivotOffset(contentPivot).y;
		if (fixedAmount == amount && !IsOutside(b, clip)) return false;
		// The view jumps straight to the corrected position, where NGUI's RestrictWithinBounds
		// usually springs there through SpringPanel.
		SetDragAmount(fixedAmount.x, fixedAmount.y, false);
		SetDragAmount(fixedAmount.x, fixedAmount.y, true);
		return true;
	}

	bool IsOutside (Bounds b, Vector4 clip)
	{
		float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
		bool outX = canMoveHorizontally && b.size.x > clip.z && (clip.x - hx < b.min.x || clip.x + hx > b.max.x);
		bool outY = canMoveVertically && b.size.y > clip.w && (clip.y - hy < b.min.y || clip.y + hy > b.max.y);
		return outX || outY;
	}
}
