using System;

namespace WelmeRa.Models
{
    /// <summary>A row of the player's cashier history; TransDate is UTC.</summary>
    public class TransactionHistory
    {
        public DateTime TransDate { get; set; }
        public double Amount { get; set; }
        public string TransMode { get; set; }
    }
}
