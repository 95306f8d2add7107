/*
 * Gathers the fields that the cashier calls send into one request type: an amount, bank account
 * details, a transfer target and comment, PAN and Aadhaar numbers, names and two documents, along
 * with the SkinId and NickName that identify the player.
 */
namespace WelmeRa.Models
{
    /// <summary>Request of the cashier's web calls; each call fills the fields it needs.</summary>
    public class CashierFilter
    {
        public int SkinId { get; set; }
        public string NickName { get; set; }
        public double Amount { get; set; }
        public string BankName { get; set; }
        public string AccountNo { get; set; }
        public string AccountName { get; set; }
        public string Password { get; set; }
        public string OpponentPlayerName { get; set; }
        public string Comments { get; set; }
        public string PANCardNumber { get; set; }
        public string AdharCardNumber { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Document1 { get; set; }
        public string Document2 { get; set; }
    }
}
