// Stands in for NGUI's UIToggledObjects: objects shown while the toggle on the same GameObject is on.
using System.Collections.Generic;
using UnityEngine;

public class UIToggledObjects : MonoBehaviour
{
	public List<GameObject> activate;
	public List<GameObject> deactivate;

	void Awake ()
	{
		UIToggle toggle = NGUITools.Existing<UIToggle>(gameObject);
		if (toggle != null) EventDelegate.Add(toggle.onChange, Toggle);
	}

	public void Toggle ()
	{
		bool val = UIToggle.current.value;
		if (enabled)
		{
			if (activate != null) for (int i = 0; i < activate.Count; ++i) NGUITools.SetActive(activate[i], val);
			if (deactivate != null) for (int i = 0; i < deactivate.Count; ++i) NGUITools.SetActive(deactivate[i], !val);
		}
	}
}
