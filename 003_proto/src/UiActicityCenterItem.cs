/*
 * Wraps a transform as a UI component adding nothing to its base.
 */
using proto.new_message;
using UnityEngine;

public class UiActicityCenterItem : UiComponent
{
	public UiActicityCenterItem(Transform trans)
		: base(trans)
	{
	}
}
