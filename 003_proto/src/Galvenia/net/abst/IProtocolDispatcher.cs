namespace galvenia.net.abst
{
    /// <summary>
    /// Hands one received message body, by its protocol id, to whoever handles it.
    /// </summary>
    public interface IProtocolDispatcher
    {
        void Dispatcher(ushort protocolId, byte[] bytes);
    }
}
