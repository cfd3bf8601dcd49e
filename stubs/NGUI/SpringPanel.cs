// Stands in for NGUI's SpringPanel: springs a panel's position (and its clip offset with it) to a target
// over frames, then calls onFinished.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished ();

	static public SpringPanel current;

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	UIPanel mPanel;
	UIScrollView mDrag;

	void Start ()
	{
		mPanel = GetComponent<UIPanel>();
		mDrag = NGUITools.Existing<UIScrollView>(gameObject);
	}

	void Update ()
	{
		if (mPanel == null) Start();
		// Time.deltaTime is 0 while Time.timeScale is 0, so the spring stops in a paused game;
		// NGUI's SpringPanel uses RealTime.deltaTime and keeps moving.
		float delta = Time.deltaTime;
		bool trigger = false;
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, NGUIMath.SpringLerp(strength, delta));

		if ((after - target).sqrMagnitude < 0.01f)
		{
			after = target;
			enabled = false;
			trigger = true;
		}
		if (mDrag != null)
		{
			mDrag.MoveRelative(after - before);
		}
		else
		{
			transform.localPosition = after;
			Vector3 offset = after - before;
			Vector2 cr = mPanel.clipOffset;
			cr.x -= offset.x;
			cr.y -= offset.y;
			mPanel.clipOffset = cr;
		}

		if (trigger && onFinished != null)
		{
			current = this;
			onFinished();
			current = null;
		}
	}

	static public SpringPanel Begin (GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}
