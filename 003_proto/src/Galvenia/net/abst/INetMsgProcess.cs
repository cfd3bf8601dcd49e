namespace galvenia.net.abst
{
    /// <summary>
    /// What a GalveniaSocket tells about its connection and the bytes it receives.
    /// </summary>
    public interface INetMsgProcess
    {
        void OnConnectSuccess(string socketName);

        void OnConnectFail(GalveniaSocket socket, string cause);

        void OnRecvMsg(byte[] bytes, int len);

        void OnRecvFail(GalveniaSocket socket, string cause);

        void OnDispose();
    }
}
