/*
 * Popup for the first-charge pack. After firstchargepacks_pop loads, the mask closes it, the
 * button opens the charge gift list, and the top area is filled from the first entry of
 * TickMgr.Instance.ActivityItems. It listens to OnRefreshGiftList so the same fill reruns on each
 * gift refresh, and it unsubscribes only while TickMgr still exists.
 */
using UnityEngine;

public class UIfirstchargepacks_pop : UIBase {
	
	private UILabel _title;
	private UILabel _btnName;
	private UILabel _desc1;
	private UILabel _desc2;

	private Transform _btnGoto;

	private readonly string UIAssetName = "firstchargepacks_pop";

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName });
    }

	protected override void addEventListener ()
	{
		TickMgr.Instance.OnRefreshGiftList += UpdateGiftList;
	}

    protected override void fillContent()
    {
        /* 监听点击关闭按钮*/
        UIEventListener.Get(getChild("MASK")).onClick = CloseWindow;

		_title 		= getElement<UILabel>("Lbl_title");
		_btnName 	= getElement<UILabel>("Bottom_info/Btn_/Lbl");
		_desc1 		= getElement<UILabel>("Top_info/Lbl_");
		_desc2 		= getElement<UILabel>("Bottom_info/Lbl");

		_btnGoto 	= getChild("Bottom_info/Btn_");

		UIEventListener.Get(_btnGoto).onClick 	= GotoStore;

		UpdateGiftList();

    }

    public override void ClickReturnBack()
    {
        if(!IsMax()) return;
        CloseWindow();
    }

    protected override void handleLanguage()
    {
		_desc1.text = I18N.T("shop_10");
		_desc2.text = I18N.T("shop_11");
		_btnName.text = I18N.T("shop_12");
    }

	protected override void removeEventListener ()
	{
		if(TickMgr.Instance)
		{
			TickMgr.Instance.OnRefreshGiftList -= UpdateGiftList;
		}
	}

    protected override void afterFillContent()
    {
    }

	private void GotoStore()
	{
		UIMgr.Instance.Open_UI_Charge_Gift_List();
	}

    private void CloseWindow()
    {
       Close();
    }

	private void UpdateGiftList()
	{
		// Only ActivityItems[0] is used. A null or empty list leaves the top area and title as
		// loaded.
		if(TickMgr.Instance.ActivityItems != null && TickMgr.Instance.ActivityItems.Count > 0)
		{
			TickMgr.Instance.ActivityItems[0].InitCharge (getChild("Top_info").gameObject,_title);
		}
	}

}
