// Stands in for NGUI's UIDragDropItem: an item dragged with the touch. Press, drag and release reach it as
// the OnPress, OnDrag and OnDragEnd messages; the game's items override the OnDragDrop* steps.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
	public enum Restriction
	{
		None,
		Horizontal,
		Vertical,
		PressAndHold,
	}

	public Restriction restriction = Restriction.None;

	protected Transform mTrans;
	protected Transform mParent;
	protected bool mPressed = false;
	protected bool mDragging = false;
	protected UIGrid mGrid;
	protected UITable mTable;

	protected virtual void Start ()
	{
		mTrans = transform;
	}

	protected virtual void OnPress (bool isPressed)
	{
		mPressed = isPressed;
		if (!isPressed && mDragging) OnDragEnd();
	}

	protected virtual void OnDrag (Vector2 delta)
	{
		if (!enabled) return;
		if (!mDragging)
		{
			if (restriction == Restriction.Horizontal && Mathf.Abs(delta.x) < Mathf.Abs(delta.y)) return;
			if (restriction == Restriction.Vertical && Mathf.Abs(delta.x) > Mathf.Abs(delta.y)) return;
			mDragging = true;
			OnDragDropStart();
		}
		OnDragDropMove(delta * UIRoot.GetPixelSizeAdjustment(gameObject));
	}

	protected virtual void OnDragEnd ()
	{
		if (!enabled || !mDragging) return;
		mDragging = false;
		OnDragDropRelease(UICamera.hoveredObject);
	}

	protected virtual void OnDragDropStart ()
	{
		if (mTrans == null) mTrans = transform;
		mParent = mTrans.parent;
		mGrid = NGUITools.FindInParents<UIGrid>(gameObject);
		mTable = NGUITools.FindInParents<UITable>(gameObject);
	}

	protected virtual void OnDragDropMove (Vector2 delta)
	{
		mTrans.localPosition += (Vector3)delta;
	}

	/// <summary>The item goes back under its parent, whose grid or table lays it out again.</summary>
	protected virtual void OnDragDropRelease (GameObject surface)
	{
		if (mTrans == null) mTrans = transform;
		if (mParent != null && mTrans.parent != mParent) mTrans.parent = mParent;
		if (mGrid != null) mGrid.repositionNow = true;
		if (mTable != null) mTable.repositionNow = true;
	}
}
