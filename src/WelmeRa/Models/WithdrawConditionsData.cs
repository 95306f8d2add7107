using System.Collections.Generic;
using WelmeRa.Views.Cashier;

namespace WelmeRa.Models
{
    /// <summary>Answer of the withdraw check: "OK" with the lines the player confirms, or why not.</summary>
    public class WithdrawConditionsData
    {
        public string STATUS { get; set; }
        public List<WithdrawData> ObjWithdrawData { get; set; } = new List<WithdrawData>();
    }
}
