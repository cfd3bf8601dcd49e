// Stands in for HUDText of NGUI's HUD Text add-on (with the game's OnDeleted event): each Add shows a
// floating label under this object that stays, then rises and fades out; once the last one is gone,
// OnDeleted runs.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
	public delegate void OnDeletedDelegate ();

	public int fontSize = 20;
	public float riseDistance = 40f;
	public float fadeDuration = 1f;
	public event OnDeletedDelegate OnDeleted;

	class Entry
	{
		public float time;
		public float stay;
		public UILabel label;
	}

	List<Entry> mList = new List<Entry>();

	/// <summary>Shows obj (a number as +n / -n) in colour c; it starts to rise and fade after stayDuration seconds.</summary>
	public void Add (object obj, Color c, float stayDuration)
	{
		if (!enabled) return;
		string text;
		if (obj is float || obj is double || obj is int || obj is long)
		{
			double val = System.Convert.ToDouble(obj);
			if (val == 0) return;
			text = (val < 0 ? "-" : "+") + System.Math.Abs(System.Math.Round(val));
		}
		else text = obj != null ? obj.ToString() : "";

		GameObject go = new GameObject("HUD");
		go.layer = gameObject.layer;
		go.transform.parent = transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		UILabel label = go.AddComponent<UILabel>();
		label.fontSize = fontSize;
		label.overflowMethod = UILabel.Overflow.ResizeFreely;
		label.text = text;
		label.color = c;

		Entry ne = new Entry();
		ne.time = Time.time;
		ne.stay = stayDuration;
		ne.label = label;
		mList.Add(ne);
	}

	void Update ()
	{
		if (mList.Count == 0) return;
		float time = Time.time;
		for (int i = mList.Count - 1; i >= 0; --i)
		{
			Entry ent = mList[i];
			float t = time - ent.time - ent.stay;
			if (t < 0f) continue;
			float f = Mathf.Clamp01(t / Mathf.Max(0.01f, fadeDuration));
			if (ent.label != null)
			{
				ent.label.transform.localPosition = new Vector3(0f, riseDistance * f, 0f);
				ent.label.alpha = 1f - f;
			}
			if (f >= 1f)
			{
				if (ent.label != null) Destroy(ent.label.gameObject);
				mList.RemoveAt(i);
			}
		}
		if (mList.Count == 0 && OnDeleted != null) OnDeleted();
	}
}
