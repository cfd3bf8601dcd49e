/// <summary>
/// Client side of the server's FunctionType: the paid function a gift pack belongs to.
/// PayForMgr passes it on by number, so each value equals the FunctionType value of the same
/// function; no member is named by the client.
/// </summary>
public enum EFunctionType
{
}
