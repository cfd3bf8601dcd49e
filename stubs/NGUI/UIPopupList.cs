// Stands in for NGUI's UIPopupList: its items and the chosen value; choosing runs onChange with
// UIPopupList.current set (no list is drawn).
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	static public UIPopupList current;

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] string mSelectedItem;

	public string value
	{
		get { return mSelectedItem; }
		set
		{
			mSelectedItem = value;
			if (mSelectedItem == null) return;
			if (current != this)
			{
				UIPopupList old = current;
				current = this;
				try { EventDelegate.Execute(onChange); }
				finally { current = old; }
			}
		}
	}
}
