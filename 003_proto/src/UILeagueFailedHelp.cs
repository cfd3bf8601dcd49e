/*
 * Shows a list of help requests one at a time. Open loads the window asset, and fillContent then
 * copies the argument list into a queue and shows the first entry. The help button sends a request
 * for the shown entry and the close button skips it; either one then shows the next entry, or
 * closes the window when the queue is empty. CurhelpId ties the shown entry to the request that
 * SendMessage builds.
 */
using System.Collections.Generic;
using proto;
using proto.new_message;
using UnityEngine;

/// <summary>
/// UI战败推送显示帮助请求
/// </summary>
public class UILeagueFailedHelp : UIBase
{
    private readonly string UIAssetName = "LeagueFailedHelp";
    private static UILeagueFailedHelp m_Instance;
    private int CurhelpId;
    private List<LeagueFailedHelp> _help_record;
    private UILabel PlayerInfo;
    private UILabel Des;
    private UIButton BtnHelp;
    private UISprite headIcon;
    private UIButton BtnClose;
    private UILabel Btn_HpLabel;
    public Queue<LeagueFailedHelp> QueueAsks;

    public UILeagueFailedHelp ()
    {

    }

    public static UILeagueFailedHelp Instance
    {
        get
        {
            return m_Instance;
        }
    }

    public override void Open (UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void fillContent ()
    {
        OnInit();
    }

    /// <summary>
    /// The argument list must hold at least one entry: Dequeue throws InvalidOperationException on
    /// an empty queue, and a null list throws at Count.
    /// </summary>
    private void OnInit ()
    {
        _help_record = null;
        QueueAsks = new Queue<LeagueFailedHelp>();

        _help_record = this.GetArgData<List<LeagueFailedHelp>>();

        for (int i = 0; i < _help_record.Count; i++)
        {
            QueueAsks.Enqueue(_help_record[i]);
        }
        PlayerInfo = this.getElement<UILabel>("PlayerInfo/Player_Name");
        Des = this.getElement<UILabel>("PlayerInfo/Lbl_Des");
        headIcon = this.getElement<UISprite>("PlayerInfo/Icon");
        BtnHelp = this.getElement<UIButton>("Btn_Help");
        Btn_HpLabel = this.getElement<UILabel>("Btn_Help/Label");
        Btn_HpLabel.text = I18N.T("union_205");
        BtnClose = this.getElement<UIButton>("Btn_Close");
        LeagueFailedHelp _help = QueueAsks.Dequeue();
        ChangePlayerInfo(_help);
        Log.ETag("战败安抚", "初始化之后——有多少{0}个", QueueAsks.Count);
        BtnClickEvent();
    }

    private void ChangePlayerInfo (LeagueFailedHelp info)
    {
        PlayerInfo.text = info.ask_name;
        CurhelpId = info.help_id;
        // The VIP level defaults to 1 and is read from the JSON in reserve only when GetIsNew
        // returns true. int.Parse throws if the stored value is not an integer.
        var vipLevel = 1;

        var jsonTool = new JsonTool(info.reserve);
        if (jsonTool.GetIsNew())
        {
            vipLevel = int.Parse(jsonTool.GetJsonValue("vip_level").ToString());
        }

        FGetTableValue.SetPlayerHeadIconGroup(headIcon.transform, "icon", info.icon_id, vipLevel);
        if (info.league_tag != null)
        {
            // The template's "{0}{1}" pair is replaced with NGUI color markup before formatting.
            // With tag T and attacker A the inserted text becomes "[FF2200](T)A[-]"; without a tag
            // it is "[FF2200]A[-]".
            Des.text = string.Format(I18N.T("union_206").Replace("{0}{1}", "[{0}]({1}){2}[-]"), "FF2200", info.league_tag, info.attack_name);
        }
        else
        {
            Des.text = string.Format(I18N.T("union_206").Replace("{0}{1}", "[{0}]{1}[-]"), "FF2200", info.attack_name);
        }
    }

    private void BtnClickEvent ()
    {
        Log.ETag("绑定按钮事件前", "发送之后有多少{0}个", QueueAsks.Count);
        BtnHelp.onClick.Add(new EventDelegate(() =>
        {
            // SendMessage must run before ShowNext, because it reads CurhelpId and ShowNext
            // overwrites that with the next entry's id.
            SendMessage();
            if (QueueAsks.Count > 0)
            {
                ShowNext();
            }
            else
            {
                Close();
            }
            Log.ETag("请求队列——", "发送之后有多少{0}个", QueueAsks.Count);
        }
        ));

        // Skips the shown entry without sending anything for it.
        BtnClose.onClick.Add(new EventDelegate(() =>
        {
            if (QueueAsks.Count > 0)
            {
                Log.ETag("请求队列——", "关闭之后有多少{0}个", QueueAsks.Count);
                ShowNext();
            }
            else
            {
                Close();
            }
        }));
    }

    private void ShowNext ()
    {
        LeagueFailedHelp _help = QueueAsks.Dequeue();
        ChangePlayerInfo(_help);
    }

    private void SendMessage ()
    {
        var req = new c2s_league_do_fight_help_request();
        req.help_id = CurhelpId;
        byte[] reqBytes = Serialize.GetProtocolBuffer(req);
        // The callback only logs whether the server accepted the request.
        NetMgr.Instance.SendMessageToGameSvr((int)MSG.MSG_C2S_LEAGUE_DO_FIGHT_HELP_REQUST, reqBytes, LeagueFailedHelpResponse);
    }

    private void LeagueFailedHelpResponse (byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_league_do_fight_help_response>(msg);
        if (resp.error_code == 0)
        {
            Log.E("战败按抚请求成功");
        }
        else
        {
            Log.E("战败按抚请求失败");
        }
    }
}
