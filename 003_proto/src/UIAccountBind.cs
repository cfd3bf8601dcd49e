/*
 * Account-binding panel. Open requests the Account_BindUI asset. fillContent finds the labels and
 * buttons by hierarchy path, sets the second button's icon to the Google sprite, fills the binding
 * texts, draws the head icon and wires the buttons. handleLanguage sets the remaining localized
 * texts, the power and the name. Reset asks for confirmation in a dialog, and a confirmed reset
 * disables the button and sends a recreate-role request.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class UIAccountBind : UIBase
{
    readonly string UIAssetName = "Account_BindUI";

    UILabel facebookStatus;
    UILabel gameCenterStatus;
    UILabel bindFacebookText;
    UILabel bindGameCenterText;
    UISprite sprGameCenter;
    UILabel status;
    UILabel switchAccount;
    UILabel resetText;
    UILabel uiTip;
    UILabel title;
    UILabel nick;
    UILabel power;
    Transform headIcon;

    UIButton btnBindFB;
    UIButton btnBindGC;
    UIButton btnSwitch;
    UIButton btnReset;
    /// <summary>
    /// Both bind buttons stay enabled and both statuses show the pleyer_accounts_2 text, because
    /// the two "have info" flags are fixed at false.
    /// </summary>
    private void UpdateUI()
    {
        var haveFBInfo = false;
        var haveGCInfo = false;
        SetButtonEnable(btnBindFB);
        bindFacebookText.text = I18N.T("pleyer_accounts_3");
        facebookStatus.text = string.Format("Facebook:{0}",I18N.T("pleyer_accounts_2"));

        SetButtonEnable(btnBindGC);
        var key = "pleyer_accounts_15";
        bindGameCenterText.text = I18N.T(key);
        gameCenterStatus.text = string.Format("GooglePlay:{0}",I18N.T("pleyer_accounts_2"));

        // Uses NGUI color markup: [RRGGBB]text[-]. With both flags false, the result is
        // [FF2200]<pleyer_accounts_5>:<pleyer_accounts_7>[-], the red variant.
        status.text = string.Format("[{0}]{1}:{2}[-]", (haveFBInfo || haveGCInfo) ? "00F600" : "FF2200", I18N.T("pleyer_accounts_5"),
            (haveFBInfo || haveGCInfo) ? I18N.T("pleyer_accounts_6") : I18N.T("pleyer_accounts_7"));
    }

    protected override void fillContent()
    {
        facebookStatus = getElement<UILabel>("Mid/Btn_Facebook/Label_F");
        gameCenterStatus = getElement<UILabel>("Mid/Btn_GameCenter/Label_G");
        sprGameCenter = getElement<UISprite>("Mid/Btn_GameCenter/ICON");
        sprGameCenter.spriteName = "Google";
        headIcon = getChild("Upper_Bg/Icon");

        bindFacebookText = getElement<UILabel>("Mid/Btn_Facebook/Lbl_FB");
        bindGameCenterText = getElement<UILabel>("Mid/Btn_GameCenter/Lbl_GC");
        status = getElement<UILabel>("Bottom_Btn/Label_state");
        switchAccount = getElement<UILabel>("Bottom_Btn/Btn_switch/Lbl_ADM");
        resetText = getElement<UILabel>("Bottom_Btn/Btn_new/Lbl_NEW");
        uiTip = getElement<UILabel>("Bottom_Btn/Label_tips");

        btnBindFB = getElement<UIButton>("Mid/Btn_Facebook");
        btnBindGC = getElement<UIButton>("Mid/Btn_GameCenter");
        btnSwitch = getElement<UIButton>("Bottom_Btn/Btn_switch");
        btnReset = getElement<UIButton>("Bottom_Btn/Btn_new");

        title = getElement<UILabel>("Top_title/Bg/lbl_Title");
        nick = getElement<UILabel>("Upper_Bg/Label_name");
        power =getElement<UILabel>("Upper_Bg/Label_Strength");

        UpdateUI();

        // Head id and VIP level come from the shared user data.
        headIcon.SetPlayerHeadIconGroup("icon", DataMgr.Instance.UserData.HeadId, DataMgr.Instance.UserData.VipLv);

        SetButtonClickEvent(btnBindFB, BindFacebook);
        SetButtonClickEvent(btnBindGC, BindGameCenter);
        SetButtonClickEvent(btnSwitch, AccountSwitch);
        SetButtonClickEvent(btnReset, AccountReset);
        SetButtonClickEvent(getChild("Top_title/Btn_Return"), CloseWindow);
    }

    private void CloseWindow()
    {
        Close();
    }
    private void BindFacebook()
    {
        Log.D("绑定Facebook");
    }

    private void BindGameCenter()
    {
    }

    private void AccountSwitch()
    {
    }

    private void AccountReset()
    {
        Log.W("AccountReset 账号重置");
        var key = "pleyer_accounts_14";
        // The first argument is the callback that receives the dialog result. The other four are
        // localized strings, two of which use the same pleyer_accounts_9 key.
        UIMgr.Instance.PopupDialog(Reset, I18N.T("pleyer_accounts_9"), I18N.T("pleyer_accounts_12"), I18N.T("pleyer_accounts_9"), I18N.T(key));
    }

    public override void ClickReturnBack()
    {
        // The return key closes the panel only when IsMax reports true. Otherwise it is ignored.
        if (!IsMax())
            return;
        CloseWindow();
    }

    private void Reset(int ret)
    {
        // Only a result of 1 counts as confirmation. Any other value just logs.
        if (ret == 1)
        {
            // The button is disabled before the request is sent, so it cannot be pressed again
            // afterwards.
            SetButtonDisable(btnReset);
            Log.W("devlog UIAccountBind 向服务器发送切换剧情引导状态的消息");
            NetMgr.Instance.Recreate_Role_Request();
        }
        else
        {
            Log.W("不重置");
        }
    }


    protected override void handleLanguage()
    {
        switchAccount.text = I18N.T("pleyer_accounts_8");
        resetText.text = I18N.T("pleyer_accounts_9");
        uiTip.text = I18N.T("pleyer_accounts_10");

        // "N0" formats power with group separators and no decimals, for example 1234567 as
        // 1,234,567 under an English culture.
        power.text = string.Format("{0}:{1}", I18N.T("resources_12"), DataMgr.Instance.UserData.Power.ToString("N0"));
        title.text = I18N.T("pleyer_accounts_11");
        // Example: tag ABC and name Bob produce "(ABC)Bob".
        nick.text = string.Format("({0}){1}", DataMgr.Instance.UserData.LeagueTag, DataMgr.Instance.UserData.UserName);
    }



    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Loads the panel prefab from the ui.ab bundle and hands the result to onLoadRes.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
}
