using LitJson;
using UnityEngine;

/// <summary>
/// 推送: the push-message page of the more-menu; a switch a push_messages row, read from and set
/// in PushConfigData; closed by its mask or the back key, which send the switches as push_cfg.
/// </summary>
public class UIPushMessage : UIBase
{
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "PushMessageUI" });
    }

    protected override void fillContent()
    {
        UIEventListener.Get(getChild("Mask")).onClick = Save;
        Transform grid = getChild("ScrollView/Grid");
        foreach (var row in ConfigMgr.Instance.getTable("push_messages"))
        {
            PushMessageType id = (PushMessageType)int.Parse(row.Key);
            Transform item = getChild("Item").InstantiateObj();
            item.name = row.Key;
            item.SetGridChild(grid);
            getElement<UILabel>(item, "Lbl_name").text = I18N.T(row.Value["key_name"]);
            mSwitchButton btn = getElement<mSwitchButton>(item, "SwitchBtn");
            btn.value = DataShortcut.Instance.PushConfig[id];
            btn.onSwich.Add(new EventDelegate(() => DataShortcut.Instance.PushConfig[id] = btn.value));
        }
        grid.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Sends the switches in the form PushConfigData parses ("0" on, "1" off, by id) through the
    /// config request the settings page saves its own with, then closes.
    /// </summary>
    private void Save()
    {
        JsonData config = new JsonData();
        foreach (string key in ConfigMgr.Instance.getTable("push_messages").Keys)
        {
            config[key] = DataShortcut.Instance.PushConfig[(PushMessageType)int.Parse(key)] ? "0" : "1";
        }
        var req = new proto.new_message.c2s_set_config_request { type = "push_cfg", config = config.ToJson() };
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.message_id.MSG_ID_set_config_request, Serialize.GetProtocolBuffer(req), null);
        Close();
    }

    public override void ClickReturnBack()
    {
        Save();
    }
}
