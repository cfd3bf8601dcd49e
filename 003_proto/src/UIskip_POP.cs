/*
 * Confirmation popup for skipping the player guide. fillContent hides the Top_skip button, shows
 * the sure dialog, sends OK to GuideMgr.Instance.ClickSkip, and sends cancel, mask and back
 * presses to Cancel. Cancel closes the popup and picks which UI camera takes input, based on the
 * current guide step.
 */
using UnityEngine;

public class UIskip_POP : UIBase
{
	UIButton btnOk;
	UIButton btnCancel;

	Transform sure;
	UIButton btnSkip;

	UILabel _title;
	UILabel _info;
	UILabel _ok;
	UILabel _cancel;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        
		AssetsMgr.Instance.GetAsset(onLoadRes,"ui.ab",new string[]{UIAssetName});
	}

	private readonly string UIAssetName = "skip_POP";
	protected override void addEventListener()
	{
	}

    public override void ClickReturnBack()
    {
        if(!IsMax()) return;
        Cancel();
    }

    protected override void fillContent()
	{	
		sure = getChild ("sure");
		_title = getElement<UILabel>(sure,"Lbl_title");
		_info = getElement<UILabel>(sure,"Lbl_info");

		btnOk 		= getElement<UIButton>(sure,"Btn_left");
		btnCancel 	= getElement<UIButton>(sure,"Btn_right");

		_ok = getElement<UILabel>(btnOk.transform,"Lbl");
		_cancel = getElement<UILabel>(btnCancel.transform,"Lbl");

		btnSkip	 	= getElement<UIButton>("Top_skip");

		btnSkip.gameObject.SetActive (false);
		sure.gameObject.SetActive (true);

		// Skip hides Top_skip, shows the dialog and binds both buttons, so the dialog is wired as
		// soon as content is filled.
		Skip(btnSkip.gameObject);

		UIEventListener.Get(getChild(sure,"Mask")).onClick = Cancel;
	}

	protected override void handleLanguage()
	{
        _title.text 	= I18N.T("player_guide_tips_1");
        _info.text 		= I18N.T("player_guide_tips_2");
        _ok.text 		= I18N.T("player_guide_tips_3");
        _cancel.text 	= I18N.T("player_guide_tips_4");
    }

	protected override void removeEventListener()
	{
	}

	protected override void afterFillContent()
	{
		// Raises this panel's NGUI depth far above typical values, so it sorts above panels with
		// lower depth.
		m_PageUI.GetComponent<UIPanel>().depth = 2000001;
	}

	private void Skip(GameObject go)
	{
		go.SetActive (false);
		sure.gameObject.SetActive (true);
		UIEventListener.Get(btnOk.gameObject).onClick = Ok;
		UIEventListener.Get(btnCancel.gameObject).onClick = Cancel;

	}

	private void Ok()
	{
		// Only calls ClickSkip and does not close this popup.
		GuideMgr.Instance.ClickSkip();
	}

	private void Cancel()
	{
		Close ();
		// Looks up click_type for the current guide id in player_guide, and int.Parse throws if
		// the row or value is missing. A value of 1, or an id listed in GuideConstants.Skips,
		// routes input to MainUICamera; otherwise MostFrontUICamera takes it. For example,
		// click_type "2" on an unlisted id picks the front camera.
		if (int.Parse (ConfigMgr.Instance.getTable ("player_guide") [GuideMgr.Instance.CurrentGuideID.ToString ()]["click_type"]) == 1
			|| GuideConstants.Skips.Contains(GuideMgr.Instance.CurrentGuideID))
		{
			GameMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);

		}
		else
		{
			GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
		}
	}

}
