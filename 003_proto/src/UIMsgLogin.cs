using proto.new_message;

/// <summary>
/// Login network handler: once the castle's data has arrived, tells the game server that the
/// client is ready.
/// </summary>
public class UIMsgLogin
{
    public void Login_Request()
    {
        c2s_ClientGameReady_request msg = new c2s_ClientGameReady_request();
        msg.user_id = DataMgr.Instance.UserData.UserId;
        byte[] buff = Serialize.GetProtocolBuffer(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_ClientGameReady_request, buff, null);
    }
}
