// Stands in for NGUI's UIEventListener as this game has it: delegates called by the event messages
// (OnClick, OnPress, OnSelect, OnDragStart, OnDrag, OnDragEnd) that its GameObject receives. In the game's
// version onClick, onDragStart and onDragEnd take no argument, onDrag gets the transform, and
// onClickTransform (its own addition) is onClick with the transform.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate ();
	public delegate void BoolDelegate (GameObject go, bool state);
	public delegate void VectorDelegate (Transform go, Vector2 delta);
	public delegate void TransformDelegate (Transform trans);

	public VoidDelegate onClick;
	public TransformDelegate onClickTransform;
	public BoolDelegate onPress;
	public BoolDelegate onSelect;
	public VoidDelegate onDragStart;
	public VectorDelegate onDrag;
	public VoidDelegate onDragEnd;

	void OnClick ()
	{
		if (onClick != null) onClick();
		if (onClickTransform != null) onClickTransform(transform);
	}

	void OnPress (bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
	void OnSelect (bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
	void OnDragStart () { if (onDragStart != null) onDragStart(); }
	void OnDrag (Vector2 delta) { if (onDrag != null) onDrag(transform, delta); }
	void OnDragEnd () { if (onDragEnd != null) onDragEnd(); }

	static public UIEventListener Get (GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}

	static public UIEventListener Get (Component comp) { return Get(comp.gameObject); }
}
