/*
 * Stacks tabs vertically: each tab goes below the one before it by TabWide, plus ElementWide for
 * each child when that earlier tab is unfolded. Every instance adds UpdataItem to the static
 * De_UpdataItem in Awake and removes it in OnDestroy, so a fold click on any tab relayouts all
 * live widgets.
 */
using UnityEngine;
using System.Collections.Generic;

public class FoldWidget : MonoBehaviour {
	
	public float FristTab_Y;			// ＦristTab　ｙ轴起始坐标　
	
	public int TabWide;					// Tab的宽度
	public int ElementWide;				// Element的宽度
	
	public Transform TabGridParent;		// 父物体
	public List<FoldTabs> TabGroup = new List<FoldTabs>();
	
	
	public delegate void UpdataItemDelegate();
	public static UpdataItemDelegate De_UpdataItem;
	
	void Awake()
	{
		De_UpdataItem += UpdataItem;
	}
	
	public void OnDestroy()
	{
		De_UpdataItem -= UpdataItem;
	}
	
	void UpdataItem()
	{
		for(int i = 0 ; i < TabGroup.Count; i ++)
		{
			TabGroup[i].TabID = i;
			// Takes one child to be the Tab header, so a tab with 3 children counts 2 elements.
			TabGroup[i].ChildNum = TabGroup[i].gameObject.transform.childCount - 1;
			
			foreach (Transform detal in TabGroup[i].transform)
			{
				if (detal.name != "Tab")
				{
					TabGroup[i].SelfElementGroup.Add(detal.gameObject);
				}
			}
			
			DefaultInst(i);
		}
	}
	
	void DefaultInst(int Index)
	{
		if(Index > 0)
		{
			int mElementNum;
			if(TabGroup[Index - 1].IsUnfold)
			{
				mElementNum = TabGroup[Index - 1].ChildNum;
			}
			else
			{
				mElementNum = 0;
			}
			float tempY = TabGroup[Index - 1].transform.localPosition.y;
			// Example: previous y 100, TabWide 60, ElementWide 40 and 2 children gives -40 when
			// unfolded and 40 when folded. Tab 0 keeps its own position.
			float NeedTabY =  tempY - (TabWide + ElementWide * mElementNum);
			
			TabGroup[Index].transform.localPosition = new Vector3(0f,NeedTabY,0f);
		}
	}
}
