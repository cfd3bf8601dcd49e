/*
 * Static helpers for the prison pages: building and sending the prison list request for the
 * current castle, opening the email writer with a prefilled recipient, and jumping to a kingdom
 * position.
 */
using proto.new_message;
using UnityEngine;

public static class UIPrisonMsg
{
    /// <summary>
    /// UIPrison divides each countdown's remaining time by this value to get its slider fill.
    /// </summary>
    public static long TotalTime = 0;

    public static void SendEmail(int uid, string nick, string title, int type, EUIPage page)
    {
        Email_User_info email = new Email_User_info(uid, nick, title, type, string.Empty);
        email.From = page;
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Email_Write, email);
    }

    /// <summary>
    /// The optional callback receives the raw bytes of the response to this request (MSG_ID_prison_hero_info_response).
    /// </summary>
    public static void ReqPrisonList(NetCall call = null)
    {
        c2s_prison_hero_info_request req = new c2s_prison_hero_info_request();
        req.castle_id = (uint)DataMgr.CCastleGuid;
        byte[] ret_b = Serialize.GetProtocolBuffer<c2s_prison_hero_info_request >(req);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_prison_hero_info_request, ret_b, call);
    }

    public static void Rescue(int posX, int posY)
    {
        // The target is stored on TaskGuideMgr first, then the same value is passed to GotoKingdom
        // with the action attack.
        TaskGuideMgr.Instance.KingdomTargertPos = new Vctor2(posX, posY);
        UIMgr.Instance.GotoKingdom(TaskGuideMgr.Instance.KingdomTargertPos, "attack");
    }
}
