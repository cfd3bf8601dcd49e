/*
 * Sends a pay-for-present request to the game server and queues the award list the caller
 * supplied. A successful reply shows the oldest queued list, drops it and passes the returned
 * function type to PayDelegates.PayProxy.
 */
using System.Collections.Generic;
using proto.new_message;

public class PayForMgr
{
    private List<List<ItemMgr.ItemStrByItemUse>> payAwardList = new List<List<ItemMgr.ItemStrByItemUse>>();
    private static PayForMgr inst = null;
    public static PayForMgr Instance
    {
        get
        {
            if (inst == null)
            {
                inst = new PayForMgr();
            }
            return inst;
        }
    }

    public void Pay_For_For_Present_Request(EFunctionType type, int productId, List<ItemMgr.ItemStrByItemUse> present)
    {
        // The conversion goes through the integer value, so EFunctionType and FunctionType must
        // use the same numbering.
        FunctionType funcType = (FunctionType)((int)type);
        c2s_pay_for_present_request request = new c2s_pay_for_present_request();
        request.typ = (int)funcType;
        request.product_id = productId;
        byte[] msg = Serialize.GetProtocolBuffer<c2s_pay_for_present_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.ID.id_c2s_pay_for_present_request, msg, Pay_For_For_Present_Response);
        // The list is queued after sending, and nothing but queue order ties it to this request's
        // reply.
        payAwardList.Add(present); 
    }

    private void Pay_For_For_Present_Response(byte[] stream)
    {
        s2c_pay_for_present_response response = Serialize.Gamelogic_Deserialize<s2c_pay_for_present_response>(stream);
        if (response.error_id == 0)
        {
            // Replies are matched to requests by queue order, oldest first, so the server must
            // answer in the order the requests were sent.
            List<ItemMgr.ItemStrByItemUse> temp = payAwardList[0];
            UIMgr.Instance.ShowAward(temp);
            payAwardList.RemoveAt(0);
            PayDelegates.PayProxy((FunctionType)response.typ);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
        }
    }
}
