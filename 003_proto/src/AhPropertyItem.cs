/*
 * Holds the two labels of one property row and writes text into them, or logs a ui-tagged error
 * when the matching label is not assigned.
 */
using UnityEngine;

public class AhPropertyItem : MonoBehaviour {
	
	public UILabel TitleInfoLable;			// 说明
	public UILabel valueLable;			// 值

	public void SetTitle(string title)
	{
		if(TitleInfoLable)
		{
			TitleInfoLable.text = title;
		}
		else{
			Log.ETag("ui","TitleInfoLable is null");
		}
	}

	public void SetValue(string value)
	{
		if(valueLable)
		{
			valueLable.text = value;
		}
		else
		{
			Log.ETag("ui","valueLabel is null");
		}
	}
}
