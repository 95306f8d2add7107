using System.Collections.Generic;

namespace WelmeRa.Views.Cashier
{
    /// <summary>The bank list popups hand the tapped bank to the cashier page.</summary>
    public delegate void BankMenuCommandDelegate(List<string> BankIds, List<string> BankNames);
    public delegate void SavedBankMenuCommandDelegate(List<string> BankNames, List<int> Indexes);
    public delegate void SelectDeposiBankCommandDelegate(object Bank);
    /// <summary>[0] bank name, [1] bank id, then [2] account number and [3] holder when the server has them.</summary>
    public delegate void WithdrawBankMenuCommandDelegate(List<string> BankDetails);
    public delegate void DisableAcctNumFieldWithDrawDelegate();
    public delegate void RefreshWithdrawTabDelegate();
}
