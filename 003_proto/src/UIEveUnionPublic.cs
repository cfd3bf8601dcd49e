/*
 * Fills and animates a fold-out list for alliance members or public members. FillAlliMember or
 * FillPubMember writes each entry into template labels, instantiates the template into ItemGrid,
 * works out the unfolded height from the item count and collapses the panel. Btn_ScaleViewPanel
 * tweens ViewPanel's height between BegLenght and EndLenght. The isUnfold flag flips only when the
 * tween completes, so RefreshScrollView refreshes the scroll panel only once the list has fully
 * opened.
 */
using System.Collections.Generic;

using UnityEngine;

using DG.Tweening;

public class AlliMemberInfo
{
	public int ID;
	public string Name;
	public int Strong;
}

public class PubMemberInfo
{
	public int ID;
	public string Name;
	public int StrNum;
	public int KillNum;
	public string Pic;
	public string[] Note;
}

public class mDropDownList : MonoBehaviour
{	
	//规定伸长到的长度
	public int EndLenght;
	/// <summary>
	/// Collapsed height, which is the same 2 that the fill methods and CloseView set directly.
	/// </summary>
	public int BegLenght = 2;
	//位置json下的结构，多加一层，加在panel下
	public UIWidget ViewPanel;
	//scrollview的panel，伸长过后则刷新一下
	public UIPanel ScrollView;
	
	public UILabel ListName;
	public UILabel PeoNum;

	public UIGrid ItemGrid;
	public Transform MemberItem;
	/// <summary>
	/// Row height of a member item. The unfolded height is this times the number of rows.
	/// </summary>
	private int MItemSpace = 50;
	
	public UILabel MItem_Name;
	public UILabel MItem_ID;
	public UILabel MItem_Str;

	public Transform PublicItem;
	/// <summary>
	/// Row height of a public-member item, used the same way as MItemSpace.
	/// </summary>
	private int PItemSpace = 104;

	public UILabel PItem_Name;
	public UILabel PItem_ID;
	public UITextList PItem_TList;
	public UILabel PItem_StrNum;
	public UILabel PItem_KilNum;
	public UISprite PItem_Head;
	
	//标记列表，在通过按钮发送进列表时，作为参数进入请求中然后至传递数据后返回放置标志
	public int DropDownListID;
	
	private bool isUnfold = false;

	public void FillAlliMember(List<AlliMemberInfo> mList)
	{
		PeoNum.text = mList.Count.ToString();
		// For example, 4 members give an unfolded height of 50 * 4 = 200. An empty list gives 0.
		EndLenght = MItemSpace * mList.Count;
		foreach (var item in mList)
		{
			// The template's labels are written before InstantiateObj is called on it, so each
			// instance is created after its row's values are set.
			MItem_ID.text = item.ID.ToString();
			MItem_Name.text = item.Name.ToString();
			MItem_Str.text = item.Strong.ToString();
			Transform temItem = MemberItem.InstantiateObj();
			UIUsefulTool.SetGridChild(temItem, ItemGrid.transform, true);
		}
		
		ItemGrid.repositionNow = true;
		// Each fill starts collapsed. Items are added to the grid and not cleared, so later calls
		// append to the earlier ones.
		ViewPanel.height = 2;
		isUnfold = false;
	}

	public void FillPubMember(List<PubMemberInfo> pList)
	{
		PeoNum.text = pList.Count.ToString();
		EndLenght = PItemSpace * pList.Count;
		foreach (var item in pList)
		{
			PItem_Head.spriteName = item.Pic;
			PItem_ID.text = item.ID.ToString();
			PItem_Name.text = item.Name;
			PItem_StrNum.text = item.StrNum.ToString();
			PItem_KilNum.text = item.KillNum.ToString();
			var temItem = PublicItem.InstantiateObj();
			temItem.GetComponent<mItemText>().AddText(item.Note);
			UIUsefulTool.SetGridChild(temItem, ItemGrid.transform, true);
		}
		ItemGrid.repositionNow = true;
		ViewPanel.height = 2;
		isUnfold = false;
	}

	public void Btn_ScaleViewPanel()
	{
		if (!isUnfold)
		{
			// Opening tweens to EndLenght over 0.2 seconds. isUnfold is set only in the completion
			// callback, so a second press during the tween starts another opening.
			DOTween.To(() => ViewPanel.height, x => ViewPanel.height = x, EndLenght, 0.2f).OnComplete(SetUnfoldSignTrue);
			return;
		}
		DOTween.To(() => ViewPanel.height, x => ViewPanel.height = x, BegLenght, 0.2f).OnComplete(SetUnfoldSignFalse);
	}

	void SetUnfoldSignTrue()
	{
		isUnfold = true;
	}

	void SetUnfoldSignFalse()
	{
		isUnfold = false;
		// The parent panel's alpha is set to 0 and then back to 1 in the same call, so it ends
		// fully visible.
		transform.parent.GetComponent<UIPanel>().alpha = 0f;
		transform.parent.GetComponent<UIPanel>().alpha = 1f;
	}

	public void CloseView()
	{
		ViewPanel.height = 2;
	}

	public void RefreshScrollView()
	{
		if (isUnfold)
		{
			ScrollView.Refresh();
		}
	}
}
