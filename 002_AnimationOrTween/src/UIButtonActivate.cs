using UnityEngine;
 
/// <summary>
/// Simple script that can be used to activate of deactivate an object when it is clicked.
/// </summary>
 
[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;
 
	void OnClick ()
	{
		// Sets target to state on every click. It does not flip, so repeated clicks change
		// nothing. With no target, a click has no effect.
		if (target != null)
		{
			NGUITools.SetActive(target, state);
		}
	}
}
