namespace WelmeRa.Models
{
    /// <summary>Answer of a withdraw, transfer or profile call: its status and reference id.</summary>
    public class BankTransaction
    {
        public string STATUS { get; set; }
        public string REFERENCE { get; set; }
    }
}
