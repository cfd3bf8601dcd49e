/*
 * Static help page for the system feature. Open requests the System_Guide_ExplainUI prefab with
 * onLoadRes as the callback. fillContent calls OnInt, which binds the back button to Close and
 * writes localized texts into fixed label paths. The return key also closes the window, and the
 * other overrides only call the base class or do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 体制说明界面
/// </summary>

public class UISystemExplain : UIBase
{
    readonly string UIAssetName = "System_Guide_ExplainUI";

	#region override

	public override void Open (UIData uidata, object data = null)
	{
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
		
	}

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

	public override void ClickReturnBack ()
	{
		Close ();
	}

    protected override void addEventListener()
    {
    }

	protected override void fillContent ()
	{
        OnInt();
	}

	protected override void handleLanguage ()
	{

	}

	protected override void removeEventListener ()
	{

	}

	protected override void afterFillContent ()
	{

	}

	public override void Dispose ()
	{
		base.Dispose ();
	}
	#endregion
    void OnInt()
    {
        UIButton btnBack = this.getElement<UIButton>("Title/btn_Back");
		// Every path below is looked up from the window root, so each one must match the prefab
		// layout.
		btnBack.onClick.Add(new EventDelegate(this.Close));

        // One label variable is reused for each text; each assignment fills a different label.
        UILabel back = this.getElement<UILabel>("Title/lbl_Title");
        back.text = I18N.T("help_zhidu_01");
        back = this.getElement<UILabel>("Detial_Grid/DetialPanel/Grid/upper/Label");
        back.text = I18N.T("help_zhidu_02");
        back = this.getElement<UILabel>("Detial_Grid/DetialPanel/Grid/mid/Label");
        back.text = I18N.T("help_zhidu_03");
        back = this.getElement<UILabel>("Detial_Grid/DetialPanel/Grid/mid/icon1/Label");
        back.text = I18N.T("help_zhidu_04");
        back = this.getElement<UILabel>("Detial_Grid/DetialPanel/Grid/mid/icon2/Label");
        back.text = I18N.T("help_zhidu_05");
        back = this.getElement<UILabel>("Detial_Grid/DetialPanel/Grid/bottom/Label");
        // The bottom label is a three-item numbered list; for example, texts A, B and C from
        // help_zhidu_06 to 08 become "1、A", "2、B" and "3、C" on separate lines.
        back.text = string.Format("1、{0}\n2、{1}\n3、{2}", I18N.T("help_zhidu_06"), I18N.T("help_zhidu_07"), I18N.T("help_zhidu_08"));
        back = this.getElement<UILabel>("Detial_Grid/DetialPanel/Grid/Info_Title_1/Title_Label");
        back.text = I18N.T("help_zhidu_09");
        back = this.getElement<UILabel>("Detial_Grid/DetialPanel/Grid/Info_Title_1/Label");
        back.text = I18N.T("help_zhidu_10");
        back = this.getElement<UILabel>("Detial_Grid/DetialPanel/Grid/Info_Title_2/Title_Label");
        back.text = I18N.T("help_zhidu_11");
        back = this.getElement<UILabel>("Detial_Grid/DetialPanel/Grid/Info_Title_2/Label");
        back.text = I18N.T("help_zhidu_12");

    }
}
