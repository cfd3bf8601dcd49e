// Stands in for NGUI's UICenterOnChild: springs the scroll view so that a child (the closest one, or the
// one asked for) is in the middle of the panel.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback (GameObject centeredObject);

	public float springStrength = 8f;
	public SpringPanel.OnFinished onFinished;
	public OnCenterCallback onCenter;

	UIScrollView mScrollView;
	GameObject mCenteredObject;

	public GameObject centeredObject { get { return mCenteredObject; } }

	void Start () { Recenter(); }

	void OnEnable ()
	{
		if (mScrollView)
		{
			mScrollView.centerOnChild = this;
			Recenter();
		}
	}

	void OnDisable ()
	{
		if (mScrollView) mScrollView.centerOnChild = null;
	}

	bool FindScrollView ()
	{
		if (mScrollView == null)
		{
			mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
			if (mScrollView == null)
			{
				enabled = false;
				return false;
			}
			mScrollView.centerOnChild = this;
		}
		return mScrollView.panel != null;
	}

	/// <summary>Centers on the active child closest to the panel's center.</summary>
	public void Recenter ()
	{
		if (!FindScrollView()) return;
		Transform trans = transform;
		if (trans.childCount == 0) return;

		Vector3[] corners = mScrollView.panel.worldCorners;
		Vector3 panelCenter = (corners[2] + corners[0]) * 0.5f;
		float min = float.MaxValue;
		Transform closest = null;
		for (int i = 0; i < trans.childCount; ++i)
		{
			Transform t = trans.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			// The distance is measured from the panel center alone; NGUI's UICenterOnChild shifts
			// this point by the scroll view's current momentum and applies nextPageThreshold.
			float sqrDist = Vector3.SqrMagnitude(t.position - panelCenter);
			if (sqrDist < min)
			{
				min = sqrDist;
				closest = t;
			}
		}
		CenterOn(closest, panelCenter);
	}

	void CenterOn (Transform target, Vector3 panelCenter)
	{
		if (target != null && mScrollView != null && mScrollView.panel != null)
		{
			Transform panelTrans = mScrollView.panel.cachedTransform;
			mCenteredObject = target.gameObject;
			Vector3 cp = panelTrans.InverseTransformPoint(target.position);
			Vector3 cc = panelTrans.InverseTransformPoint(panelCenter);
			Vector3 localOffset = cp - cc;
			if (!mScrollView.canMoveHorizontally) localOffset.x = 0f;
			if (!mScrollView.canMoveVertically) localOffset.y = 0f;
			localOffset.z = 0f;
			SpringPanel.Begin(mScrollView.panel.cachedGameObject, panelTrans.localPosition - localOffset, springStrength).onFinished = onFinished;
		}
		else mCenteredObject = null;

		if (onCenter != null) onCenter(mCenteredObject);
	}

	public void CenterOn (Transform target)
	{
		if (FindScrollView())
		{
			Vector3[] corners = mScrollView.panel.worldCorners;
			Vector3 panelCenter = (corners[2] + corners[0]) * 0.5f;
			CenterOn(target, panelCenter);
		}
	}
}
