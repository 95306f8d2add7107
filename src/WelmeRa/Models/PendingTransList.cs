using System;

namespace WelmeRa.Models
{
    /// <summary>A withdraw request that is not paid yet.</summary>
    public class PendingTransList
    {
        public string RequestId { get; set; }
        public string TransId { get; set; }
        public DateTime WithdrawDate { get; set; }
        public double Amount { get; set; }
        public string Status { get; set; }
    }
}
