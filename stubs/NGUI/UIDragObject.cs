// Stands in for NGUI's UIDragObject: a drag on this object moves the target along dragMovement.
using UnityEngine;

public class UIDragObject : MonoBehaviour
{
	public enum DragEffect
	{
		None,
		Momentum,
		MomentumAndSpring,
	}

	public Transform target;
	public Vector3 dragMovement = Vector3.one;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;

	void OnDrag (Vector2 delta)
	{
		if (!enabled || !NGUITools.GetActive(gameObject) || target == null) return;
		Vector3 offset = new Vector3(delta.x, delta.y, 0f) * UIRoot.GetPixelSizeAdjustment(gameObject);
		target.localPosition += Vector3.Scale(offset, dragMovement);
	}
}
