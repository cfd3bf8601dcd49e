/*
 * Wraps one property row under the given transform. The constructor finds its name and value
 * labels once by fixed child paths, and SetInfo and SetColor then always write both labels
 * together.
 */
using UnityEngine;


public class UiAhPropertyItem : UiComponent
{
    private readonly UILabel _lblPropName;
    private readonly UILabel _lblPropValue;
	public UiAhPropertyItem(Transform trans) : base(trans)
	{
		_lblPropName = this.GetElement<UILabel>("propLine/Name_bg");
		_lblPropValue = this.GetElement<UILabel>("propLine/Value");
	}

	public void SetInfo(string propName, string propValue)
	{
        _lblPropName.text = propName;
        _lblPropValue.text = propValue;
	}

    public void SetColor(Color color)
    {
        _lblPropName.color = color;
        _lblPropValue.color = color;
    }
}
