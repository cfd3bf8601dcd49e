/*
 * Turns scouting data into label/value tables for the recon views, and tracks incoming marches
 * against the player's castles. Outgoing scouting is sent as a march request. An incoming alarm
 * push resets a castle's attack lists, records in MarchId2CityId which castle each march targets,
 * refills the lists and raises RechangeInfo_Complet; later time pushes use that map to update
 * remaining time. Tapping an incoming march fetches its spy report once and caches the parsed
 * Email_Info in EmailInfoGroup by march id. The tap then rebuilds DcReconPasivaInfo from that
 * cache and opens the army-info page, which reads the same cache through CurTouchInfoMarId.
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class ReconMgr : MonoBehaviour
{
    #region Var
    /// <summary>
    /// Set in Awake, so Instance is null until a component has woken, and the last instance to wake
    /// replaces any earlier one.
    /// </summary>
    private static ReconMgr _inst;
    /// <summary>
    /// Rebuilt by RechangeReconInfo. Its values are the private dictionaries below, not copies, so
    /// a later call clears and refills what an earlier caller still holds.
    /// </summary>
    public Dictionary<int, Dictionary<string, string>> ReconInfo = new Dictionary<int, Dictionary<string, string>>();
    private readonly Dictionary<string, string> _resValue = new Dictionary<string, string>();
    private readonly Dictionary<string, string> _armyValue = new Dictionary<string, string>();
    private readonly Dictionary<string, string> _trapValue = new Dictionary<string, string>();
    private readonly Dictionary<string, string> _buffValue = new Dictionary<string, string>();
    private Dictionary<string, string> _reconPasivaArmyValue = new Dictionary<string, string>(); //被动侦查 军队等信息显示
    private Dictionary<string, string> _reconPasivaBuffValue = new Dictionary<string, string>(); //被动侦查，BUFF等信息显示
    public uint CurTouchInfoMarId;    //记录下当前侦查的主义info 
    /// <summary>
    /// Parsed spy reports by march id; a march found here is shown again without a new request.
    /// </summary>
    public Dictionary<uint, Email_Info> EmailInfoGroup = new Dictionary<uint, Email_Info>();
    /// <summary>
    /// Filled by RechangeRecon_PasivaInfo under keys 2 and 5 and handed to the army-info page's
    /// widget.
    /// </summary>
    public Dictionary<int, Dictionary<string, string>> DcReconPasivaInfo = new Dictionary<int, Dictionary<string, string>>();
    /// <summary>
    /// Starts at -1 until Set_Scout_consume stores a value.
    /// </summary>
    private int _scoutConsume = -1;
    public static ReconMgr Instance
    {
        get { return _inst; }
    }
    #endregion Var
    #region unity
    protected void Awake()
    {
        _inst = this;
    }
    #endregion 

    #region main base

    /// <summary>
    /// Clears and refills the shared tables. Key 1 always holds the five resource rows, while keys
    /// 2, 4 and 5 are added only when their group produced at least one row.
    /// </summary>
    public void RechangeReconInfo(Email_Recon_Info emailInfo)
    {
        ReconInfo.Clear();

        _resValue.Clear();
        _armyValue.Clear();
        _trapValue.Clear();
        _buffValue.Clear();
        _resValue.Add(I18N.T("45"), IsValueFuzzy(emailInfo.food_value, emailInfo.fv_isValueFuzzy));
        _resValue.Add(I18N.T("46"), IsValueFuzzy(emailInfo.wood_value, emailInfo.wv_isValueFuzzy));
        _resValue.Add(I18N.T("47"), IsValueFuzzy(emailInfo.stone_value, emailInfo.sv_isValueFuzzy));
        _resValue.Add(I18N.T("48"), IsValueFuzzy(emailInfo.iron_value, emailInfo.iv_isValueFuzzy));
        _resValue.Add(I18N.T("49"), IsValueFuzzy(emailInfo.sliver_value, emailInfo.sli_isValueFuzzy));
        ReconInfo.Add(1, _resValue);

        for (var i = 0; i < emailInfo.armyGroup.Count; i++)
        {
            var curAnnyInfo = emailInfo.armyGroup[i];
            string name = IsNameHide(curAnnyInfo.ArmyId, curAnnyInfo.isNameHide);
            string value = IsValueFuzzy((ulong)curAnnyInfo.ArmyNumber, (ulong)curAnnyInfo.isValueFuzzy);
            // Two army entries can resolve to the same display name; the second gets a trailing
            // space so Add does not throw on the repeated key.
            if (_armyValue.ContainsKey(name))
            {
                name = name + " ";
            }
            _armyValue.Add(name, value);
        }
        if (_armyValue.Count > 0)
            ReconInfo.Add(2, _armyValue);

        for (var i = 0; i < emailInfo.trapGroup.Count; i++)
        {
            var curTarpInfo = emailInfo.trapGroup[i];
            string name = IsNameHide(curTarpInfo.ArmyId, curTarpInfo.isNameHide);
            string value = IsValueFuzzy((ulong)curTarpInfo.ArmyNumber, (ulong)curTarpInfo.isValueFuzzy);
            // Traps and buffs use the indexer, so a repeated name keeps only the last value.
            _trapValue[name] = value;
        }
        if (_trapValue.Count > 0)
            ReconInfo.Add(4, _trapValue);

        for (var i = 0; i < emailInfo.BuffGroup.Count; i++)
        {
            var curBuffInfo = emailInfo.BuffGroup[i];
            string name = I18N.T(curBuffInfo.BuffName);
            string value = Buff_IsValueFuzzy(curBuffInfo.Value, curBuffInfo.isValueFuzzy);
            _buffValue[name] = value;
        }
        if (_buffValue.Count > 0)
            ReconInfo.Add(5, _buffValue);
    }
    /// <summary>
    ///  邮件里面的加成值，服务器传的类型是int的，实际需要的是一个小数，所以单独写了一个方法
    /// </summary>
    /// <param name="value"></param>
    /// <param name="isValueFuzzy"></param>
    public string Buff_IsValueFuzzy(int value, int isValueFuzzy)
    {
        // The value arrives in hundredths: 1250 becomes 12.5 and prints as 12.50, or as 12.50？
        // when the fuzzy flag is 1. Separators follow the current culture.
        double v = value / 100f;
        string valueStr = string.Empty;
        // Only flags 0 and 1 are handled; any other flag returns an empty string.
        if (isValueFuzzy == 0)
        {
            valueStr = v.ToString("N2");
        }
        if (isValueFuzzy == 1)
        {
            valueStr = string.Format("{0:N2}{1}", v, "？");
        }
        return valueStr;
    }

    /// <summary>
    /// Formats whole numbers with group separators, so 12345 shows as 12,345. With flag 1 the
    /// localized scout_info_2 text follows in parentheses, and any other flag yields an empty
    /// string.
    /// </summary>
    public string IsValueFuzzy(ulong value, ulong isValueFuzzy)
    {
        string valueStr = string.Empty;
        if (isValueFuzzy == 0)
        {
            valueStr = value.ToString("N0");
        }
        if (isValueFuzzy == 1)
        {
            valueStr = string.Format("{0:N0}({1})", value, I18N.T("scout_info_2"));
        }

        return valueStr;
    }

    /// <summary>
    /// Looks up armyId in the key_name column of the fight_arms config table and translates it. A
    /// hide flag of 1 prefixes four full-width question marks; any other flag returns the plain
    /// name.
    /// </summary>
    public string IsNameHide(int armyId, int isNameHide)
    {
        string nameStr = string.Empty;
        var dic = ConfigMgr.Instance.getTable("fight_arms");
        var nameKey = dic[armyId.ToString()]["key_name"];
        nameStr = I18N.T(nameKey);
        if (isNameHide == 0)
        {
            return nameStr;
        }
        if (isNameHide == 1)
        {
            nameStr = string.Format("{0}{1}", "？？？？", nameStr);
            return nameStr;
        }
        return nameStr;
    }

    #endregion main base

    #region  主动侦查
    // 请求侦查
    public void RequestRecon()
    {
        // Sends a spy_go march from the current castle to the grid position held in CSPointInfo;
        // the reply is handled by c2s_march_response.
        C2S.c2s_march_request(DataMgr.CCastleGuid, DataMgr.Instance.CSPointInfo.GridPos, 0,
            0, MarchType.spy_go, null, null, c2s_march_response);
    }
    private void c2s_march_response(byte[] msg)
    {
        var result = Serialize.Gamelogic_Deserialize<c2s_march_response>(msg);
        // Code 0 only logs, 2735 gets its own localized dialog, and every other code goes to the
        // generic server-error popup.
        if (result.error_code == 0)
        {
            Log.I("march", "RequestRecon suc");
        }
        else if (result.error_code == 2735)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("mail_25"));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, result.error_code);
        }

    }
    #endregion  主动侦查

    #region  被动侦查
    /// <summary>
    /// Handles an incoming-march alarm push. A march_id of 0 sends the list to
    /// AddAttackCastleMarchs; any other id sends it to AddAttackArmsMarchs with that id, and a
    /// positive id also resets that id's entries first.
    /// </summary>
    public void Rechange_Pasiva_Info(s2c_March_Alarm_Notify notify)
    {
        var cityid = (int) notify.castle_id; //收到的推送正确的城市ID
        var mid = (int)notify.march_id;
        var usercstinfo = DataMgr.Instance.GetCastleInfoByGuid(cityid);
        if (usercstinfo == null)
        {
            return;
        }
        // The reset comes before the empty-list check, so a push with no marches still leaves the
        // castle's attack state cleared, while the alarm view and listeners are not refreshed.
        usercstinfo.ResetAttack();    //推送的时候需要重置 重新充推送的数据获取信息  
        if (mid > 0)
        {
            usercstinfo.ResetMarchAttack(mid);
        }
        var otherMarchInfoList = notify.march_info_list;
        if (otherMarchInfoList.Count == 0)
        {
            Log.ETag("march", "the march_info_list count is 0");
            return;
        }
        for (int i = 0; i < otherMarchInfoList.Count; i++)
        {
            var otherInfo = otherMarchInfoList[i];
            var marchId = (int)otherInfo.march_id;
            // Recorded so ChangeTimeNotify, whose push carries only a march id, can find the
            // castle; a later alarm for the same march overwrites the entry.
            MarchId2CityId[marchId] = cityid;
        }
        if (mid == 0)
        {
            usercstinfo.AddAttackCastleMarchs(otherMarchInfoList);
        }
        else
        {
            usercstinfo.AddAttackArmsMarchs(otherMarchInfoList, mid);
        }
        // Refreshes the city alarm, then raises the event that UIRecon_Pasiva_Info rebuilds its
        // list on.
        CitySceneMgr.Instance.CityAlarmView();
        EventSysteam.Raise_RechangeInfo_Complet();
    }
    //唯一的被动侦查请求，所有的请求参数都从外面传进来
    public void c2s_March_Spy_Info_Request(int cityId, uint marchId)
    {
        // Set before any request goes out so the response can be matched to the latest tap; the
        // army-info page also reads the cache with it.
        CurTouchInfoMarId = marchId;
        // Each march is fetched only once. A cached report is shown straight away, and cityId is
        // then not used.
        if (!EmailInfoGroup.ContainsKey(marchId))
        {
            byte[] bytes = null;
            var tmpRequest = new c2s_March_Spy_Info_Request();
            tmpRequest.castle_id = (uint)cityId;
            tmpRequest.march_id = marchId;
            bytes = Serialize.GetProtocolBuffer<c2s_March_Spy_Info_Request>(tmpRequest);
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_March_Spy_Info_Request, bytes, s2c_March_Spy_Info_Response);
        }
        else
        {
            RechangeRecon_PasivaInfo(EmailInfoGroup[CurTouchInfoMarId]);
            UIMgr.Instance.Open(EUIPage.UI_Recon_Pasiva_ArmyInfo);
        }
    }
    private void s2c_March_Spy_Info_Response(byte[] msg)
    {
        var response = Serialize.Gamelogic_Deserialize<s2c_March_Spy_Info_Response>(msg);
        if (response.error_id == 0)
        {
            // If another march was tapped while this request was in flight, CurTouchInfoMarId has
            // moved on, and this reply is only logged: it is neither cached nor shown.
            if (response.march_id == CurTouchInfoMarId)
            {
                var emailInfo = new Email_Info();
                var jsd = LitJson.JsonMapper.ToObject(response.spy_info);
                // Must run before the lookup below, because this call is what stores the parsed
                // report in EmailInfoGroup under march_id.
                Add_Battle_type8(jsd, response.march_id, emailInfo);
                RechangeRecon_PasivaInfo(EmailInfoGroup[CurTouchInfoMarId]);
                UIMgr.Instance.Open(EUIPage.UI_Recon_Pasiva_ArmyInfo);
            }
            else
            {
                Debug.LogError("返回的ID 和请求ID 不一致？");
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
        }
    }

    /// <summary>
    /// Unlike RechangeReconInfo, keys 2 and 5 are added even when empty, and a repeated name
    /// overwrites the earlier one. The dictionaries are reused, so the page's widget sees them
    /// change on the next call.
    /// </summary>
    public void RechangeRecon_PasivaInfo(Email_Info emailInfo)
    {
        DcReconPasivaInfo.Clear();
        _reconPasivaArmyValue.Clear();
        _reconPasivaBuffValue.Clear();
        for (var i = 0; i < emailInfo.armyGroup.Count; i++)
        {
            var curAnnyInfo = emailInfo.armyGroup[i];
            string name = IsNameHide(curAnnyInfo.ArmyId, curAnnyInfo.isNameHide);
            string value = IsValueFuzzy((ulong)curAnnyInfo.ArmyNumber, (ulong)curAnnyInfo.isValueFuzzy);
            _reconPasivaArmyValue[name] = value;
        }
        DcReconPasivaInfo.Add(2, _reconPasivaArmyValue);

        for (var i = 0; i < emailInfo.BuffGroup.Count; i++)
        {
            var curBuffInfo = emailInfo.BuffGroup[i];
            string name = I18N.T(curBuffInfo.BuffName);
            string value = Buff_IsValueFuzzy(curBuffInfo.Value, curBuffInfo.isValueFuzzy);
            _reconPasivaBuffValue[name] = value;
        }
        DcReconPasivaInfo.Add(5, _reconPasivaBuffValue);
    }
    /// <summary>
    /// A non-empty spy_tip means no details are present, so only the tip is stored. An entry
    /// already cached for marchId is replaced.
    /// </summary>
    private void Add_Battle_type8(LitJson.JsonData jsd, uint marchId, Email_Info emailInfo)
    {
        string text0 = jsd["spy_tip"].ToString();
        if (text0 == string.Empty)
        {
            emailInfo.spy_tip = text0;
            // Any int.Parse or ulong.Parse in this branch throws on a non-numeric field, which
            // leaves EmailInfoGroup unchanged because the report is stored only at the end.
            emailInfo.iconID = int.Parse(jsd["castle_info"]["iconID"].ToString());
            // march_type is optional; without it MType keeps whatever Email_Info starts with, and
            // that value picks the tribe_attack branch below.
            if (jsd.Contains("march_type"))
            {
                int type = int.Parse(jsd["march_type"].ToString());
                emailInfo.MType = (MarchType)type;
            }
            if (emailInfo.MType == MarchType.tribe_attack)
            {
                // For tribe_attack the name is derived from iconID through Get_Barbarian_camp_Name
                // instead of being read from playerName.
                emailInfo.playerName = jsd["castle_info"]["iconID"].ToString().Get_Barbarian_camp_Name();
            }
            else
            {
                emailInfo.playerName = jsd["castle_info"]["playerName"].ToString();
            }
            
            emailInfo.castleName = jsd["castle_info"]["castleName"].ToString();
            emailInfo.leagueFlag = jsd["castle_info"]["leagueFlag"].ToString();
            emailInfo.kingdomID = int.Parse(jsd["castle_info"]["kingdomID"].ToString());
            emailInfo.pos = new Vctor2(int.Parse(jsd["castle_info"]["posX"].ToString()), int.Parse(jsd["castle_info"]["posY"].ToString()));
            emailInfo.magicPower = ulong.Parse(jsd["castle_info"]["magicPower"]["value"].ToString());
            emailInfo.mp_isValueFuzzy = ulong.Parse(jsd["castle_info"]["magicPower"]["isValueFuzzy"].ToString());
            emailInfo.armyTotal = int.Parse(jsd["fight_info"]["armyTotal"].ToString());

            LitJson.JsonData armyInfoJsd = jsd["fight_info"]["armyInfo"];
            // Clearing first makes the lists hold only this report's rows, even if the emailInfo
            // passed in already had some.
            emailInfo.armyGroup.Clear();
            // Army rows use short keys: a is the army id later looked up in fight_arms, b the
            // count, c the name-hide flag and d the fuzzy flag.
            for (int i = 0; i < armyInfoJsd.Count; i++)
            {
                ReconArmyStruct tmpArmyStruct = new ReconArmyStruct();
                tmpArmyStruct.ArmyId = int.Parse(armyInfoJsd[i]["a"].ToString());
                tmpArmyStruct.ArmyNumber = int.Parse(armyInfoJsd[i]["b"].ToString());
                tmpArmyStruct.isNameHide = int.Parse(armyInfoJsd[i]["c"].ToString());
                tmpArmyStruct.isValueFuzzy = int.Parse(armyInfoJsd[i]["d"].ToString());
                emailInfo.armyGroup.Add(tmpArmyStruct);
            }

            //添加Buff信息
            LitJson.JsonData buffInfoJsd = jsd["fight_info"]["buffInfo"];
            emailInfo.BuffGroup.Clear();
            for (int i = 0; i < buffInfoJsd.Count; i++)
            {
                BuffStruct tmpArmyStruct = default(BuffStruct);
                // The b key is mapped through the scout_attribute column of the attribute table to
                // a text key, which RechangeRecon_PasivaInfo later translates; v holds the
                // hundredths value and i the fuzzy flag.
                tmpArmyStruct.BuffName = ConfigMgr.Instance.getValue(buffInfoJsd[i]["b"].ToString(), "attribute", "scout_attribute", true); //attribute 表当中的键值对应
                tmpArmyStruct.Value = int.Parse(buffInfoJsd[i]["v"].ToString());
                tmpArmyStruct.isValueFuzzy = int.Parse(buffInfoJsd[i]["i"].ToString());
                emailInfo.BuffGroup.Add(tmpArmyStruct);
            }
        }
        else
        {
            emailInfo.spy_tip = text0;
        }
        EmailInfoGroup[marchId] = emailInfo;
    }

    /// <summary>
    /// Filled by Rechange_Pasiva_Info and read by ChangeTimeNotify to find which castle a march
    /// targets.
    /// </summary>
    public Dictionary<int, int> MarchId2CityId = new Dictionary<int, int>();

    /// <summary>
    /// Handles a remaining-time push for one incoming march. The march id is mapped to its castle
    /// through MarchId2CityId, and a push for an unknown march or castle is dropped.
    /// </summary>
    public void ChangeTimeNotify(byte[] msg)
    {
        var notify = Serialize.Gamelogic_Deserialize<s2c_March_Change_Alarm_Notify>(msg);
        var mid = (int)notify.march_id;
        if (!MarchId2CityId.ContainsKey(mid))
        {
            //可能在这里下或者对方撤军等等情况
            Log.ETag("march", "cant found the march cityid id {0}", mid);
            return;
        }
        var cid = MarchId2CityId[mid];
        var usercstinfo = DataMgr.Instance.GetCastleInfoByGuid(cid);
        if (usercstinfo == null)
        {
            return;
        }
        usercstinfo.UpdateOtherMarchInfoLeftTime(mid, notify.left_time);
    }
    #endregion  被动侦查

    #region 在被动侦查列表点击坐标 ，或者点击联盟邮件里面的坐标 和侦察报告里面的坐标后，跳转到目的地

    /// <summary>
    /// Moves the map to kingdom kid at vec and closes both email pages. The chat page is closed
    /// only when the shared-email read flag is set, and that flag and the sharer id are reset
    /// either way.
    /// </summary>
    public void GoToWildLand(int kid, Vctor2 vec)
    {
        if (NetMgr.Instance.UINetEmailMsgNew.read)
        {
            UIMgr.Instance.Close(EUIPage.UI_ChatSystem);
        }
        NetMgr.Instance.UINetEmailMsgNew.read = false;
        NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID = 0;
        UnityEngineExtends.Click_Btn_GotoTar(kid, vec, true);
        UIMgr.Instance.Close(EUIPage.UI_Email_ReadEnter);
        UIMgr.Instance.Close(EUIPage.UI_Email_Total);
    }


    #endregion


    #region 发送侦查多少金币多少的请求并且设置金币

    public void send_scout_consume_request()
    {
        // A zero castle id is only logged; the request is still sent.
        if (DataMgr.CCastleGuid == 0)
        {
            Log.ETag("castle", "send_scout_consume_request 请求参数的cityid 为 0");
        }
        // Requests attribute 202 for the current castle and user.
        NetMgr.Instance.SendAttrRequest(DataMgr.CCastleGuid, DataMgr.Instance.UserData.UserId, 0, new int[] { 202 });
    }

    /// <summary>
    /// Stores value and raises the current castle level's scout_cost minus it: with a scout_cost of
    /// 100 and a value of 20, the event carries 80.
    /// </summary>
    public void Set_Scout_consume(int value)
    {
        _scoutConsume = value;
        var usercstinfo = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid);
        int scost = int.Parse(ConfigMgr.Instance.getTable("city_level")[usercstinfo.Level.ToString()]["scout_cost"]);
        int r = scost - _scoutConsume;
        EventSysteam.Raise_Reconprice(r);
    }

    #endregion
}
