/*
 * Popup that offers the reward from an alliance hero random event. fillContent reads the
 * AllyEventData argument, fills the static texts, and then fills the ally's profile and the reward
 * item from config. Pressing the button sends a hero request for the event's hero position. The
 * window closes when ON_ALLY_EVENT_REWARD fires or when the mask is clicked.
 */
using proto.new_message;
using UnityEngine;

public class UiAllianceHeroReward : UIBase
{
    /// <summary>
    /// Set at the start of fillContent; InitPlayer may rewrite its ally_name.
    /// </summary>
    private AllyEventData _data;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Trade_alliancehero_POP");
    }

    protected override void fillContent()
    {
        _data = GetArgData<AllyEventData>();

        var closeTran = getChild("Mask");
        UIEventListener.Get(closeTran).onClick = CloseWindow;

        var title = getElement<UILabel>("bg/Lbl_title");
        title.text = I18N.T("random_event_hero_01");

        var desc = getElement<UILabel>("Lbl_info");
        desc.text = I18N.T("random_event_hero_02");
        var btnLb = getElement<UILabel>("Button/lbl_name");
        btnLb.text = I18N.T("tile_info_6");
        var btnLbBtn = getElement<UIButton>("Button/Btn");
        SetButtonClickEvent(btnLbBtn, ClickReward);
        InitPlayer();
        InitItem();
    }

    protected override void addEventListener()
    {
        // The bool payload is ignored, so any reward event closes the window.
        EventMgr.Instance.AddEventListener<bool>(ET.ON_ALLY_EVENT_REWARD, OnAlly_Event_Reward_response);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ET.ON_ALLY_EVENT_REWARD, OnAlly_Event_Reward_response);
    }

    private void OnAlly_Event_Reward_response(CoreEvent<bool> eventData)
    {
        CloseWindow();
    }

    private void InitPlayer()
    {
        Log.I("alliancehero", "InitPlayer");
        if (_data == null)
        {
            Log.ETag("alliancehero", "InitPlayer data is null");
            return;
        }

        var headIcon = getElement<UISprite>("Mid_info/Icon");
        // VIP level 1 is used when ally_name does not carry the JSON form.
        int vipLv = 1;
        // ally_name may hold a JSON payload. When JsonTool reports it as new, vip_level and the
        // real name are taken from it, and the name is written back into _data before the label
        // reads it.
        JsonTool json_tool = new JsonTool(_data.ally_name);
        if (json_tool.GetIsNew())
        {
            // int.Parse throws if the vip_level value is not an integer.
            vipLv = int.Parse(json_tool.GetJsonValue("vip_level").ToString());
            _data.ally_name = json_tool.GetJsonValue("ally_name").ToString();
        }
        FGetTableValue.SetPlayerHeadIconGroup(headIcon.transform, "icon", _data.ally_icon, vipLv);

        var level = getElement<UILabel>("Mid_info/Icon/Lbl_lv");
        level.text = _data.ally_level.ToString();
        var name = getElement<UILabel>("Mid_info/Lbl_name");
        name.text = _data.ally_name;
        var power = getElement<UILabel>("Mid_info/Lbl_strength");
        // player_info_2 is treated as a format string with the ally's power in slot {0}.
        power.text = string.Format(I18N.T("player_info_2"), _data.ally_power);
    }

    private void InitItem()
    {
        Log.I("alliancehero", "InitItem");
        if (_data == null)
        {
            Log.ETag("alliancehero", "InitItem data is null");
            return;
        }

        int eventId = _data.event_index;

        //2.先获得random_event配置 获取ref
        var ramEveDic = ConfigMgr.Instance.getLine(eventId, "random_event_ally");

        // The event row's item column gives the item_bag id; the quantity shown comes from the
        // event row's num column, not from the item row.
        int itemId = int.Parse(ramEveDic["item"]);
        var item = ConfigMgr.Instance.getLine(itemId, "item_bag");

        var icon = getElement<UISprite>("Icon");
        icon.spriteName = item["icon"];
        var goodsNum = getElement<UILabel>("Icon/Lbl_num");
        goodsNum.text = ramEveDic["num"];
        var goodsName = getElement<UILabel>("Icon/Lbl_name");
        goodsName.text = I18N.T(item["key_name"]);
        var box = getElement<UISprite>("Icon/Box");
        // The item's rare value chooses the quality frame sprite through Utils.GetQ.
        box.spriteName = Utils.GetQ(item["rare"]);
    }

    private void ClickReward()
    {
        // Sends only the castle guid and the event's hero_pos. Closing waits for the reward event.
        CityAllianceHeroMgr.Instance.ReqAllianceHeroInfo(DataMgr.CCastleGuid, _data.hero_pos);
    }

    private void CloseWindow()
    {
        Close();
    }
}
