/*
 * Shows a confirmation dialog configured by a PopDialogArg read when the content fills. With no
 * cancel text it shows the one-button Warning layout, and with both ok and cancel text it shows
 * the two-button Speed layout. Each button closes the page and hands the arg's matching callback
 * to GameMgr's queue rather than running it inside the click. Filling the content also stops a
 * running guide.
 */
using System;
using UnityEngine;

public class UIShowTips: UIBase
{
    public UIShowTips() { }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "ShowTipsUI");
    }

    private PopDialogArg _arg;

    public override void ClickReturnBack()
    {
        // The back key acts as Cancel only when the arg marks itself returnable and HasArg reports
        // an arg; otherwise back does nothing.
        if (_arg != null && _arg.IsAndroidReturnable && HasArg())
        {
            OnCancel();
        }
    }

    protected override void fillContent()
    {
        _arg = GetArgData<PopDialogArg>();
        if (_arg != null && _arg.IsClosable)
        {
            Transform MultiplierCbtn = getChild("Confirm");
            // When the arg is closable, a click on the Confirm root closes the page directly,
            // without queueing either callback.
            UIEventListener.Get(MultiplierCbtn).onClick = Close; 
        }

        Transform Cbtn = getChild("Confirm/Speed/Btn_Cancel");
        SetButtonClickEvent(Cbtn, OnCancel);

        Cbtn = getChild("Confirm/Warning/Btn_Confirm");
        SetButtonClickEvent(Cbtn, OnClickConfirm);

        Cbtn = getChild("Confirm/Speed/Btn_Speed");
        SetButtonClickEvent(Cbtn, OnClickOk);

        m_PageUI.GetComponent<UIPanel>().depth = 200;

        if (_arg != null)
        {
            // Missing cancel text is tested first, so an arg with ok text but no cancel text, or
            // with neither, gets the one-button layout; only cancel text without ok text reaches
            // the log branch.
            if (string.IsNullOrEmpty(_arg.CancelText))
            {
                SetOkPanel();
            }
            else if(!string.IsNullOrEmpty(_arg.OkText) && !string.IsNullOrEmpty(_arg.CancelText))
            {
                SetOkCanclePanel();
            }
            else
            {
                Log.ETag("ui", "PopDialogArg 参数异常 {0}", _arg);
            }

            if (GuideMgr.Instance.IsGuideing)
            {
                GuideMgr.Instance.StopGuilde(false);
            }
        }
        else
        {
            Log.ETag("ui", "fillContent PopDialogArg is null");
        }
    }

    private void SetOkCanclePanel()
    {
        if (_arg == null)
        {
            Log.ETag("ui", "_Arg is null");
            return;
        }

        Transform tran = getChild("Confirm");
        tran.SetActive(true);
        tran = getChild("Confirm/Speed");
        tran.SetActive(true);

        var lblTitle = getElement<UILabel>("Confirm/Speed/lbl_Title");
        if (lblTitle)
        {
            lblTitle.text = _arg.Title;
        }

        var lblCancel = getElement<UILabel>("Confirm/Speed/Btn_Cancel/Label");
        if (lblCancel)
        {
            lblCancel.text = _arg.CancelText;
        }

        var lblOk = getElement<UILabel>("Confirm/Speed/Btn_Speed/Label");
        if (lblOk)
        {
            lblOk.text = _arg.OkText;
        }

        var lblContent = getElement<UILabel>("Confirm/Speed/lbl_Content");
        if (lblContent)
        {
            // Each '|' in the message becomes a line break, so A|B shows as two lines.
            lblContent.text = _arg.Msg.Replace("|", "\r\n");
        }
    }

    private void SetOkPanel()
    {
        if (_arg == null)
        {
            Log.ETag("ui", "_Arg is null");
            return;
        }

        Transform tran = getChild("Confirm");
        tran.SetActive(true);
        tran = getChild("Confirm/Warning");
        tran.SetActive(true);


        var lblTitle = getElement<UILabel>("Confirm/Warning/lbl_Title");
        if (lblTitle)
        {
            lblTitle.text = _arg.Title;
        }

        var lblOk = getElement<UILabel>("Confirm/Warning/Btn_Confirm/Label");
        if (lblOk)
        {
            lblOk.text = _arg.OkText;
        }

        var lblContent = getElement<UILabel>("Confirm/Warning/lbl_Content");
        if (lblContent)
        {
            lblContent.text = _arg.Msg.Replace("|", "\r\n");
        }
    }

    private void OnClickOk()
    {
        Action okAction = null;
        if (_arg != null)
        {
            if (_arg.OnOk != null)
            {
                okAction = _arg.OnOk;
            }
            else
            {
                Log.I("ui", "OnOk is null");
            }
        }
        else
        {
            Log.ETag("ui", "OnClickOk arg is null");
        }
        // The page closes before the ok action is queued; when the arg or its OnOk is missing,
        // null is what gets passed to Enqueue.
        Close();
        GameMgr.Instance.Enqueue(okAction);
    }

    private void OnClickConfirm()
    {
        // The Warning layout's confirm button shares the ok path, so both layouts end in OnOk.
        OnClickOk();
    }

    private void OnCancel()
    {
        // Unlike OnClickOk, the page closes before the arg is read; the cancel callback is still
        // queued afterwards, or null if there is none.
        Close();
        Action cancelAction = null;
        if (_arg != null)
        {
            if (_arg.OnCancel != null)
            {
                cancelAction = _arg.OnCancel;
            }
            else
            {
                Log.I("ui", "OnCancel is null");
            }
        }
        else
        {
            Log.ETag("ui", "OnCancel arg is null");
        }
        GameMgr.Instance.Enqueue(cancelAction);
    }
}
