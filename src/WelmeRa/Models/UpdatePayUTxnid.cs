/*
 * Links a deposit order id to a gateway transaction id and its hash.
 */
namespace WelmeRa.Models
{
    public class UpdatePayUTxnid
    {
        public string OrderId { get; set; }
        public string TxnId { get; set; }
        public string hash { get; set; }
    }
}
