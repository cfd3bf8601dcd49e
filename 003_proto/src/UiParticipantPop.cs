/*
 * Popup listing the members who joined the group purchase of one item. fillContent reads the item
 * id from the open arguments, sets the static labels, makes a click on the mask close the popup,
 * and sends the member request. OnServerResp takes packets with protocol id 2562. Replies are kept
 * only if their item id matches, then converted into ParticipantInfo entries and drawn as rows
 * through the nested UiParticipant wrapper.
 */
using System.Collections.Generic;
using UnityEngine;

using proto.new_message;

/// <summary>
/// 参与团购的成员列表
/// </summary>
public class UiParticipantPop : UIBase
{
    private UIGrid _grid;
    private UIScrollView _scroll;
    private Transform _prefab;
    
    /// <summary>
    /// Cleared at the start of every member reply.
    /// </summary>
    private readonly List<ParticipantInfo> _participants = new List<ParticipantInfo>();
    
    /// <summary>
    /// 商品的id
    /// </summary>
    private int _itemId;
    #region 事件响应
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Participant_pop");
    }

    protected override void RegisterNetEventListener()
    {
        base.RegisterNetEventListener();
        
        Log.I("shop","监听参与团购的成员列表消息");
        // Paired with the removal in UnRegisterNetEventListener.
        EventSysteam.OnServerResp += OnServerResp;
    }

    protected override void UnRegisterNetEventListener()
    {
        base.UnRegisterNetEventListener();
        Log.I("shop","注销参与团购的成员列表消息");
        EventSysteam.OnServerResp -= OnServerResp;
    }

    private void OnServerResp(MessagePacket mp)
    {
        // Only protocol id 2562 is handled here; all other packets are ignored.
        if (mp.protocolID == 2562)
        {
            Log.I("shop","监听到参与团购成员列表消息");
            OnPartipantListResp(mp);
        }
    }
    #endregion

    private void OnPartipantListResp(MessagePacket mp)
    {
        // Clearing happens before the item check, so a reply for another item empties the list
        // without redrawing.
        _participants.Clear();
        
        var resp = Serialize.Gamelogic_Deserialize<s2c_league_group_shop_member_response>(mp.buffer);

        Log.I("netdebug","s2c_league_group_shop_member_response:{0}", resp.ToJson());

        if (resp.item_id == _itemId)
        {
            _participants.Clear();

            var members = resp.member_list;

            for (int i = 0, count = members.Count; i < count; i++)
            {
                var member = resp.member_list[i];
                _participants.Add(new ParticipantInfo
                {
                    Level = member.rank_level,
                    Name = member.member_name,
                    Power = member.member_power
                });
            }

            ShowList();
        }

    }

    protected override void fillContent()
    {
        base.fillContent();

        // This id has to be set before Req runs, because both the request and the reply check use
        // it.
        _itemId = GetArgData<int>();
        _grid = getElement<UIGrid>("Pop_Task/Info/Darg_panel/ScrollView/Grid");
        _scroll = getElement<UIScrollView>("Pop_Task/Info/Darg_panel/ScrollView");
        _prefab = getChild("Pop_Task/Info/Item_Reward");

        var bg = getChild("MASK");
        UIEventListener.Get(bg).onClick = ClickBg;
        //获取文字标题

        var lbTitle = getElement<UILabel>("Pop_Task/Upper_Panel/BG_upper/Item_Info");
        lbTitle.text = I18N.T("union_shop_13");

        var lbLevel = getElement<UILabel>("Pop_Task/Info/Item_Title/field1");
        var lbPerm = getElement<UILabel>("Pop_Task/Info/Item_Title/field2");
        var lbName = getElement<UILabel>("Pop_Task/Info/Item_Title/field3");
        // An empty string fills the format's placeholder, leaving just the label's text.
        lbLevel.text = string.Format(I18N.T("alliance_administration_10_1"), string.Empty);
        lbPerm.text = I18N.T("union_29");
        lbName.text = I18N.T("resources_12");

        // The request goes out once, at the end of setup.
        Req();
    }

    private void Req()
    {
        var req = new c2s_league_group_shop_member_request();
        req.item_id = (uint)_itemId;

        var bytes = Serialize.GetProtocolBuffer(req);
        Log.I("shop","请求参与人员列表,商品id:{0}", _itemId);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_league_group_shop_member_request, bytes);
    }

    /// <summary>
    /// Rows are instantiated fresh on every call, and existing grid children are not removed here.
    /// </summary>
    private void ShowList()
    {
        if (_participants == null) return;
        for (int i = 0, count = _participants.Count; i < count; i++)
        {
            var trans = UnityEngineExtends.InstantiateObj(this._prefab);
            
            // A failed clone is logged and that participant is skipped.
            if(trans == null){
                Log.ETag("assets","预制克隆失败");
                continue;
            }
            
            trans.SetGridChild(_grid.transform, true);

            var uiPMember = new UiParticipant(trans);
            uiPMember.SetInfo(_participants[i]);
            uiPMember.Show();
        }

        _grid.Reposition();
        _scroll.ResetPosition();
    }
    
    private void ClickBg()
    {
        Close();
    }
    
    #region ParticipantInfo

    public class ParticipantInfo
    {
        public string Name;
        public int Level;
        public long Power;
    }
    #endregion
    class UiParticipant : UiComponent
    {
        public UiParticipant(Transform trans)
            : base(trans)
        {
        }
        /// <summary>
        /// Writes level, name and power into the row's "lv", "name" and "power" labels.
        /// </summary>
        public void SetInfo(ParticipantInfo info)
        {
            this.GetElement<UILabel>(Trans, "lv").text = string.Empty + info.Level;
            this.GetElement<UILabel>(Trans, "name").text = info.Name;
            this.GetElement<UILabel>(Trans, "power").text = info.Power.ToPermil();
        }
    }
}
