using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Net;
using System.Threading;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.GameTables;

namespace WelmeRa.ViewModels.GameTables
{
    /// <summary>
    /// A game table's figures and its own connection to the game server of its type (IPPORTLIST). Each line the server
    /// sends goes to the table as a command: its first field names it, the line's fields are its values.
    /// </summary>
    public partial class GameTablesViewModel
    {
        public AsyncSocketClient objAsyncSocketClient;
        public bool isCloseApplication;
        public CancellationTokenSource TokenSource = new CancellationTokenSource();
        public ConcurrentQueue<string> MessageQueue = new ConcurrentQueue<string>();
        public event Action<CmdEventArgs> UpdateGameTableAllCommands;

        #region The table's figures (TABLEINFO)
        public string GameID { get; set; }
        /// <summary>R real money, P play money, T a tournament's chips.</summary>
        public string MoneyType { get; set; }
        public string MinStake { get; set; }
        public string MaxStake { get; set; }
        public double SmallBlind { get; set; }
        public double BigBlind { get; set; }
        public string RPercent { get; set; }
        public string MRake { get; set; }
        public string SponserLink { get; set; } = "";
        public bool IsForceFullyRIT { get; set; }
        #endregion

        #region The player at the table
        /// <summary>The player's seat; 0 while watching.</summary>
        public int MySeatNo { get; set; }
        public string MyRank { get; set; }
        /// <summary>The hand being played.</summary>
        public long SessionID { get; set; }
        public int BigBlindCount { get; set; }
        public int SmallBlindCount { get; set; }
        public bool isStandup { get; set; }
        public bool IsGameTabActive { get; set; } = true;
        #endregion

        /// <summary>Connects to the table's game server and asks to watch the table.</summary>
        public void ConnectToTable()
        {
            var (address, port) = ServerOf(GameType);
            objAsyncSocketClient = new AsyncSocketClient(IPAddress.Parse(address), Convert.ToInt32(port), false);
            ObjAsyncSocketClient_OnConnected(objAsyncSocketClient.Connected);
            objAsyncSocketClient.SendCommand?.Execute($"WATCHTABLE\t{tableid}\t{App.objMainUserViewModel.UserEmail}\n");
        }

        /// <summary>The server that IPPORTLIST named for the game type.</summary>
        static (string, string) ServerOf(string type)
        {
            switch (type)
            {
                case "RIT": return (ModCommon.TEXASRITIP_ADDRESS, ModCommon.TEXASRITPORT);
                case "O": return (ModCommon.OMAHAIP_ADDRESS, ModCommon.OMAHAPORT);
                case "RITO": return (ModCommon.OMAHARITIP_ADDRESS, ModCommon.OMAHARITPORT);
                case "OH5": return (ModCommon.OMAHA5IP_ADDRESS, ModCommon.OMAHA5PORT);
                case "RITO5": return (ModCommon.OMAHA5RITIP_ADDRESS, ModCommon.OMAHA5RITPORT);
                case "OHL": return (ModCommon.OMAHAHILOIP_ADDRESS, ModCommon.OMAHAHILOPORT);
                case "OCA": return (ModCommon.OMAHACAPADOIP_ADDRESS, ModCommon.OMAHACAPADOPORT);
                case "SDT": return (ModCommon.SHORTDECKTEXASIP_ADDRESS, ModCommon.SHORTDECKTEXASPORT);
                default: return (ModCommon.TEXASIP_ADDRESS, ModCommon.TEXASPORT);
            }
        }

        /// <summary>Hands each queued line to the table in order; the table's figures and the player's seat are kept here first.</summary>
        public void ProcessAllCommands()
        {
            while (MessageQueue.TryDequeue(out var line))
            {
                try
                {
                    string[] values = line.Split('\t');
                    switch (values[0])
                    {
                        case "TABLEINFO":
                            LoadTableInfo(values);
                            break;
                        case "SEAT":
                            if (string.Equals(values[4], App.objMainUserViewModel.UserEmail, StringComparison.OrdinalIgnoreCase))
                                MySeatNo = Convert.ToInt32(values[1]);
                            break;
                        case "EMPTYSEAT":
                            if (Convert.ToInt32(values[1]) == MySeatNo)
                                MySeatNo = 0;
                            break;
                        case "NEWHAND":
                            SessionID = Convert.ToInt64(values[1]);
                            break;
                    }
                    UpdateGameTableAllCommands?.Invoke(new CmdEventArgs(0, values[0], values));
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error GameTablesViewModel-ProcessAllCommands " + line + " " + ex.Message);
                }
            }
        }

        /// <summary>TABLEINFO: id, name, game id, money type, stake type, small blind, big blind, buy-in limits, rake % and cap, game name, tournament.</summary>
        void LoadTableInfo(string[] v)
        {
            tableid = v[1];
            TableName = v[2];
            GameID = v[3];
            MoneyType = v[4];
            StakeType = v[5];
            MinStake = v[6];
            MaxStake = v[7];
            SmallBlind = double.Parse(v[6], CultureInfo.InvariantCulture);
            BigBlind = double.Parse(v[7], CultureInfo.InvariantCulture);
            Blinds = v[6] + "/" + v[7];
            Min_Limit = v[8];
            Max_Limit = v[9];
            RPercent = v[10];
            MRake = v[11];
            ShowGameType = v[12];
            TourneyID = v[13];
        }
    }
}
