/*
 * Updata waits 0.3 s, then blinks the panel's alpha from 0 to 1. It also turns off
 * disableDragIfFits on every scroll view under the grid, so they can be dragged even when their
 * content fits.
 */
using UnityEngine;

public class UIPanelUpdate : MonoBehaviour {

	public GameObject grid;

   
	public void Updata(){
		Invoke ("UpdataPanel", 0.3f);
	}
	private void UpdataPanel(){

		GetComponent<UIPanel> ().alpha = 0f;
		GetComponent<UIPanel> ().alpha = 1f;

		SetAllChildDragIfFits(false); //使子物体可以拖动

	}

    public void SetAllChildDragIfFits(bool set)
    {
	    UIGrid uiGrid = grid.transform.GetComponent<UIGrid>();
	    var childList = uiGrid.GetChildList();
		for(int j=0; j< childList.Count; ++j){
			// Each child of the grid must carry a UIScrollView.
			childList[j].GetComponent<UIScrollView>().disableDragIfFits = set;
		}
    }
}
