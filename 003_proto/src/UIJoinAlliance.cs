/*
 * Popup recommending one alliance, built from an s2c_recommend_league_ntf. It shows the alliance's
 * bracketed tag, name, flag and a fixed description. Joining sends a recommend-join request with
 * the league id and the player's user id, then closes. The close button only closes.
 */
using UnityEngine;
using proto.new_message;

public class UIJoinAlliance : UIBase
{
    private UIButton BtnJoin;
    private UIButton BtnClose;
    readonly string UIAssetName = "JoinAlliance_pop";
    UILabel LeaguName;
    UILabel Des;
    Transform flag;
    LeagueFlag_Item _flag;

    int ID;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void fillContent()
    {
        s2c_recommend_league_ntf league = GetArgData<s2c_recommend_league_ntf>();
        // Kept so OnJoinLeague can compare it with the player's own league and send it.
        ID = (int)league.league_id;

        BtnJoin = getChild("Btn_Join").GetComponent<UIButton>();
        SetButtonClickEvent(BtnJoin, OnJoinLeague);
        LeaguName = getElement<UILabel>("Lbl_Name");
        LeaguName.text = string.Format("[{0}]{1}", league.league_tag, league.league_name);
        Des = getElement<UILabel>("Lbl_Des");

        UILabel lab = getElement<UILabel>("Btn_Join/Label");
        lab.text = I18N.T("union_184");
        Des.text = I18N.T("union_204");
        flag = getChild("Box/LeaguFlag/FlagItem");
        flag.gameObject.AddComponent<LeagueFlag_Item>().InitFields(new LeagueFlagInfo(league.league_flag), 3300);
        UIEventListener.Get(getChild("Btn_Close")).onClick = () => { Close(); };
    }

    public override void Dispose()
    {
        // Cancels pending Invoke calls before the base disposal.
        CancelInvoke();
        base.Dispose();
    }

    private void OnJoinLeague()
    {
        // If the player is already in this league, nothing is sent and the popup stays open.
        if (ID == DataMgr.Instance.LeagueData.SelfLeagueID)
            return;
        NetMgr.Instance.UINetAlliaceMsg.Send_RecommandJoin_League_Request(ID, DataMgr.Instance.UserData.UserId);
        Close();
    }
}
