/*
 * Keeps one named TCP connection: it connects asynchronously, reads each packet as a 10-byte
 * header then a body, and hands finished packets to the game through Update. Receive callbacks run
 * on thread-pool threads and fill a locked queue. Each Update call processes at most one received
 * packet and sends at most one queued one. While disconnected, Update instead counts down a
 * pending reconnect. Sent requests are kept by protocol id so a reply with the next id reaches the
 * request's callback. Status packets with code 1 (failure or close), 2 (connect could not start)
 * or 3 (connected) carry the connection name.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using galvenia.net;

public class SocketConnect
{
    /// <summary>
    /// The body length comes from these bytes, so no body is read until all of them have arrived.
    /// </summary>
    private const int HeadSize = 10; // 包头长度
    private Socket _socket;
    /// <summary>
    /// Set true once EndConnect succeeds in either connect callback; CloseConnection resets it.
    /// </summary>
    private bool _alreadyInNet;
    private readonly string _sName;
    private string _ip;
    private int _port;
    private AddressFamily _mIpType;
    /// <summary>
    /// Header bytes received so far for the packet in progress; it persists across callbacks and
    /// returns to 0 once the whole header has arrived.
    /// </summary>
    private int _headPoint;
    /// <summary>
    /// Whether the last receive finished a header or a body. When the peer ends the stream, false
    /// means it ended inside a packet, and the connection is then closed.
    /// </summary>
    private bool _enough;

    /// <summary>
    /// Written by receive callbacks and drained by Update on another thread, so every access takes
    /// a lock on the queue.
    /// </summary>
    private readonly Queue<MessagePacket> _receiveQueue = new Queue<MessagePacket>(); // 存储从服务器接受到的消息
    /// <summary>
    /// Refreshed both when a body finishes arriving and again when Update processes that packet.
    /// </summary>
    public ulong LastRecvTimeTick;

    /// <summary>
    /// Sent requests still awaiting a reply, keyed by protocol id. Only the first packet per id is
    /// kept, and ProcessReceiveMsg removes it when a packet with id + 1 arrives.
    /// </summary>
    private readonly Dictionary<int, MessagePacket> _sendCatch = new Dictionary<int, MessagePacket>();

    private readonly Queue<MessagePacket> _sendQueue = new Queue<MessagePacket>(); // 消息发送队列
    /// <summary>
    /// Set by ReConnect, counted down by Update and cleared when it runs.
    /// </summary>
    private DelayTask _delayActions; //重连 延时任务

    public SocketConnect(string name, string ip, int port, AddressFamily ipType)
    {
        _sName = name;
        _ip = ip;
        _port = port;
        _mIpType = ipType;

        // A new instance always has _alreadyInNet false, so the socket is created here.
        if (!_alreadyInNet)
            BuildSocket();
    }

    public bool Connected { get { return _socket != null && _socket.Connected; } }

    /// <summary>
    /// Only the stored target changes; the current socket keeps its old address family until
    /// BuildSocket is called.
    /// </summary>
    public void SetNetInfo(string ipaddr, int port, AddressFamily ipType)
    {
        _ip = ipaddr;
        _port = port;
        _mIpType = ipType;
        Log.W("SocketConnect！SetNetInfo() ip:{0}, port:{1}, m_ipType:{2}", _ip, _port, _mIpType);
    }

    /// <summary>
    /// A socket closed by CloseConnection cannot connect again, so this must run before the next
    /// StartConnect or ReConnect.
    /// </summary>
    public void BuildSocket()
    {
        _socket = new Socket(_mIpType, SocketType.Stream, ProtocolType.Tcp);
    }

    /// <summary>
    /// The queues are emptied before the socket closes, so packets received but not yet taken by
    /// Update are dropped. Errors are reported rather than thrown, and _alreadyInNet is reset
    /// either way.
    /// </summary>
    public void CloseConnection()
    {
        Log.I("login", "关闭socket，{0}", _sName);
        try
        {
            Dispose();
            _socket.Close();
        }
        catch (Exception ex)
        {
            GalveniaSDK.ReportException(ex, "CloseConnection " + ex.Message);
        }
        _alreadyInNet = false;
    }

    /// <summary>
    /// Only starts the connect; the outcome arrives in ConnectCallBack. A synchronous failure from
    /// BeginConnect raises status 2 rather than 1.
    /// </summary>
    public void StartConnect()
    {
        try
        {
            Log.I("net", "StartConnect {0}:{1}", _ip, _port);
            _socket.BeginConnect(_ip, _port, ConnectCallBack, _socket);
        }
        catch (Exception ex)
        {
            GalveniaSDK.ReportException(ex, string.Format("{0} Connect fail {1}", _sName, ex.Message));
            var mp = new MessagePacket(2, Encoding.UTF8.GetBytes(_sName));
            ProcessCustomMsg(mp);
        }
    }

    /// <summary>
    /// Only schedules the attempt: Update runs it once delay seconds of deltaTime have passed while
    /// not connected. A later call replaces any task still pending, and the lambda reads _socket
    /// when it runs, not when scheduled.
    /// </summary>
    public void ReConnect(int delay)
    {
        Log.DTag("net", "Begin ReConnect delay:{0}", delay);

        _delayActions = new DelayTask()
        {
            Delay = delay,
            Do = () =>
            {
                Log.DTag("net", "ReConnect 开始连接ip:{0}, port:{1}", _ip, _port);
                _socket.BeginConnect(_ip, _port, ReConnectCallBack, _socket);
            }
        };
    }

    /// <summary>
    /// EndConnect rethrows any connect error, which sends control to the catch: the connection is
    /// closed and status 1 is raised. On success, status 3 is raised before the first header read
    /// starts.
    /// </summary>
    private void ConnectCallBack(IAsyncResult ar)
    {
        try
        {
            GameMgr.Instance.Enqueue(() => { Log.I("login", "begin ConnectCallBack"); });

            var client = (Socket)ar.AsyncState;
            client.EndConnect(ar);
            _alreadyInNet = true;

            var mp = new MessagePacket(3, Encoding.UTF8.GetBytes(_sName));
            ProcessCustomMsg(mp);

            ReceivePacketHead();

            GameMgr.Instance.Enqueue(() => { Log.I("login", "end ConnectCallBack"); });
        }
        catch (Exception ex)
        {
            GalveniaSDK.ReportException(ex, string.Format("{0} connect fail {1}", _sName, ex.Message));
            CloseConnection();
            var promptMsg = new MessagePacket(1, Encoding.UTF8.GetBytes(_sName));
            ProcessCustomMsg(promptMsg); //通知界面
        }
    }

    /// <summary>
    /// Same outcome as ConnectCallBack, but on success it also closes the UI_Popup page through
    /// GameMgr.Instance.Enqueue before raising status 3 and starting the first header read.
    /// </summary>
    private void ReConnectCallBack(IAsyncResult ar)
    {
        try
        {
            var client = (Socket)ar.AsyncState;
            client.EndConnect(ar);
        }
        catch (Exception ex)
        {
            GalveniaSDK.ReportException(ex, string.Format("{1}连接失败:{0}", ex.Message, _sName));
            CloseConnection();
            var promptMsg = new MessagePacket(1, Encoding.UTF8.GetBytes(_sName));
            ProcessCustomMsg(promptMsg);
            return;
        }
        _alreadyInNet = true;
        GameMgr.Instance.Enqueue(() =>
        {
            Log.DTag("net", "关闭转圈");
            UIMgr.Instance.Close(EUIPage.UI_Popup);
        });
        Log.DTag("net", "{0}连接成功", _sName);
        var m = new MessagePacket(3, Encoding.UTF8.GetBytes(_sName));
        ProcessCustomMsg(m);

        Log.DTag("net", "开始接受数据,{0}", _sName);
        ReceivePacketHead();
    }

    /// <summary>
    /// Used by Update for queued packets. If a request with the same id still awaits its reply, the
    /// new packet is sent but the earlier one stays recorded, so the reply goes to the earlier
    /// callback.
    /// </summary>
    private void SendMsg(MessagePacket mp)
    {
        if (!_sendCatch.ContainsKey(mp.protocolID))
            _sendCatch.Add(mp.protocolID, mp);
        _socket.BeginSend(mp.buffer, 0, mp.bufferSize, SocketFlags.None, Callback_OnSendOK, _socket);
    }

    /// <summary>
    /// Same as SendMsg but bypasses the send queue, so it runs on the caller's thread and ahead of
    /// anything still queued; exceptions from BeginSend reach the caller.
    /// </summary>
    public void SendMsgImediately(MessagePacket mp)
    {
        if (!_sendCatch.ContainsKey(mp.protocolID))
            _sendCatch.Add(mp.protocolID, mp);
        _socket.BeginSend(mp.buffer, 0, mp.bufferSize, SocketFlags.None, Callback_OnSendOK, _socket);
    }

    /// <summary>
    /// Send errors are only reported; the connection stays open and the packet is not resent.
    /// </summary>
    private void Callback_OnSendOK(IAsyncResult ar)
    {
        try
        {
            var client = (Socket)ar.AsyncState;
            client.EndSend(ar);
        }
        catch (Exception ex)
        {
            GalveniaSDK.ReportException(ex, string.Format("Callback_OnSendOK  {1} {0}", ex.Message, _sName));
        }
    }

    /// <summary>
    /// A new packet object per message, passed as the async state so the head and body callbacks
    /// keep filling the same buffer.
    /// </summary>
    private void ReceivePacketHead()
    {
        var mp = new MessagePacket(HeadSize);
        _socket.BeginReceive(mp.buffer, 0, HeadSize, SocketFlags.None, Callback_ReceiveHeadOK, mp);
    }

    /// <summary>
    /// TCP may return fewer bytes than asked, so the header is read in pieces. Example: a first
    /// receive of 4 bytes sets _headPoint to 4, and the next read asks for the remaining 6 at
    /// offset 4.
    /// </summary>
    private void Callback_ReceiveHeadOK(IAsyncResult ar)
    {
        try
        {
            var receiveLength = _socket.EndReceive(ar);
            if (receiveLength > 0)
            {
                var mp = (MessagePacket)ar.AsyncState;
                _headPoint += receiveLength;
                if (_headPoint < HeadSize)
                {
                    _enough = false;
                    _socket.BeginReceive(mp.buffer, _headPoint, HeadSize - _headPoint, SocketFlags.None,
                        Callback_ReceiveHeadOK, mp);
                }
                else
                {
                    _enough = true;
                    mp.PacketHeadUnpack();
                    _headPoint = 0;
                    // After PacketHeadUnpack, the body read starts at mp.bufferPoint and asks for
                    // bodyLength + 1 bytes, the same total Callback_ReceiveBodyOK waits for.
                    _socket.BeginReceive(mp.buffer, mp.bufferPoint, mp.bodyLength + 1, SocketFlags.None,
                        Callback_ReceiveBodyOK, mp);
                }
            }
            else
            {
                //说明调用的对方Close()或者Shutdown()方法了
                if (!_enough)
                {
                    Log.ETag("net", "Callback_ReceiveHeadOK {0} noData ", _sName);
                    CloseConnection();
                }
                // Status 1 is raised even when the stream ended between packets, in which case the
                // socket is not closed here.
                var promptMsg = new MessagePacket(1, Encoding.UTF8.GetBytes(_sName));
                ProcessCustomMsg(promptMsg); //通知界面
            }
        }
        catch (Exception ex)
        {
            // Any failure, including EndReceive on a socket already closed, closes the connection
            // and raises status 1.
            GalveniaSDK.ReportException(ex, string.Format("Callback_ReceiveHeadOK {0},{1}", _sName, ex.Message));
            CloseConnection();
            var promptMsg = new MessagePacket(1, Encoding.UTF8.GetBytes(_sName));
            ProcessCustomMsg(promptMsg); //通知界面
        }
    }

    /// <summary>
    /// Body bytes accumulate in bufferPoint until it equals bodyLength + 1. Example: with
    /// bodyLength 20 and bufferPoint at 0, receives of 12 and 9 bytes complete the 21 expected.
    /// Only then is the packet queued and the next header read started, so one receive is
    /// outstanding at a time.
    /// </summary>
    private void Callback_ReceiveBodyOK(IAsyncResult ar)
    {
        try
        {
            var mp = (MessagePacket)ar.AsyncState;
            var receiveLength = _socket.EndReceive(ar);
            if (receiveLength > 0)
            {
                mp.bufferPoint += receiveLength;
                if (mp.bufferPoint == mp.bodyLength + 1)
                {
                    _enough = true;
                    lock (_receiveQueue) _receiveQueue.Enqueue(mp);
                    LastRecvTimeTick = NetUsefulTool.ConvertDateTimeInt(DateTime.Now);
                    ReceivePacketHead();
                }
                else
                {
                    _enough = false;
                    _socket.BeginReceive(mp.buffer, mp.bufferPoint, mp.bodyLength + 1 - mp.bufferPoint, SocketFlags.None,
                        Callback_ReceiveBodyOK, mp);
                }
            }
            else
            {
                // As on the header path, the UI gets id 1 even when the stream ended between
                // whole packets.
                if (!_enough)
                {
                    //说明调用的对方Close()或者Shutdown()方法了
                    Log.ETag("net", "Callback_ReceiveBodyOK {0} noData", _sName);
                    CloseConnection();
                }
                var promptMsg = new MessagePacket(1, Encoding.UTF8.GetBytes(_sName));
                ProcessCustomMsg(promptMsg); //通知界面
            }
        }
        catch (Exception ex)
        {
            GalveniaSDK.ReportException(ex, string.Format("Callback_ReceiveBodyOK {0},{1}", _sName, ex.Message));
            CloseConnection();
            var promptMsg = new MessagePacket(1, Encoding.UTF8.GetBytes(_sName));
            ProcessCustomMsg(promptMsg); //通知界面
        }
    }

    /// <summary>
    /// Status packets are delivered through the packet's own Notify_byServer; a null packet is only
    /// logged.
    /// </summary>
    private void ProcessCustomMsg(MessagePacket mp)
    {
        if (mp != null)
            mp.Notify_byServer(mp);
        else
            Log.ETag("net", "mp is null");
    }

    /// <summary>
    /// Replies carry the request id plus one. Example: with request 1001 pending, packet 1002 goes
    /// to that request's callBack with the raw buffer, or to Notify_byServer when it has none. The
    /// entry is removed either way.
    /// </summary>
    private void ProcessReceiveMsg(MessagePacket mp)
    {
        Log.I("net", "ProcessReceiveMsg id {0} protocol {1}", mp.protocolID, (proto.new_message.message_id)mp.protocolID);

        //请求返回的包
        if (_sendCatch.ContainsKey(mp.protocolID - 1))
        {
            var mpRequest = _sendCatch[mp.protocolID - 1];
            if (mpRequest.callBack != null)
                mpRequest.callBack(mp.buffer);
            else
                mp.Notify_byServer(mp);
            RemoveMsgFormCatch(mp.protocolID - 1);
        }
        else
        {
            // An unmatched id 1021 is read as a server status notice: status 1 reports a
            // successful reconnect to NetMgr, any other value reports a disconnect.
            if (mp.protocolID == 1021)
            {
                var msg = Serialize.Gamelogic_Deserialize<proto.new_message.c2s_server_status_notify>(mp.buffer);
                if (msg.status == 1)
                {
                    NetMgr.Instance.OnNetReConnectSucceed();
                }
                else
                {
                    NetMgr.Instance.OnNetDisConnected();
                }
            }
            else
            {
                mp.Notify_byServer(mp);
            }
        }
    }

    /// <summary>
    /// Null packets are ignored. Queued packets leave one per Update call, and only while
    /// connected.
    /// </summary>
    public void AppendSendQueue(MessagePacket msg)
    {
        if (msg != null)
            lock (_sendQueue) _sendQueue.Enqueue(msg);
    }

    public void RemoveMsgFormCatch(int protoId)
    {
        _sendCatch.Remove(protoId);
    }

    /// <summary>
    /// Protocol id 0 is treated as malformed and dropped with an error log; any other packet is
    /// routed and the receive time refreshed.
    /// </summary>
    public void MsgProcessing(MessagePacket mp)
    {
        if (mp.protocolID != 0)
        {
            ProcessReceiveMsg(mp);
            LastRecvTimeTick = NetUsefulTool.ConvertDateTimeInt(DateTime.Now);
        }
        else
        {
            // 接受错误的协议
            Log.ETag("net", "ReceiveErrorMsg   protocolID:{0}", mp.protocolID);
        }
    }

    /// <summary>
    /// While not connected, only the reconnect countdown runs. The check comes before the
    /// decrement, so ReConnect(3) with deltaTime 0.5 counts down to 0 over six calls and connects
    /// on the seventh.
    /// </summary>
    public void Update(float deltaTime)
    {
        if (!Connected)
        {
            if (_delayActions != null)
            {
                if (_delayActions.Delay <= 0 && _delayActions.Do != null)
                {
                    try
                    {
                        Action attempt = _delayActions.Do;
                        // Cleared before the attempt: a refused connect's callback may already
                        // schedule the next try (on its own thread) before Do returns.
                        _delayActions = null;
                        attempt();
                    }
                    catch (Exception ex)
                    {
                        // Reached when BeginConnect throws synchronously, as on a socket already
                        // closed; the task is dropped and status 1 raised.
                        _delayActions = null;
                        GalveniaSDK.ReportException(ex, string.Format("ReConnect {1}连接失败,{0}", ex.Message, _sName));
                        var promptMsg = new MessagePacket(1, Encoding.UTF8.GetBytes(_sName));
                        ProcessCustomMsg(promptMsg); //通知界面
                    }
                }
                else
                {
                    _delayActions.Delay -= deltaTime;
                }
            }
            return;
        }

        MessagePacket received = null;
        // At most one received packet per call, so a burst is spread across later calls.
        lock (_receiveQueue) if (_receiveQueue.Count > 0) received = _receiveQueue.Dequeue();
        if (received != null) MsgProcessing(received);

        MessagePacket mp = null;
        // Likewise at most one send per call; a send that throws is reported and that packet is
        // dropped.
        lock (_sendQueue) if (_sendQueue.Count > 0) mp = _sendQueue.Dequeue();
        if (mp != null)
        {
            try
            {
                SendMsg(mp);
            }
            catch (Exception ex)
            {
                GalveniaSDK.ReportException(ex, string.Format("SendMsg {0} {1},id:{2},msg:{3}", _sName, (proto.new_message.message_id)mp.protocolID, mp.protocolID, ex.Message));
            }
        }
    }

    /// <summary>
    /// Only empties the queues; closing the socket is left to CloseConnection, which calls this
    /// first.
    /// </summary>
    public void Dispose()
    {
        if (_sendQueue != null)
            lock (_sendQueue) _sendQueue.Clear();
        if (_receiveQueue != null)
            lock (_receiveQueue) _receiveQueue.Clear();
    }
}
