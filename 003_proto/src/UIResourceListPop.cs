/*
 * Popup that lists five alliance resource amounts taken from the user and league data. Each amount
 * is paired with an item_bag entry for its icon, name and description. Open loads the
 * resource_listPOP asset, and fillContent makes the mask the close control and fills one grid
 * child per entry.
 */
using UnityEngine;

public class UIResourceListPop : UIBase {

    private Transform btn_close;

    public override void ClickReturnBack()
    {
        // Back navigation runs the mask's click handler, which fillContent set to CloseWindow.
        UIEventListener.Get(btn_close).onClick();
    }

    protected override void fillContent()
    {
        btn_close = getChild("Mask");
        UIEventListener.Get(btn_close).onClick = CloseWindow;

        Transform gridTra = getChild("Grid");

        long[] numArray = new long[] { DataMgr.Instance.UserData.AllianceConri , DataMgr.Instance.UserData.AllianceExplotit ,
            DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold , DataMgr.Instance.LeagueData.UserLeagueInfo.leagueContract, 
            DataMgr.Instance.LeagueData.UserLeagueInfo.leagueDraft};

        // Ids pair by index with numArray: grid child i shows the config icon, name and
        // description of key[i], with numArray[i] as its amount.
        int[] key = new int[] { 110, 113, 111, 107, 108 };

        // The loop count comes from the grid's children, not from the arrays, so child i always
        // reads key and numArray at position i.
        for (int i = 0, max = gridTra.childCount; i < max; i++)
        {
            Transform childTra = gridTra.GetChild(i);
            getElement<UISprite>(childTra, "Icon_picture").spriteName = FGetTableValue.Get_item_bag_Str(key[i], "icon");
            getElement<UILabel>(childTra, "Lbl_name").text = I18N.T(FGetTableValue.Get_item_bag_Str(key[i], "key_name"));
            getElement<UILabel>(childTra, "Lbl_num").text = numArray[i].ToPermil();
            getElement<UILabel>(childTra, "Lbl_info").text = I18N.T(string.Format("item_description_{0}", key[i]));
        }

        getElement<UILabel>("Lbl_title").text = I18N.T("union_178");

    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "resource_listPOP" });
    }

    void CloseWindow()
    {
        this.Close();
    }
}
