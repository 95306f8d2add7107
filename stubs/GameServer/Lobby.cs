// The lobby line protocol: one tab-separated command a line, each way.
using System;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;

namespace GameServer
{
    public class LobbySession : LineSession
    {
        public Player Player { get; private set; }
        public string OS { get; private set; }

        public LobbySession(Server server, TcpClient client) : base(server, client, "lobby")
        {
        }

        protected override void Closed() => server.Drop(this);

        protected override void Handle(string[] v)
        {
            string Arg(int i) => i < v.Length ? v[i] : "";
            switch (v[0])
            {
                case "OS":
                    OS = Arg(1);
                    break;
                case "LOGIN":
                    Login(Arg(1), Arg(2));
                    break;
                case "CREDITINFO":
                    if (Player != null)
                        SendCredit();
                    break;
                case "CURRTIME":
                    Send("CURRTIME", TablePopups.Day(DateTime.UtcNow));
                    break;
                case "LOGINDETAILS":
                    server.LoginDetails.Add(string.Join("\t", v.Skip(1)));
                    break;
                case "REFILLPLAYMONEY":
                    var refilled = server.Data.Player(Arg(1));
                    if (refilled != null && refilled == Player && refilled.PlayChips < server.Data.PlayChipsRefill)
                        refilled.PlayChips = server.Data.PlayChipsRefill;
                    break;
                case "REGISTERPLAYER":
                case "UNREGISTERPLAYER":
                    Tournaments.Socket(server, Player, v);
                    break;
                case "LOGOUT":
                    if (Player != null && string.Equals(Player.Email, Arg(1), StringComparison.OrdinalIgnoreCase))
                        Player = null;
                    break;
                default:
                    server.Log("lobby: no answer for " + v[0]);
                    break;
            }
        }

        void Login(string email, string password)
        {
            var player = server.Data.Player(email);
            if (player == null || player.Password != password)
            {
                Send("USERINFO", "FAIL", "(#)");
                return;
            }
            if (player.Status == "N")
            {
                Send("USERINFO", "FAIL", "NO(#)");
                return;
            }
            if (player.Status == "S")
            {
                Send("USERINFO", "FAIL", "SUP(#)");
                return;
            }
            // One session a player: a login elsewhere ends the older one.
            foreach (var other in server.Sessions().Where(o => o != this && o.Player == player))
            {
                other.Player = null;
                other.Send("LOGOUT", player.Email);
            }
            Player = player;
            // The sign-up type comes first: the lobby sets itself up for it when USERINFO arrives.
            Send("USERSIGNUPTYPE", player.SignUpType);
            Send("USERINFO", "OK", player.Nickname, "1", player.SignUpType, player.Email, player.UserId.ToString(CultureInfo.InvariantCulture), player.EmailVerified ? "1" : "0");
            Send("PLAYERINFO", string.Join("#", player.Nickname, player.City, player.VIPLevel.ToString(CultureInfo.InvariantCulture), player.Country));
            SendCredit();
            Send("PLAYERCOUNT", server.OnlineCount().ToString(CultureInfo.InvariantCulture));
            Send("TABLECOUNT", server.Data.Tables.Count.ToString(CultureInfo.InvariantCulture));
            Send("BADBEATVALUE", N(server.Data.BadBeatJackpot));
            Send("IPPORTLIST", string.Join("&", server.Data.GameTypes.Select(t => $"127.0.0.1-{server.TablePort}-{t}")));
            // Table chat open, watchers may chat, no reload below the minimum; the most tables a player may open.
            Send("CHATSETTINGS", string.Join("#", "N", "Y", "", "", "", "N", server.Data.MaxTableOpenCount.ToString(CultureInfo.InvariantCulture)));
        }

        public void SendCredit()
        {
            var p = Player;
            Send("CREDITINFO", p.Email, N(p.Chips), N(p.PlayChips), N(p.TourneyChips), N(p.VIPChips), N(p.Bonus), "0", N(p.InGameChips));
        }
    }
}
