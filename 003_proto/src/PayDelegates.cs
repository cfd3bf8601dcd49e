using proto.new_message;

/// <summary>
/// Stand-in for the billing side's pay hook (billing is a service not rebuilt here). PayForMgr tells
/// PayProxy which paid function a gift purchase was for. This stand-in answers unpaid: its PayProxy
/// does nothing and never reports a purchase as done; only a test's own call may set it otherwise.
/// </summary>
public static class PayDelegates
{
    public delegate void PayProxyHandler(FunctionType type);

    public static PayProxyHandler PayProxy = delegate { };
}
