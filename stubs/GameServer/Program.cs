// Stands in for the game's login and game servers: listens on 127.0.0.1 at the port given on the
// command line and answers each request of the client with its paired response (see Answers).
// It knows which connection holds which account: a second login to the game server with the same
// account kicks the first connection (MSG_ID_Login_Kick_Notify). Stop closes every connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using galvenia.net;
using galvenia.net.abst;
using galvenia.net.impl;

namespace GameServer
{
    public class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.WriteLine("usage: GameServer PORT [initial_state.json]");
                return 1;
            }
            string statePath = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "initial_state.json");
            Server server = new Server(port, statePath);
            server.Start();
            Console.WriteLine("GameServer listening on 127.0.0.1:{0}", server.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }

    /// <summary>
    /// Accepts clients; each connection is served on its own thread.
    /// </summary>
    public class Server
    {
        private readonly TcpListener _listener;
        private readonly Answers _answers;
        private readonly List<Connection> _connections = new List<Connection>();
        private readonly Dictionary<string, Connection> _holders = new Dictionary<string, Connection>();

        public Server(int port, string statePath)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _answers = new Answers(statePath);
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        public Action<string> Output = Console.WriteLine;

        public void Start()
        {
            _listener.Start();
            _answers.Port = Port;
            _answers.Output = Output;
            Thread accept = new Thread(AcceptLoop);
            accept.IsBackground = true;
            accept.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            lock (_connections)
            {
                foreach (Connection conn in _connections)
                {
                    conn.Close();
                }
                _connections.Clear();
                _holders.Clear();
            }
        }

        /// <summary>
        /// The connection now holds the account it logged in to the game server with; the
        /// connection that held it before, if still open, is kicked.
        /// </summary>
        internal void Hold(string account, Connection conn)
        {
            Connection before;
            lock (_connections)
            {
                _holders.TryGetValue(account, out before);
                _holders[account] = conn;
            }
            if (before != null && before != conn)
            {
                _answers.Output(string.Format("   -> MSG_ID_Login_Kick_Notify to the connection that held {0}", account));
                before.Send(_answers.Kick(account));
            }
        }

        internal void Ended(Connection conn)
        {
            lock (_connections)
            {
                _connections.Remove(conn);
                foreach (KeyValuePair<string, Connection> h in new List<KeyValuePair<string, Connection>>(_holders))
                {
                    if (h.Value == conn)
                    {
                        _holders.Remove(h.Key);
                    }
                }
            }
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                Connection conn = new Connection(client, _answers, this);
                lock (_connections)
                {
                    _connections.Add(conn);
                }
                Thread t = new Thread(conn.Run);
                t.IsBackground = true;
                t.Start();
            }
        }
    }

    /// <summary>
    /// One client: its bytes go through the game's own framing (GalveniaByteBuf, ByteBufFilter,
    /// GalveniaProtocolFilter) to Dispatcher, which writes the answers back framed by MessagePacket.
    /// </summary>
    public class Connection : IProtocolDispatcher
    {
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly Answers _answers;
        private readonly Server _server;
        private readonly Session _session = new Session();

        public Connection(TcpClient client, Answers answers, Server server)
        {
            _client = client;
            _stream = client.GetStream();
            _answers = answers;
            _server = server;
        }

        public void Close()
        {
            _client.Close();
        }

        public void Run()
        {
            GalveniaByteBuf byteBuf = new GalveniaByteBuf(1 << 17, true);
            INetFilter filter = new ByteBufFilter(new GalveniaProtocolFilter(this));
            byte[] chunk = new byte[4096];
            try
            {
                int len;
                while ((len = _stream.Read(chunk, 0, chunk.Length)) > 0)
                {
                    byteBuf.WriteBytes(chunk, len);
                    filter.DoFilter(byteBuf, 0);
                }
            }
            catch (Exception ex)
            {
                _answers.Output("connection ended: " + ex.Message);
            }
            _client.Close();
            _server.Ended(this);
        }

        public void Dispatcher(ushort protocolId, byte[] bytes)
        {
            foreach (Answers.Reply reply in _answers.Answer(protocolId, bytes, _session))
            {
                if (reply.Delay > 0)
                {
                    Answers.Reply later = reply;
                    System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(reply.Delay)).ContinueWith(t => Send(later));
                }
                else
                {
                    Send(reply);
                }
            }
            if (protocolId == (int)proto.new_message.message_id.MSG_ID_Login_Game_Request && _session.Name.Length > 0)
            {
                _server.Hold(_session.Name, this);
            }
        }

        public void Send(Answers.Reply reply)
        {
            MessagePacket packet = new MessagePacket(reply.Id, reply.Body, null);
            try
            {
                lock (_stream)
                {
                    _stream.Write(packet.buffer, 0, packet.bufferSize);
                }
            }
            catch (Exception ex)
            {
                _answers.Output("send failed: " + ex.Message);
            }
        }
    }
}
