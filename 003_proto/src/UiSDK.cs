/// <summary>
/// Opens a panel from the "SDKUI" prefab. When it is filled, it caches the SDK user id, and both
/// the close button and the back action close it. Each private Click handler calls one SDK function
/// with fixed sample arguments: an immediate or scheduled local push, cancelling push "1", setting
/// a language, an invitation, sharing a local picture, sending a "login" event, or showing or
/// destroying the float window. ClickSendEvent passes the cached _userId, so it depends on
/// fillContent having run first.
/// </summary>
public class UiSDK : UIBase
{
    private string _userId;
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "SDKUI" });
    }

    protected override void fillContent()
    {
        _userId = GalveniaSDK.SdkUser.Instance.UserId;
        
        var btn = getElement<UIButton>("Title/btn_Close");
        SetButtonClickEvent(btn, CloseWindow);
    }

    public override void ClickReturnBack()
    {
        CloseWindow();
    }

    private void CloseWindow()
    {
        Close();
    }

    private void ClickPushLocalImme()
    {
        MelraNex.Instance.PushLocalImme("biaoti", "content");
    }
    private void ClickPushLocal()
    {
        MelraNex.Instance.PushLocal("1", "biaoti2", "content2", 100);
    }
    private void ClickCancelPushLocal()
    {
        MelraNex.Instance.CancelPushLocal("1");
    }
    private void ClickSetLanguage()
    {
        MelraNex.Instance.SetLanguage(RalvilorLanguage.zh_HK);
    }
    private void ClickInvitation()//邀请
    {
        var player = DataMgr.Instance.UserData;
        MelraNex.Instance.Invitation("RALVILOR_INVITE_FACEBOOK", GalveniaSDK.SdkUser.Instance.UserId, DataMgr.CKingID, player.UserId, player.UserName, player.Level, "Hello");
    }
    private void ClickShareFbLocalPic()//分享一个本地图片
    {
        MelraNex.Instance.ShareFbLocalPic("");
    }
    private void ClickShareFbWebLink()//分享一个连接
    {

    }
    private void ClickSendEvent()  //发送一个事件
    {
        MelraNex.Instance.SendEvent(
            "login",
            DataMgr.Instance.UserData.UserId,
            DataMgr.Instance.UserData.UserName,
            DataMgr.Instance.UserData.Level,
            DataMgr.CKingID,
            DataMgr.CKing_Name,
            this._userId,
            "{}");
    }

    private void ClickOpenUrl()
    {
    }

    private void ClickCustomerService()
    {
    }

    private void ClickShowFloatWindow()
    {
        var player = DataMgr.Instance.UserData;
        MelraNex.Instance.ShowFloatWindow(GalveniaSDK.SdkUser.Instance.UserId, DataMgr.CKingID, player.UserId, player.Level, player.UserName, string.Empty);
    }

    private void ClickDestroyFloatWindow()
    {
        MelraNex.Instance.DestroyFloatWindow();
    }
}
