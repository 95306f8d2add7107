/*
 * Holds one key and value pair as two freely settable strings.
 */
namespace WelmeRa.Views.Cashier
{
    public class WithdrawData
    {
        public string DisplayKey { get; set; }
        public string DisplayValue { get; set; }
    }
}
