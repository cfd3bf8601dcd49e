// Stands in for NGUI's NGUITools: hierarchy helpers (activation, finding, destroying, widget colliders).
using UnityEngine;

static public class NGUITools
{
	static public bool GetActive (Behaviour mb)
	{
		return mb && mb.enabled && mb.gameObject.activeInHierarchy;
	}

	static public bool GetActive (GameObject go)
	{
		return go && go.activeInHierarchy;
	}

	/// <summary>Activates or deactivates the object.</summary>
	static public void SetActive (GameObject go, bool state)
	{
		if (go)
		{
			if (state) Activate(go.transform);
			else go.SetActive(false);
		}
	}

	/// <summary>Activates t; if all of its children are inactive (an old-style hierarchy), they are activated too.</summary>
	static void Activate (Transform t)
	{
		t.gameObject.SetActive(true);
		for (int i = 0, imax = t.childCount; i < imax; ++i)
			if (t.GetChild(i).gameObject.activeSelf) return;
		for (int i = 0, imax = t.childCount; i < imax; ++i)
			Activate(t.GetChild(i));
	}

	/// <summary>The component of type T already on go, or null. Unlike GetComponent it makes none on a blank
	/// placeholder object, so NGUI's own lookups add no parts that the object doesn't have.</summary>
	static public T Existing<T> (GameObject go) where T : Component
	{
		if (go == null) return null;
		T[] comps = go.GetComponents<T>();
		return comps.Length > 0 ? comps[0] : null;
	}

	static public T FindInParents<T> (GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = Existing<T>(t.gameObject);
			if (comp != null) return comp;
		}
		return null;
	}

	static public void Destroy (UnityEngine.Object obj)
	{
		if (obj)
		{
			GameObject go = obj as GameObject;
			if (go != null) go.transform.parent = null;
			UnityEngine.Object.Destroy(obj);
		}
	}

	/// <summary>Adds a box collider sized to the object's widgets, or resizes the one there.</summary>
	static public void AddWidgetCollider (GameObject go)
	{
		if (go == null) return;
		BoxCollider box = Existing<BoxCollider>(go);
		if (box == null)
		{
			box = go.AddComponent<BoxCollider>();
			box.isTrigger = true;
		}
		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(go.transform, go.transform);
		box.center = b.center;
		box.size = new Vector3(b.size.x, b.size.y, 0f);
	}
}
