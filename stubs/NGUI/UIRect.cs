// Stands in for NGUI's UIRect: the base of widgets and panels, with alpha and anchors kept as plain state.
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	[Serializable]
	public class AnchorPoint
	{
		public Transform target;
		public float relative = 0f;
		public int absolute = 0;
		[NonSerialized] public UIRect rect;

		public AnchorPoint () { }
		public AnchorPoint (float relative) { this.relative = relative; }

		public void Set (float relative, float absolute)
		{
			this.relative = relative;
			this.absolute = Mathf.FloorToInt(absolute + 0.5f);
		}

		public void Set (Transform target, float relative, float absolute)
		{
			this.target = target;
			this.relative = relative;
			this.absolute = Mathf.FloorToInt(absolute + 0.5f);
		}
	}

	public enum AnchorUpdate
	{
		OnEnable,
		OnUpdate,
		OnStart,
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint(1f);
	public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;

	protected int mAnchorUpdates;

	public abstract float alpha { get; set; }

	public GameObject cachedGameObject { get { return gameObject; } }
	public Transform cachedTransform { get { return transform; } }

	/// <summary>The closest UIRect above this one.</summary>
	public UIRect parent
	{
		get
		{
			Transform t = transform.parent;
			return t != null ? NGUITools.FindInParents<UIRect>(t.gameObject) : null;
		}
	}

	public void SetAnchor (Transform t)
	{
		leftAnchor.target = t;
		rightAnchor.target = t;
		topAnchor.target = t;
		bottomAnchor.target = t;
		ResetAnchors();
	}

	public void SetAnchor (GameObject go, int left, int bottom, int right, int top)
	{
		Transform t = go != null ? go.transform : null;
		leftAnchor.Set(t, 0f, left);
		rightAnchor.Set(t, 1f, right);
		bottomAnchor.Set(t, 0f, bottom);
		topAnchor.Set(t, 1f, top);
		ResetAnchors();
	}

	/// <summary>Anchors are kept as state; resetting counts an anchor pass.</summary>
	public void ResetAnchors () { ++mAnchorUpdates; }

	/// <summary>
	/// In NGUI, updating anchors moves and resizes the rect to its anchor targets; here it only
	/// increments mAnchorUpdates, so setting or resetting anchors never moves anything.
	/// </summary>
	public void UpdateAnchors () { ++mAnchorUpdates; }

	public void ResetAndUpdateAnchors ()
	{
		ResetAnchors();
		UpdateAnchors();
	}
}
