/*
 * Connects GalveniaSocket events to the packet pipeline. Each received chunk is copied into one
 * long-lived ring buffer and the filter chain is run over it, so partial packets carry over
 * between reads. Connect and receive failures release the socket, and a successful connect raises
 * an EID_Protocol event carrying the socket name. OnRecvMsg runs on the socket's receive thread.
 */
using galvenia.net.abst;

namespace galvenia.net.impl
{
    public class GalveniaMsgProcess : INetMsgProcess
    {
        private readonly GalveniaByteBuf _byteBuf;
        private INetFilter _filter;

        public GalveniaMsgProcess(INetFilter filter = null)
        {
            _filter = filter;
            // Ring buffer shared by all received chunks, with room for the largest packet
            // (10 + 65535 + 1 bytes) still waiting plus a received chunk, so no write is truncated.
            _byteBuf = new GalveniaByteBuf(1 << 17, true);
        }

        public void SetFilter(INetFilter filter)
        {
            _filter = filter;
        }

        public void OnConnectSuccess(string socketName)
        {
            Log.DTag("net", "连接{0}成功", socketName);
            EventMgr.Instance.DispatchEvent(new CoreEvent<string>(ECoreEventType.EID_Protocol, socketName));
        }

        public void OnConnectFail(GalveniaSocket socket, string cause)
        {
            socket.ReleaseSocket();
        }

        public void OnRecvMsg(byte[] bytes, int len)
        {
            Log.DTag("net", "往bytebuff中写入{0}个字节", len);
            _byteBuf.WriteBytes(bytes, len);
            if (_filter != null)
            {
                // ByteBufFilter ignores the second argument.
                _filter.DoFilter(_byteBuf, 0);
            }
            else
            {
                Log.ETag("net", "协议处理模块为空");
            }
        }

        public void OnRecvFail(GalveniaSocket socket, string cause)
        {
            socket.ReleaseSocket();
        }

        public void OnDispose()
        {
            Log.DTag("net", "socket被释放");
        }
    }
}
