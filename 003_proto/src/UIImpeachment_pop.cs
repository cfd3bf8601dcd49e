/*
 * Shows a popup for replacing the league leader. It states how long the leader has been offline
 * and the gold cost, and it enables the confirm button only once that offline time reaches the
 * delate threshold for the player's league rank. A one-second Tick refreshes the offline time and
 * switches the button as the threshold is crossed. Confirming sends the impeach request, and a
 * successful reply makes the player the leader in local data and refreshes the member list.
 */
using System;
using UnityEngine;
using proto.new_message;
/// <summary>
/// 弹劾盟主
/// </summary>
public class UIImpeachment_pop : UIBase
{
    private UILabel lblTitle;
    private UILabel lblMsg1;
    private UILabel lblMsg2;
    private UILabel lblMsg3;
    private UILabel lblNotice;
    private UILabel lblTime;
    private UILabel lblCancel;
    private UILabel lblOk;
    private UILabel lblGold;
    private UIButton btnCancel;
    private UIButton btnOk;
    private long offLine;
    private s2c_league_impeach_info_response resp;
    /// <summary>
    /// Last button state applied by Tick. It starts false, so the first eligible Tick sets the
    /// click event and enables the button again even if fillContent already did.
    /// </summary>
    private bool enable;
    private readonly string UIAssetName = "Impeachment_pop";

    public override void ClickReturnBack()
    {
        // Does nothing while IsMax() is false.
        if (!IsMax())
            return;
        ClickCancel();
    }

    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {
        lblTitle = getElement<UILabel>("BGpop/Lbl_Title");
        lblMsg1 = getElement<UILabel>("Lbl_info/Icon_1/Lbl");
        lblMsg2 = getElement<UILabel>("Lbl_info/Icon_2/Lbl");
        lblMsg3 = getElement<UILabel>("Lbl_info/Icon_3/Lbl");
        lblNotice = getElement<UILabel>("Lbl_zhu");
        lblTime = getElement<UILabel>("Lbl_zhu/Lbl_time");
        lblTime.gameObject.SetActive(false);
        lblCancel = getElement<UILabel>("Btn_all/Btn_Cancel/Label");
        lblOk = getElement<UILabel>("Btn_all/Btn_Ok/Label");
        lblGold = getElement<UILabel>("Btn_all/Btn_Ok/lbl_GoldNum");
        btnCancel = getElement<UIButton>("Btn_all/Btn_Cancel");
        btnOk = getElement<UIButton>("Btn_all/Btn_Ok");
        SetButtonClickEvent(btnCancel, ClickCancel);
        UIEventListener.Get(getChild("mask")).onClick = () =>
        {
            ClickCancel();
        };
              
        // The window argument is the impeach info reply, which both the eligibility checks and the
        // texts read.
        resp = GetArgData<proto.new_message.s2c_league_impeach_info_response>();

        if (JudgeCanAcc(resp.last_logout_time))
        {
            SetButtonClickEvent(btnOk, ClickOk);
            SetButtonEnable(btnOk);
        }
        else
        {
            btnOk.onClick.Clear();
            SetButtonDisable(btnOk);
        }
    }

    private void ClickOk()
    {
        proto.new_message.c2s_league_impeach_request req = new proto.new_message.c2s_league_impeach_request();
        byte[] data = Serialize.GetProtocolBuffer<proto.new_message.c2s_league_impeach_request>(req);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.message_id.MSG_ID_league_impeach_request, data, new NetCall(RespAccUse));
    }

    private void RespAccUse(byte[] msg)
    {
        proto.new_message.s2c_eague_impeach_response resp = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_eague_impeach_response>(msg);
        // On success the local data makes the player the leader with rank PRS, page 1 of the
        // member list is requested again, and the member territory popup closes before this one.
        if (resp.error_code == (int)proto.new_message.ErrorCode.SUCCESS)
        {
            UIMgr.Instance.AddMainUINotify( I18N.T("alliance_administration_15"), false );
            DataMgr.Instance.UserData.UpdateUserLeagueRank((int)LeagueRank.PRS);

            DataMgr.Instance.LeagueData.UserLeagueInfo.LeaderUserID = DataMgr.Instance.UserData.UserId;


            NetMgr.Instance.UINetAlliaceMsg.Get_LeagueMember_List_Request(DataMgr.Instance.LeagueData.SelfLeagueID, 1);
            EventSysteam.RaiseCloseMemberPop();//关闭成员领地信息界面
            Close();
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);//出错
        }
    }

    private void ClickCancel()
    {
        Close();
    }

    protected override void handleLanguage()
    {
        lblTitle.text = I18N.T("alliance_20");
        offLine = resp.last_logout_time;
        lblMsg1.text = string.Format(I18N.T("alliance_21"), GetOffLineDay());
        lblMsg2.text = string.Format(I18N.T("alliance_23"), resp.impeach_cost);
        lblMsg3.text = string.Format(I18N.T("alliance_24"));
        lblNotice.color = Color.white;
        // Two formats: the first puts "[-][ffffff]{0}[-]" into the text's {0} slot, ending the
        // brown colour and opening white around a new slot, and the second fills that slot with
        // the offline time.
        string str = "[381600]" + I18N.T("alliance_22");
        str = string.Format(str, "[-][ffffff]{0}[-]");
        str = string.Format(str, GetOffLineTime(offLine));
        lblNotice.text = str;
        lblCancel.text = I18N.T("research_btn_2");


        // The text turns green when the player's gold covers the cost and red otherwise; the
        // button itself follows only the offline time.
        if (resp.impeach_cost <= DataMgr.Instance.UserData.Gold)
        {
            lblOk.text = string.Format("[{0}]{1}[-]", "00F600", I18N.T("prompt_info_44"));
            lblGold.text = string.Format("[{0}]{1}[-]", "00F600", resp.impeach_cost.ToPermil());
        }
        else
        {
            lblOk.text = string.Format("[{0}]{1}[-]", "FF2200", I18N.T("prompt_info_44"));
            lblGold.text = string.Format("[{0}]{1}[-]", "FF2200", resp.impeach_cost.ToPermil());
        }

        // Starts Tick one second after the text is set and repeats it each second until Dispose
        // cancels it.
        InvokeRepeating("Tick", 1, 1);
    }

    protected override void removeEventListener()
    {
    }

    private void Tick()
    {
        string str = "[381600]" + I18N.T("alliance_22");
        str = string.Format(str, "[-][ffffff]{0}[-]");
        str = string.Format(str, GetOffLineTime(offLine));
        lblNotice.text = str;
        // Only state changes touch the button, so the click event is not re-added every second.
        if (JudgeCanAcc(resp.last_logout_time))
        {
            if (!enable)
            {
                SetButtonClickEvent(btnOk, ClickOk);
                SetButtonEnable(btnOk);
                enable = true;
            }
        }
        else
        {
            if (enable)
            {
                btnOk.onClick.Clear();
                SetButtonDisable(btnOk);
                enable = false;
            }
        }
    }
    public override void Dispose()
    {
        base.Dispose();
        CancelInvoke("Tick");
    }
    protected override void afterFillContent()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    /// <summary>
    /// Returns false for a lastTime of 0 or a missing threshold. Otherwise it compares the seconds
    /// since logout, in server UTC, with delate_time for the player's league rank. Example: a
    /// threshold of 259200 and a logout 72 hours ago give true.
    /// </summary>
    private bool JudgeCanAcc(long lastTime)
    {

        if (lastTime == 0)
        {
            return false;
        }
        TimeSpan span = DateTimeUtil.GetCurrentServerUTCTime().Subtract(DateTimeUtil.GetServerTime(lastTime.ToString()));
        double sec = span.TotalSeconds;
        int rank = DataMgr.Instance.UserData.LeagueRank;
        string time = ConfigMgr.Instance.getValue(rank, "delate_time", "delate");

        if (string.IsNullOrEmpty(time))
        {
            return false;
        }
        long t = long.Parse(time);
        return sec >= t;
    }

    /// <summary>
    /// Converts the same threshold from seconds to whole days, dropping any remainder; 259200 gives
    /// 3 and 129600 gives 1.
    /// </summary>
    private int GetOffLineDay()
    {
        int rank = DataMgr.Instance.UserData.LeagueRank;
        string time = ConfigMgr.Instance.getValue(rank, "delate_time", "delate");
        return (int)(long.Parse(time) / 24 / 3600);
    }

    /// <summary>
    /// A lastTime of 0 shows 00:00:00; otherwise DateTimeUtil formats the elapsed time.
    /// </summary>
    private string GetOffLineTime(long lastTime)
    {
        if (lastTime == 0)
        {
            return "00:00:00";
        }
        return DateTimeUtil.GetTimeSpan(lastTime);
    }

}
