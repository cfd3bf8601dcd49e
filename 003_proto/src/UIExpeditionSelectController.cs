/// <summary>
/// Builds the departure list for a march synchronously inside SendRequest and broadcasts it as
/// EXPEDITION_GET_DATA; SendGoonMarch packs target, type and march id into a marchinfo and sends it
/// with the march time.
/// </summary>
public class UIExpeditionSelectController
{
    public UIExpeditionSelectController()
    {
    }

    public void SendRequest( march_pre_info pInfo)
    {
            Resp(pInfo);
    }
    UIExpeditionSelectMediator mediator;
    private void Resp(march_pre_info pInfo)
    {
        mediator = UIExpeditionSelectMediator.ParseFromResp(pInfo);


        EventMgr.Instance.DispatchEvent(new CoreEvent<UIExpeditionSelectMediator>((int)ExpeditionEvent.EXPEDITION_GET_DATA, mediator));
    }

    public void SendGoonMarch(Vctor2 target, march_Type type, int marchId,int time)
    {
        marchinfo info = new marchinfo();
        info.Target = target;
        info.MType = type;
        info.marchID = marchId;
        C2S.ProtoKingdomMgr.SendGoonMarch(info, time);
    }


}
