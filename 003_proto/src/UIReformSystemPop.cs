/*
 * Confirmation popup for a reform request. Open loads the Study_immediatelyPOP prefab, and
 * fillContent runs OnInit, which reads the TargetSystemData passed as the window argument. The
 * mask and the left button close the popup. The right button sends that same argument to
 * SystemDataMgr.Reform_System_Request and does not close the popup itself. The remaining overrides
 * only call the base class or do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIReformSystemPop : UIBase
{
    readonly string UIAssetName = "Study_immediatelyPOP";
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

    protected override void addEventListener()
    {
    }

	protected override void fillContent ()
	{
        OnInit();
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

    void OnInit()
    {
		// The argument is captured by the right-button delegate below, so the request always uses
		// the data the popup was opened with.
		TargetSystemData args = this.GetArgData<TargetSystemData> ();
        
        Transform bg = this.getElement<Transform>("Bg_mask");
        UIEventListener.Get(bg).onClick = delegate {
            CloseWindow();
        };
        
        UIButton btnleft = this.getElement<UIButton>("Bg_pop/Btn_left");
        UIEventListener.Get(btnleft).onClick = delegate {
            CloseWindow();
        };
        
        //title
        UILabel Title = this.getElement<UILabel>("Bg_pop/Lbl_title");
		Title.text = I18N.T ("system_btn_1");
        //info
        UILabel Label_info = this.getElement<UILabel>("Bg_pop/Lbl_info");
        // The reform time is divided by 3600 as a float before formatting; for example, 5400
        // becomes 1.5.
        Label_info.text = string.Format(I18N.T("system_24"), (SystemDataMgr.Instance.ReformSystemTime * 1.0f) / 3600.0f);

        // 取消 
        UILabel Btn_Translate_left_cancle = this.getElement<UILabel>("Bg_pop/Btn_left/Lbl");
		Btn_Translate_left_cancle.text = I18N.T ("system_btn_4");
        // 确定
        UILabel Btn_Translate_right_confirm = this.getElement<UILabel>("Bg_pop/Btn_right/Lbl");
        Btn_Translate_right_confirm.text = I18N.T("system_btn_3");
        //按钮回调
        UIButton Btn_Translate_right = this.getElement<UIButton>("Bg_pop/Btn_right");
        UIEventListener.Get(Btn_Translate_right).onClick = delegate
        {
            SystemDataMgr.Instance.Reform_System_Request(args);
        };
       
    }
	/// <summary>
	/// 关闭Pop
	/// </summary>
	void CloseWindow ()
	{
		Close ();
	}

	/// <summary>
	/// The return key takes the same path as the cancel button and the mask.
	/// </summary>
	public override void ClickReturnBack ()
	{
		CloseWindow ();
	}
	#endregion
}
