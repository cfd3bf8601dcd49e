/// <summary>
/// Opens a popup from the "share_POP" prefab, and its int argument picks one of two variants.
/// Values 1 and 2 each set their own icon and three localized texts and bind the button to
/// GotoFaceBook or GotoAppStore. Any other value is logged and leaves the prefab texts with no
/// button handler. The background mask and the back action both close the popup. Each button
/// handler first sends a client action request (id 2000 or 2001, with an empty JSON object), then
/// closes the popup and opens an address decoded from a Base64 string, tagged "fbAgree" or
/// "appComment".
/// </summary>
public class UiSharePop : UIBase
{
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "share_POP" });
    }

    protected override void fillContent()
    {
        var btn = getChild("BG_mask");
        UIEventListener.Get(btn).onClick = CloseWindow;

        var type = GetArgData<int>();

        var icon = getElement<UISprite>("Mid_info/Icon_picture");
        var title = getElement<UILabel>("bg_pop/Lbl_title");
        var desc = getElement<UILabel>("Mid_info/Label");
        var lblBtn = getElement<UILabel>("Btn/Lbl");
        var button = getElement<UIButton>("Btn");

        switch (type)
        {
            case 1:
                icon.spriteName = "Image_facebook";
                title.text = I18N.T("facebook_01");
                desc.text = I18N.T("facebook_02");
                lblBtn.text = I18N.T("facebook_03");
                SetButtonClickEvent(button, GotoFaceBook);
                break;
            case 2:
                title.text = I18N.T("facebook_04");
                desc.text = I18N.T("facebook_05");
                lblBtn.text = I18N.T("facebook_06");
                icon.spriteName = "Image_zan";
                SetButtonClickEvent(button, GotoAppStore);
                break;
            default:
                Log.ETag("share", "unknown type {0}", type);
                break;
        }


    }

    private void GotoFaceBook()
    {
        C2S.c2s_client_action_request(2000,"{}");
        CloseWindow();
        GalveniaSDK.OpenUrl(Base64.DecodeBase64("aHR0cHM6Ly93d3cuZmFjZWJvb2suY29tLzQ4NDk0Nzk2NTI3ODAwMw=="), "fbAgree");
    }

    private void GotoAppStore()
    {
        C2S.c2s_client_action_request(2001, "{}");
        CloseWindow();
        GalveniaSDK.OpenUrl(Base64.DecodeBase64("aHR0cHM6Ly9hZC5lZnVuc2EuY29tL2Fkc19kb3dubG9hZC5zaHRtbD9hZHZlcnRpc2VyPWVmdW5hY3Rpdml0eTEmZ2FtZUNvZGU9c2VjdCZhZHNpZD01cw=="), "appComment");
    }

    public override void ClickReturnBack()
    {
        CloseWindow();
    }

    private void CloseWindow()
    {
        Close();
    }
}
