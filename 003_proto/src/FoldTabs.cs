/*
 * When UpDownButton is clicked, hides this tab's listed elements and rotates the button to 0
 * degrees if the tab is unfolded, or shows them and rotates it to -90 if it is folded. It then
 * flips IsUnfold and invokes the static FoldWidget.De_UpdataItem, so every subscribed widget
 * restacks its tabs.
 */
using UnityEngine;
using System.Collections.Generic;

public class FoldTabs : MonoBehaviour {
	
	public int TabID;				// 这是第几个Tab
	public int ChildNum;			// Elemnet数量
	public bool IsUnfold = true;	// 当前是否展开
	
	public GameObject UpDownButton;
	public List<GameObject> SelfElementGroup = new List<GameObject>();
	
	
	protected void Awake()
	{
		if(UpDownButton)
			UIEventListener.Get(UpDownButton.transform).onClick = UpDownButtonFunc;
		else 
		{
			Log.ETag("build","UpDownButton is null");
		}
		
	}
	
	void UpDownButtonFunc()
	{
		if(IsUnfold)
		{
			UpDownButton.transform.localRotation = Quaternion.Euler(0,0,0);
			foreach(GameObject item in SelfElementGroup)
			{
				item.SetActive(false);
			}
			
		}
		else
		{
			UpDownButton.transform.localRotation = Quaternion.Euler(0,0,-90);
			foreach(GameObject item in SelfElementGroup)
			{
				item.SetActive(true);
			}
			
		}
		
		IsUnfold = !IsUnfold;
		
		FoldWidget.De_UpdataItem();
	}
}
