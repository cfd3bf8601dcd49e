using UnityEngine;

/// <summary>
/// This script, when attached to a label, will make the label's text be selectable via a combo box.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Language Selection")]
[RequireComponent(typeof(UIPopupList))]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

	void Awake ()
	{
		mList = GetComponent<UIPopupList>();
		// Filling the list in Awake sets mList.value before Start adds the onChange listener, so
		// the initial selection does not reassign Localization.language.
		Refresh();
	}

	void Start ()
	{
		// Automatically change the language when the saved option changes
		EventDelegate.Add(mList.onChange, delegate()
		{
			// UIPopupList.current is the list that is raising onChange.
			Localization.language = UIPopupList.current.value;
		});
	}

	/// <summary>
	/// Refresh the popup list's contents.
	/// </summary>

	public void Refresh ()
	{
		if (mList != null && Localization.knownLanguages != null)
		{
			mList.items.Clear();
			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i) mList.items.Add(Localization.knownLanguages[i]);
			mList.value = Localization.language;
		}
	}
}
