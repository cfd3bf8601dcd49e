/*
 * Connects a TCP socket and then runs a receive loop on its own thread, reading into one ByteBuf.
 * Start issues BeginConnect from a new thread. On success, ConnectCallBack starts the receive
 * thread and then sends the client-info message. Each receive pass appends at the buffer's Offset
 * and waits on an AutoResetEvent that the receive callback sets. On any failure the exception goes
 * to GalveniaSDK, and CloseSocket nulls _socket, which makes the receive loop exit on its next
 * check.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using proto.new_message;
using System.IO;

public class StartUpMgr
{
    /// <summary>
    /// Header length in bytes. ReceiveCallback compares the filled Offset against it.
    /// </summary>
    public const int HeadSize = 10;
    Socket _socket;


    int _contentSize;

    ByteBuf _buf = new ByteBuf();

    /// <summary>
    /// Each Set releases exactly one WaitOne, which pairs every BeginReceive with the completion of
    /// its callback.
    /// </summary>
    AutoResetEvent _recvDone = new AutoResetEvent(false);

    public void Start(AddressFamily family, string ip, int port)
    {
        _socket = new Socket(family, SocketType.Stream, ProtocolType.Tcp);

        // BeginConnect returns at once, so this thread only issues the call. Exceptions thrown
        // synchronously by it are caught here.
        new Thread(() =>
        {
            try
            {
                Log.DTag("net", "begin connect {0}:{1}", ip, port);
                _socket.BeginConnect(ip, port, ConnectCallBack, _socket);
            }
            catch (Exception e)
            {
                GalveniaSDK.ReportException(e, string.Format("create socket exception:{0}", e.Message));
            }
        }).Start();
    }

    void ConnectCallBack(IAsyncResult ar)
    {
        try
        {
            Socket socket = (Socket)ar.AsyncState;
            // EndConnect throws if the connection failed, which routes to the catch below.
            socket.EndConnect(ar);

            Log.DTag("net", "connect succ");
            // The receive thread is started first, then the client info is sent.
            RecvMessage();
            SendClientInfo();
        }
        catch (Exception e)
        {
            GalveniaSDK.ReportException(e, string.Format("connect fail:{0}", e.Message));
        }
    }

    void RecvMessage()
    {
        new Thread(ThreadRecvMessage).Start();
    }

    void ThreadRecvMessage()
    {
        while (true)
        {
            // Exits the loop once the socket is gone or disconnected, for example after
            // CloseSocket ran on an error.
            if (_socket == null || !_socket.Connected)
            {
                Log.ETag("net", "socket disconnect ,can not recv msg");
                CloseSocket();
                break;
            }
            Thread.Sleep(1);

            try
            {
                // When Offset reaches 1024, Left is 0. The loop then stops without closing the
                // socket.
                if (_buf.Left < 1)
                {
                    Log.ETag("net", "buff out of memory");
                     break;
                }

                // Each pass issues one asynchronous receive and waits for its callback to finish
                // before the next pass.
                _socket.BeginReceive(_buf.Data, _buf.Offset, _buf.Left, SocketFlags.None, ReceiveCallback, _socket);
                _recvDone.WaitOne();
            }
            catch (Exception e)
            {
                GalveniaSDK.ReportException(e, string.Format("recv msg error:{0}", e.Message));
                CloseSocket();
                break;
            }
        }
    }

    void ReceiveCallback(IAsyncResult ar)
    {
        try
        {
            Socket handler = (Socket)ar.AsyncState;

            // EndReceive returns the byte count just read, and Offset accumulates it. Reads of 4
            // and then 8 bytes leave Offset at 12, past HeadSize.
            _buf.Offset += handler.EndReceive(ar);
            if (_buf.Offset < StartUpMgr.HeadSize)
            {

            }
            else if (_contentSize == 0)
            {

            }
        }
        catch (Exception e)
        {
            GalveniaSDK.ReportException(e, string.Format("data read fail:{0}", e.Message));
            CloseSocket();
        }
        finally
        {
            // Set runs in finally, so the waiting receive thread is released whether EndReceive
            // succeeds or throws.
            _recvDone.Set();
        }
    }

    void SendClientInfo()
    {
        try
        {
            c2s_Client_Active_Request m = new c2s_Client_Active_Request();

            Log.I("sdk", "begin send client info");
            string info = GalveniaSDK.GetClientInfo();
            Log.I("sdk", "got client info:{0}", info);
            m.client_info = info;

            // Serializes the request with the client info string and sends packet.bufferSize bytes
            // from the packet's buffer.
            MessagePacket packet = new MessagePacket(1024, Serialize.GetProtocolBuffer(m),null);
            Log.DTag("net", "send client info");

            _socket.BeginSend(packet.buffer, 0, packet.bufferSize, 0, SendCallback, _socket);
        }
        catch (Exception e)
        {
            GalveniaSDK.ReportException(e, string.Format("SendClientInfo msg send fail:{0}", e.Message));
            CloseSocket();
        }
    }

    void SendCallback(IAsyncResult ar)
    {
        Socket handler = (Socket)ar.AsyncState;

        try
        {
            // EndSend throws if the send failed. The catch then reports the error and closes the
            // socket.
            handler.EndSend(ar);
            Log.DTag("net", "SendCallback msg send suc");
        }
        catch (Exception e)
        {
            GalveniaSDK.ReportException(e, string.Format("SendCallback msg send fail:{0}", e.Message));
            CloseSocket();
        }
    }

    void CloseSocket()
    {
        // Disconnect, Close and Dispose run in that order. If any of them throws, the error is
        // reported, and the finally block still sets _socket to null.
        try
        {
            if (this._socket != null)
            {
                _socket.Disconnect(false);
                _socket.Close();
                _socket.Dispose();
            }
        }
        catch (Exception e)
        {
            GalveniaSDK.ReportException(e, string.Format("CloseSocket Failed:{0}", e.Message));
        }
        finally
        {
            this._socket = null;
        }
    }
}
