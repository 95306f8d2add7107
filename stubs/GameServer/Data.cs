// The stand-in's state, read from data.json and changed by the requests it answers.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
    public partial class Data
    {
        public static readonly JsonSerializerOptions Json = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, WriteIndented = true };

        public AppVersion AppVersion { get; set; }
        public double BadBeatJackpot { get; set; }
        public List<string> GameTypes { get; set; } = new List<string>();
        public List<Player> Players { get; set; } = new List<Player>();
        public List<Table> Tables { get; set; } = new List<Table>();
        /// <summary>The banks a deposit can come from.</summary>
        public List<Bank> Banks { get; set; } = new List<Bank>();
        /// <summary>Play chips a refill brings a player up to.</summary>
        public double PlayChipsRefill { get; set; }
        public double WithdrawMinimum { get; set; }
        public string PaymentGatewayNotes { get; set; }
        /// <summary>The site's plain pages by path.</summary>
        public Dictionary<string, Page> Pages { get; set; } = new Dictionary<string, Page>();
        public List<Tournament> Tournaments { get; set; } = new List<Tournament>();
        /// <summary>The tournament tickets the players hold.</summary>
        public List<TournamentTicket> TournamentTickets { get; set; } = new List<TournamentTicket>();

        public static Data Load(string path) => JsonSerializer.Deserialize<Data>(File.ReadAllText(path), Json);

        public Player Player(string email) => Players.FirstOrDefault(p => string.Equals(p.Email, email?.Trim(), System.StringComparison.OrdinalIgnoreCase));
    }

    public class AppVersion
    {
        public string AndroidVersion { get; set; }
        public string IOSVersion { get; set; }
        public string IsAppInMaintanance { get; set; }
        public bool IsAndroidInReview { get; set; }
        public bool IsIOSInReview { get; set; }
    }

    public class Player
    {
        public long UserId { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Nickname { get; set; }
        /// <summary>R real money, P play money.</summary>
        public string SignUpType { get; set; }
        /// <summary>A active, N not activated, S suspended.</summary>
        public string Status { get; set; }
        public bool EmailVerified { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public int VIPLevel { get; set; }
        public double Chips { get; set; }
        public double PlayChips { get; set; }
        public double TourneyChips { get; set; }
        public double VIPChips { get; set; }
        public double Bonus { get; set; }
        public double InGameChips { get; set; }
        /// <summary>Y when the player has a bank saved, N when not.</summary>
        public string BankStatus { get; set; }
        public string KYCStatus { get; set; }
        public List<SavedBank> SavedBanks { get; set; } = new List<SavedBank>();
        public List<Transaction> Transactions { get; set; } = new List<Transaction>();
        public List<PendingWithdrawal> PendingWithdrawals { get; set; } = new List<PendingWithdrawal>();
    }

    public class Bank
    {
        public string BankID { get; set; }
        public string BankName { get; set; }
    }

    public class SavedBank : Bank
    {
        public string AccountName { get; set; }
        public string AccountNo { get; set; }
        public string IFSC_Code { get; set; }
        public string Branch { get; set; }
        public string City { get; set; }
        public string AccountType { get; set; }
        public string Address { get; set; }
    }

    public class Transaction
    {
        public System.DateTime TransDate { get; set; }
        public double Amount { get; set; }
        /// <summary>D deposit, W withdraw, T transfer, C cancelled withdraw.</summary>
        public string TransMode { get; set; }
    }

    public class PendingWithdrawal
    {
        public string RequestId { get; set; }
        public string TransId { get; set; }
        public System.DateTime WithdrawDate { get; set; }
        public double Amount { get; set; }
        public string Status { get; set; }
    }

    public class Page
    {
        public string Title { get; set; }
        public string Body { get; set; }
    }

    public class Table
    {
        public string TableId { get; set; }
        public string TableName { get; set; }
        public string GameType { get; set; }
        public string Blinds { get; set; }
        public int MaxPlayers { get; set; }
    }
}
