namespace google_proto.message_common
{
    /// <summary>
    /// Kind of account in a register request (c2s_account_register_request.type). No member is
    /// named by the client; the numbers are the server's and pass through as they are.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"account_type", EnumPassthru = true)]
    public enum account_type
    {
    }
}
