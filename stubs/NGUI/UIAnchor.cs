// Stands in for NGUI's UIAnchor: keeps its object at a side of the container (a widget, a clipped panel,
// or the UI camera's view), each Update, or once when runOnlyOnce.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public enum Side
	{
		BottomLeft,
		Left,
		TopLeft,
		Top,
		TopRight,
		Right,
		BottomRight,
		Bottom,
		Center,
	}

	public Camera uiCamera = null;
	public GameObject container = null;
	public Side side = Side.Center;
	public bool runOnlyOnce = true;
	public Vector2 relativeOffset = Vector2.zero;
	public Vector2 pixelOffset = Vector2.zero;

	void Start ()
	{
		// NGUI's UIAnchor looks up the camera that draws this object's layer
		// (NGUITools.FindCameraForLayer); this stub takes UICamera.mainCamera instead.
		if (uiCamera == null) uiCamera = UICamera.mainCamera;
	}

	void Update ()
	{
		Vector3 min, max;
		if (!GetContainerRect(out min, out max)) return;

		float cx = (min.x + max.x) * 0.5f;
		float cy = (min.y + max.y) * 0.5f;
		Vector3 v = new Vector3(cx, cy, 0f);
		if (side != Side.Center)
		{
			if (side == Side.Right || side == Side.TopRight || side == Side.BottomRight) v.x = max.x;
			else if (side == Side.Top || side == Side.Center || side == Side.Bottom) v.x = cx;
			else v.x = min.x;

			if (side == Side.Top || side == Side.TopRight || side == Side.TopLeft) v.y = max.y;
			else if (side == Side.Left || side == Side.Center || side == Side.Right) v.y = cy;
			else v.y = min.y;
		}
		v.x += relativeOffset.x * (max.x - min.x);
		v.y += relativeOffset.y * (max.y - min.y);

		Transform t = transform;
		Vector3 world = new Vector3(v.x, v.y, t.position.z);
		if (t.parent != null)
		{
			Vector3 local = t.parent.InverseTransformPoint(world);
			local.x += pixelOffset.x;
			local.y += pixelOffset.y;
			local.z = t.localPosition.z;
			t.localPosition = local;
		}
		else t.position = world;

		if (runOnlyOnce) enabled = false;
	}

	bool GetContainerRect (out Vector3 min, out Vector3 max)
	{
		min = max = Vector3.zero;
		if (container != null)
		{
			UIWidget w = NGUITools.Existing<UIWidget>(container);
			UIPanel p = NGUITools.Existing<UIPanel>(container);
			Vector3[] corners = null;
			if (w != null)
			{
				Vector3[] lc = w.localCorners;
				corners = new Vector3[4];
				for (int i = 0; i < 4; ++i) corners[i] = w.transform.TransformPoint(lc[i]);
			}
			else if (p != null) corners = p.worldCorners;
			if (corners == null) return false;
			min = corners[0];
			max = corners[2];
			return true;
		}
		if (uiCamera == null) return false;
		min = uiCamera.ViewportToWorldPoint(new Vector3(0f, 0f, 0f));
		max = uiCamera.ViewportToWorldPoint(new Vector3(1f, 1f, 0f));
		return true;
	}
}
