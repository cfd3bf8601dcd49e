/*
 * Holds one army type's slider, input box, counts and icon for a selection row.
 */
using UnityEngine;

public class Slider_Item : MonoBehaviour
{
	public int ArmyID;
	public int ArmyNum;
	public UISprite Icon;
	public UILabel ArmyTypeName;
	public UISlider m_Slider;
	public UIInput m_Input;
	public int CurSelectCount;
	public int CurMaxValue;

	private void Awake()
	{
	}
}
