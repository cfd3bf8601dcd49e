/*
 * Wraps one TCP socket and drives an asynchronous connect, a receive loop on its own thread, and
 * asynchronous sends, reporting each event to an INetMsgProcess set through SetMsgProcess. A
 * successful connect notifies the processor and then starts the receive thread. That thread
 * repeatedly starts a receive into _buf and handles it at once in RecvCallback, which passes the
 * bytes to OnRecvMsg and then zeroes them. Failures are reported and, when _autoRelease is on, the
 * socket is released; after that every public call logs and returns because _native is null.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using galvenia.net.abst;

namespace galvenia.net
{
    public class GalveniaSocket
    {
        private Socket _native;
        private INetMsgProcess _process;
        /// <summary>
        /// Receive buffer sized by bufSize; each read fills it from offset 0.
        /// </summary>
        private readonly byte[] _buf;
        /// <summary>
        /// Count of bytes from the latest receive, which tells ResetBuf how much of _buf to clear.
        /// </summary>
        private int _lastReadLen;
        /// <summary>
        /// On by default; when on, connect and receive failures release the socket after the
        /// processor has been told.
        /// </summary>
        private bool _autoRelease = true;

        public GalveniaSocket(string socketName, AddressFamily family, int bufSize = 1024)
        {
            SocketName = socketName;
            _buf = new byte[bufSize];
            for (int i = 0; i < bufSize; i++)
            {
                _buf[i] = 0;
            }
            _native = new Socket(family, SocketType.Stream, ProtocolType.Tcp);
        }

        public string SocketName { get; private set; }

        /// <summary>
        /// Calling it with no argument turns auto release off, because the default parameter is
        /// false.
        /// </summary>
        public void SetAutoRelease(bool auto = false)
        {
            _autoRelease = auto;
        }

        public void SetMsgProcess(INetMsgProcess process)
        {
            _process = process;
        }

        public void ReleaseSocket()
        {
            // An already released socket returns here without calling OnDispose.
            if (_native == null)
            {
                Log.DTag("net", "已经释放，无需重复释放");
                return;
            }
            try
            {
                if (_native.Connected)
                {
                    _native.Disconnect(false);
                }
                _native.Close();
                _native.Dispose();
                _native = null;
            }
            catch (Exception ex)
            {
                GalveniaSDK.ReportException(ex, string.Format("ReleaseSocket:{0}", ex.Message));
            }
            finally
            {
                // OnDispose runs even when closing threw.
                if (_process != null)
                {
                    _process.OnDispose();
                }
            }
        }

        public void BeginConnect(string ip, int port)
        {
            try
            {
                if (_native == null)
                {
                    Log.ETag("net", "socket已经被释放,请重新创建Socket");
                    return;
                }
                // Only the synchronous start of the connect is guarded here; a failure that
                // completes later arrives through ConnectCallback.
                if (!_native.Connected)
                {
                    _native.BeginConnect(ip, port, ConnectCallback, _native);
                }
                else
                {
                    Log.DTag("net", "已经连接，无需再次连接");
                }
            }
            catch (Exception ex)
            {
                GalveniaSDK.ReportException(ex, string.Format("连接服务器时,发生异常:{0}", ex.Message));
                // GalveniaMsgProcess.OnConnectFail releases the socket itself, so the release
                // below then finds _native null and only logs.
                if (_process != null)
                {
                    _process.OnConnectFail(this, ex.Message);
                }
                if (_autoRelease)
                {
                    ReleaseSocket();
                }
            }
        }

        public void Send(ushort protocolId, byte[] bytes)
        {
            if (_native == null)
            {
                Log.ETag("net", "socket已经被释放,请重新创建Socket");
                return;
            }
            if (!_native.Connected)
            {
                Log.ETag("net", "socket已经失去连接，请重新连接Socket");
                return;
            }
            // The payload and protocol id are wrapped by MessagePacket, and its buffer and
            // bufferSize are what go on the wire.
            MessagePacket packet = new MessagePacket(protocolId, bytes, null);
            try
            {
                _native.BeginSend(packet.buffer, 0, packet.bufferSize, SocketFlags.None, SendCallback, _native);
            }
            catch (Exception ex)
            {
                GalveniaSDK.ReportException(ex, string.Format("发送失败:{0}", ex.Message));
                // A send failure releases the socket regardless of _autoRelease and does not
                // notify the processor.
                ReleaseSocket();
            }
        }

        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                // AsyncState is the _native instance passed to BeginConnect.
                Socket socket = ar.AsyncState as Socket;
                if (socket == null)
                {
                    throw new Exception("参数异常");
                }
                socket.EndConnect(ar);
                if (_process != null)
                {
                    // The processor hears of the success before the receive thread starts.
                    _process.OnConnectSuccess(SocketName);
                }
                RecvNetMsg();
            }
            catch (Exception ex)
            {
                GalveniaSDK.ReportException(ex, string.Format("连接服务器时,发生异常:{0}", ex.Message));
                if (_process != null)
                {
                    _process.OnConnectFail(this, ex.Message);
                }
                if (_autoRelease)
                {
                    ReleaseSocket();
                }
            }
        }

        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                Socket socket = (Socket)ar.AsyncState;
                socket.EndSend(ar);
                Log.I("sdk", "消息发送成功");
            }
            catch (Exception ex)
            {
                GalveniaSDK.ReportException(ex, string.Format("发送失败:{0}", ex.Message));
                ReleaseSocket();
            }
        }

        private void RecvNetMsg()
        {
            if (_native == null)
            {
                Log.ETag("net", "socket已经被释放,请重新创建Socket");
                return;
            }
            if (!_native.Connected)
            {
                Log.ETag("net", "socket已经失去连接，请重新连接Socket");
                return;
            }
            // Starts a fresh thread for each successful connect; the thread exits on its own once
            // the socket is gone or disconnected.
            new Thread(ThreadRecvNetMsg).Start();
        }

        private void ResetBuf()
        {
            // Only the bytes the last read filled are cleared, capped at the buffer size.
            if (_lastReadLen > 0)
            {
                if (_lastReadLen > _buf.Length)
                {
                    _lastReadLen = _buf.Length;
                    Log.ETag("net", "上次读取的缓存溢出,拥有:{0},读取:{1}", _buf.Length, _lastReadLen);
                }
                for (int i = 0; i < _lastReadLen; i++)
                {
                    _buf[i] = 0;
                }
                _lastReadLen = 0;
            }
        }

        private void ThreadRecvNetMsg()
        {
            while (true)
            {
                try
                {
                    // The loop ends when a release has nulled _native or the peer has
                    // disconnected. With auto release on, a failed receive nulls _native and the
                    // next pass stops here.
                    if (_native == null || !_native.Connected)
                    {
                        Log.DTag("net", "socket失去连接");
                        break;
                    }
                    // One receive at a time: RecvCallback ends it (waiting for the bytes) and
                    // processes them before the next receive is issued into _buf.
                    RecvCallback(_native.BeginReceive(_buf, 0, _buf.Length, SocketFlags.None, null, _native));
                }
                catch (Exception ex)
                {
                    // This catch sees failures from starting a receive; failures while completing
                    // one are handled inside RecvCallback and do not break the loop directly.
                    Log.ETag("socket", string.Format("接收消息失败:{0}", ex.Message));
                    if (_process != null)
                    {
                        _process.OnRecvFail(this, ex.Message);
                    }
                    if (_autoRelease)
                    {
                        ReleaseSocket();
                    }
                    break;
                }
            }
        }

        private void RecvCallback(IAsyncResult ar)
        {
            // Declared outside the try so the catch can log the socket error code that EndReceive
            // reported.
            SocketError errorCode = SocketError.Success;
            try
            {
                Socket socket = ar.AsyncState as Socket;
                // EndReceive blocks this thread until the receive started in ThreadRecvNetMsg
                // finishes.
                int len = socket.EndReceive(ar, out errorCode);
                if (len == 0)
                {
                    // A zero-length read means the peer closed the connection.
                    throw new SocketException((int)SocketError.ConnectionReset);
                }
                Log.DTag("net", "成功收取{0}个字节", len);
                if (_process != null)
                {
                    // The processor gets the whole _buf, but only the first len bytes come from
                    // this read.
                    _process.OnRecvMsg(_buf, len);
                }
                else
                {
                    Log.ETag("net", "字节流处理模块为空");
                }
                // Clearing happens after the processor returns, so the data is valid only for the
                // duration of OnRecvMsg.
                _lastReadLen = len;
                ResetBuf();
            }
            catch (Exception ex)
            {
                Log.ETag("socket", string.Format("接收消息失败,错误码:{1},错误原因:{0}", ex.Message, errorCode));
                if (_process != null)
                {
                    _process.OnRecvFail(this, ex.Message);
                }
                if (_autoRelease)
                {
                    ReleaseSocket();
                }
            }
        }
    }
}
