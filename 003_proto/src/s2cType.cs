using proto.new_message;

/// <summary>
/// Reply ids S2C reports to the guide's wait-for-reply steps (Raise_WaitEventComplete_Handle with
/// BuildCompleteType.Resp), as UIMsgCastle reports its replies by their message_id: a march sent
/// out (new or continued) is reported as the march reply.
/// </summary>
public enum s2cType
{
    march = (int)message_id.MSG_ID_Marching_Response,
}
