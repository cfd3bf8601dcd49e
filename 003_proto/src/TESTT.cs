/*
 * A MonoBehaviour harness for GalveniaSocket. Awake creates the socket, listens for event 101002
 * and installs a message process. OnGUI buttons connect to a fixed server and send request 1001
 * with the client info. The version reply logs its result and releases the socket.
 */
using System.Net.Sockets;
using proto.new_message;
using UnityEngine;
using galvenia.net;
using galvenia.net.abst;
using galvenia.net.impl;

public class TESTT : MonoBehaviour
{
    GalveniaSocket socket;

    void Awake()
    {
        socket = new GalveniaSocket("LoginSvr", AddressFamily.InterNetwork, 1024);
        socket.SetAutoRelease(true);
        EventMgr.Instance.AddEventListener<s2c_version_response>(101002, OnVersionResponse);

        IProtocolDispatcher dispatcher = new GalveniaProtocolDispatcher();
        // Each stage is given the one built before it, so the chain handed to GalveniaMsgProcess
        // starts at ByteBufFilter and ends at the dispatcher.
        INetFilter proto = new GalveniaProtocolFilter(dispatcher);
        INetFilter bytes = new ByteBufFilter(proto);
        GalveniaMsgProcess msgProcess = new GalveniaMsgProcess(bytes);
        socket.SetMsgProcess(msgProcess);
    }


    void OnVersionResponse(CoreEvent<s2c_version_response> arg)
    {
        s2c_version_response response = arg.Data;
        if (response.error_code == 0u)
        {
            Log.DTag("net", "版本验证成功,channel:{0}", response.challenge);
        }
        else
        {
            Log.ETag("net", "版本验证失败");
        }
        // Released after the first reply, whether or not it succeeded.
        socket.ReleaseSocket();
    }

    void OnGUI()
    {
        if (GUILayout.Button("Login"))
        {
            socket.BeginConnect("192.168.1.129", 27040);
        }


        if (GUILayout.Button("Send"))
        {
            var socketRequest = new c2s_Client_Active_Request
            {
                client_info = GalveniaSDK.GetClientInfo()
            };
            socket.Send(1001, Serialize.GetProtocolBuffer(socketRequest));
        }
    }

    void OnDestroy()
    {
        // Removes the same listener Awake added, so a destroyed object gets no more callbacks.
        EventMgr.Instance.RemoveEventListener<s2c_version_response>(101002, OnVersionResponse);
        socket.ReleaseSocket();
    }
}
