/*
 * Turns protocol ids into typed events. Only id 1025 is handled, raised with event id 100000 +
 * 1025 = 101025, and every other id is ignored.
 */
using proto.new_message;
using galvenia.net.abst;

public class GalveniaProtocolDispatcher : IProtocolDispatcher
{
    public void Dispatcher(ushort protocolId, byte[] bytes)
    {
        switch (protocolId)
        {
            case 1025:
                s2c_Client_Active_Response response = Serialize.Gamelogic_Deserialize<s2c_Client_Active_Response>(bytes);
                EventMgr.Instance.DispatchEvent(new CoreEvent<s2c_Client_Active_Response>(100000 + protocolId, response));
                break;
        }
    }
}
