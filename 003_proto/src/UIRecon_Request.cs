using UnityEngine;

/// <summary>
/// Shows the request popup for scouting a map point. Open requests the popup's asset with onLoadRes
/// as the callback. fillContent reads the PointInfo argument, asks the server for the target
/// player's info, fills the labels and shows the march time. The player icon and the price arrive
/// later through events. The recon button sends the request through ReconMgr and then closes the
/// popup.
/// </summary>
public class UIRecon_Request : UIBase
{
    private UISprite _icon;
    private UILabel _playerName;
    private UILabel _cityName;
    private UILabel _coordinate;
    private UILabel _priceLable;
    private UILabel _timeShow;
    private UIButton _reconButton;
    private Transform _closeBg;
    private PointInfo _point;

    private UILabel _title;
    private UILabel _priceBg;
    private UILabel _priceButtonBg;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Recon_RequestUI");
    }

    protected override void addEventListener()
    {
        // This += must be undone by the -= in removeEventListener, or handlers would pile up on
        // the static event across openings.
        EventSysteam.Reconprice += ReconpriceFunc;
        EventMgr.Instance.AddEventListener<UserGameData>(GameEvent.EVT_CmdReqUser, UpdatePlayerIcon);
    }

    protected override void fillContent()
    {
        _point = GetArgData<PointInfo>();
        // The reply comes back through the EVT_CmdReqUser event, where UpdatePlayerIcon sets the
        // head icon.
        NetMgr.Instance.UINetCastleMsg.ReqPlayerInfo(_point.userID, null);
        _icon = getElement<UISprite>("Info/Heroicon");
        _playerName = getElement<UILabel>("Info/lbl_name");
        _cityName = getElement<UILabel>("Info/lbl_city");
        _coordinate = getElement<UILabel>("Info/lbl_point");
        _priceLable = getElement<UILabel>("Info/InfoBg/lbl_number");
        _timeShow = getElement<UILabel>("Btn_Recon/lbl_time");
        _reconButton = getElement<UIButton>("Btn_Recon");

        _title = getElement<UILabel>("Pop_BG/PosName");
        _priceBg = getElement<UILabel>("Info/InfoBg/lbl_money");
        _priceButtonBg = getElement<UILabel>("Btn_Recon/Label");
        _title.text = I18N.T("btn_world_9");
        _priceBg.text = I18N.T("scout_info_1");
        _priceButtonBg.text = I18N.T("btn_world_9");

        _closeBg = getChild("CloseBG");
        UIEventListener.Get(_reconButton).onClick = ReconButtonFunc;
        UIEventListener.Get(_closeBg).onClick = CloseFunc;

        _playerName.text = I18N.T("union_25") + ":" + _point.userName;
        // A point without a grid name leaves the city line blank instead of showing a bare prefix.
        if (string.IsNullOrEmpty(_point.grid_name))
        {
            _cityName.text = string.Empty;
        }
        else
        {
            _cityName.text = I18N.T("btn_city_management_4") + ":" + _point.grid_name;
        }
        // Wraps the kingdom and grid coordinates in NGUI color and underline markup. For example,
        // kingid 3 at (10,20) shows "K:3 X:10 Y:20".
        _coordinate.text = "[1C86EE][u]K:" + _point.kingid + " X:" + _point.GridPos.x + " Y:" + _point.GridPos.y + "[/u][-]";
        // Stays blank until ReconpriceFunc receives a price.
        _priceLable.text = string.Empty;
        var selfCastleInfo = DataMgr.CurCastleInfo;
        // Computes travel time from the spy speed and the distance between the player's own castle
        // and the target grid. FormatTimeStr then turns it into display text.
        int cost = March_Time_Compute.Get_March_Speed_Time(
                DataMgr.Instance.spySpeed,
                selfCastleInfo.Pos,
                _point.GridPos);

        _timeShow.text = UIUsefulTool.FormatTimeStr(cost);
    }

    protected override void removeEventListener()
    {
        EventSysteam.Reconprice -= ReconpriceFunc;
        EventMgr.Instance.RemoveEventListener<UserGameData>(GameEvent.EVT_CmdReqUser, UpdatePlayerIcon);
    }

    private void UpdatePlayerIcon(CoreEvent<UserGameData> e)
    {
        var userGameData = e.Data;
        // The head id and VIP level together pick the icon group shown.
        _icon.transform.SetPlayerHeadIconGroup("icon", userGameData.HeadId, userGameData.VipLv);
    }

    public override void ClickReturnBack()
    {
        CloseFunc();
    }

    private void CloseFunc()
    {
        UIMgr.Instance.Close(EUIPage.UI_Recon_Request);
    }

    public void ReconButtonFunc()
    {
        ReconMgr.Instance.RequestRecon();
        // The request is sent before the popup closes.
        Close();
    }

    private void ReconpriceFunc(int value)
    {
        _priceLable.text = value.ToString();
    }
}
