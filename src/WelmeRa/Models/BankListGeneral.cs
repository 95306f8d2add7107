using System.Collections.Generic;
using WelmeRa.ViewModels.Cashier;

namespace WelmeRa.Models
{
    /// <summary>The player's saved banks, as the last bank details call gave them.</summary>
    public static class BankListGeneral
    {
        public static List<CashierViewModel.AllBanks> myBankDetails = new List<CashierViewModel.AllBanks>();
    }
}
