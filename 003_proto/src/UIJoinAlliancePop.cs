/*
 * Popup prompting the player to join an alliance, with a title, a tip, five text entries in a grid
 * and two effect objects. The join button runs CloseWindow, which closes the popup and, depending
 * on DataMgr.AllianceEntry, switches chat to the alliance channel. Clicking the mask instead sets
 * that entry to Alliance and only closes. afterFillContent sets the draw order of the two effects.
 */
using UnityEngine;

public class UIJoinAlliancePop : UIBase
{
    /// <summary>
    /// Number of text entries shown in the grid.
    /// </summary>
    private const int cnt = 5;

    private Transform _effectA;
    private Transform _effectB;
    private UILabel _title;
    private UILabel _tip1;
    private UILabel _tip2;
    private Transform _item;

    private readonly string UIAssetName = "Join_AlliancePOP";
    protected override void addEventListener()
    {
    }

    public override void ClickReturnBack()
    {
        if (!IsMax())
            return;

        CloseWindow();
    }

    protected override void fillContent()
    {
        UIEventListener.Get(getChild("Panel/btnJoin")).onClick = CloseWindow;
        getElement<UILabel>("Panel/btnJoin/text").text = I18N.T("alliance_2");
        _effectA = getChild("Panel/UIFX/top");
        _effectB = getChild("UIFX/bottom");
        _item = getChild("Panel/grid/Item_1");
        _title = getElement<UILabel>("Panel/Top_title");
        _tip1 = getElement<UILabel>("Panel/Top_info/Lbl");
        _title.text = I18N.T("union_184");
        _tip1.text = I18N.T("union_185");
        Transform table = getChild("Panel/grid");
        for (int i = 0; i < cnt; ++i)
        {
            // The first entry reuses the template itself and later entries are clones; their text
            // keys run from union_186 to union_190, e.g. i = 3 gives union_189.
            Transform item = _item;
            if (i > 0)
            {
                item = _item.InstantiateObj();
            }
            getElement<UILabel>(item.transform, "Lbl").text = I18N.T(string.Format("union_{0}", 186 + i));

            UIUsefulTool.SetGridChild(item, table, true);
        }

        UIEventListener.Get(getChild("bg_mask")).onClick = () =>
                                                               {

                                                                   DataMgr.Instance.AllianceEntry = JoinAlliancePopEntry.Alliance;
                                                                   Close();
                                                               };

        // Repositions once after every entry has been parented to the grid.
        table.GetComponent<UIGrid>().Reposition();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
    }


    protected override void afterFillContent()
    {
        Set_Render();
    }

    public override void Dispose()
    {
        CancelInvoke();
        base.Dispose();
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    private void CloseWindow()
    {

        Close();
        // When the entry point is not Alliance, the chat page is closed first if the popup came
        // from ChatSystem, then the main-chat event reopens chat on the Alliance channel.
        if (DataMgr.Instance.AllianceEntry != JoinAlliancePopEntry.Alliance)
        {
            if (DataMgr.Instance.AllianceEntry == JoinAlliancePopEntry.ChatSystem)
            {
                UIMgr.Instance.Close(EUIPage.UI_ChatSystem);
            }
            EventMgr.Instance.DispatchEvent(MessageTypeMainChat.MsgMainOpenChatPage, (int)ChatMessageType.Alliance);
        }
    }

    private void Set_Render()
    {
        // The top effect gets sort value 2 and the bottom effect gets 1.
        _effectA.SetMaterialRenderQueue_Sort(2);
        _effectB.SetMaterialRenderQueue_Sort(1);
    }
}
