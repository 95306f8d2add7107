// The game server stand-in: the lobby and table line protocols on TCP and the web API on HTTP, all on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
    public class Server : IDisposable
    {
        public Data Data { get; }
        /// <summary>Held while a request reads or changes the state.</summary>
        public object Gate { get; } = new object();
        public int LobbyPort { get; private set; }
        public int TablePort { get; private set; }
        public int WebPort { get; private set; }
        public Action<string> Log { get; set; } = _ => { };
        /// <summary>The LOGINDETAILS lines received, newest last.</summary>
        public List<string> LoginDetails { get; } = new List<string>();
        public Cashier Cashier { get; }
        public Profile Profile { get; } = new Profile();

        readonly List<LobbySession> sessions = new List<LobbySession>();
        TcpListener lobby, table;
        HttpListener web;
        Web api;

        public Server(string dataPath)
        {
            Data = Data.Load(dataPath);
            Cashier = new Cashier(this);
        }

        /// <summary>Starts listening; a port of 0 takes a free one.</summary>
        public Server Start(int lobbyPort = 0, int tablePort = 0, int webPort = 0)
        {
            lobby = Listen(lobbyPort);
            LobbyPort = ((IPEndPoint)lobby.LocalEndpoint).Port;
            table = Listen(tablePort);
            TablePort = ((IPEndPoint)table.LocalEndpoint).Port;
            WebPort = webPort != 0 ? webPort : FreePort();
            web = new HttpListener();
            web.Prefixes.Add($"http://127.0.0.1:{WebPort}/");
            web.Start();
            api = new Web(this);
            _ = AcceptLobby();
            _ = AcceptTable();
            _ = ServeWeb();
            return this;
        }

        static TcpListener Listen(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            return listener;
        }

        static int FreePort()
        {
            var probe = Listen(0);
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        async Task AcceptLobby()
        {
            try
            {
                while (true)
                {
                    var session = new LobbySession(this, await lobby.AcceptTcpClientAsync());
                    lock (Gate)
                        sessions.Add(session);
                    _ = session.Run();
                }
            }
            catch (Exception ex) when (ex is ObjectDisposedException || ex is SocketException)
            {
            }
        }

        async Task AcceptTable()
        {
            try
            {
                while (true)
                {
                    _ = new TableSession(this, await table.AcceptTcpClientAsync()).Run();
                }
            }
            catch (Exception ex) when (ex is ObjectDisposedException || ex is SocketException)
            {
            }
        }

        async Task ServeWeb()
        {
            try
            {
                while (web.IsListening)
                {
                    var context = await web.GetContextAsync();
                    _ = Task.Run(() => api.Answer(context));
                }
            }
            catch (Exception ex) when (ex is ObjectDisposedException || ex is HttpListenerException || ex is InvalidOperationException)
            {
            }
        }

        public void Drop(LobbySession session)
        {
            lock (Gate)
                sessions.Remove(session);
        }

        public int OnlineCount()
        {
            lock (Gate)
                return sessions.Count(s => s.Player != null);
        }

        public IEnumerable<LobbySession> Sessions()
        {
            lock (Gate)
                return sessions.ToList();
        }

        /// <summary>The sessions where the player of the e-mail is logged in.</summary>
        public List<LobbySession> SessionsOf(string email) =>
            Sessions().Where(s => s.Player != null && string.Equals(s.Player.Email, email, StringComparison.OrdinalIgnoreCase)).ToList();

        /// <summary>
        /// A line of the server's console: kick EMAIL, say TEXT (to every player), chat EMAIL TEXT, tell EMAIL TEXT, and
        /// the table lines of TableSession.Command: start TOURNAMENTID, closetable TABLEID, rebuy TABLEID, addon TABLEID,
        /// deal TOURNAMENTID. Answers what it did.
        /// </summary>
        public string Command(string line)
        {
            var parts = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 2)
                return "usage: kick EMAIL | say TEXT | chat EMAIL TEXT | tell EMAIL TEXT | start TOURNAMENTID | closetable TABLEID | rebuy TABLEID | addon TABLEID | deal TOURNAMENTID";
            lock (Gate)
            {
                var online = Sessions().Where(s => s.Player != null).ToList();
                var to = SessionsOf(parts[1]);
                string text = parts.Length > 2 ? parts[2] : "";
                switch (parts[0])
                {
                    case "kick":
                        to.ForEach(s => s.Send("KICKED", s.Player.Email));
                        return $"kicked {to.Count} session(s)";
                    case "say":
                        text = line.Trim().Substring(4);
                        online.ForEach(s => s.Send("ADMINBROADCAST", text));
                        return $"said to {online.Count} player(s)";
                    case "chat":
                        to.ForEach(s => s.Send("ADMINCHAT", "Admin", text));
                        return $"chatted to {to.Count} session(s)";
                    case "tell":
                        to.ForEach(s => s.Send("MESSAGE", text));
                        return $"told {to.Count} session(s)";
                    case "start":
                    case "closetable":
                    case "rebuy":
                    case "addon":
                    case "deal":
                        return TableSession.Command(this, parts[0], parts[1]);
                    default:
                        return "unknown command " + parts[0];
                }
            }
        }

        public void Dispose()
        {
            lobby?.Stop();
            table?.Stop();
            web?.Close();
            foreach (var session in Sessions())
                session.Close();
            lock (Gate)
                Data.TableGames.SelectMany(g => g.Watchers).ToList().ForEach(w => w.Close());
        }
    }
}
