namespace WelmeRa.Models
{
    /// <summary>A deposit order for the payment gateway, and the gateway page that takes the payment.</summary>
    public class PayGatewayDetails
    {
        public string OrderId { get; set; }
        public string NickName { get; set; }
        public double Amount { get; set; }
        public string BankID { get; set; }
        public string BankName { get; set; }
        public string Gateway { get; set; }
        public string PaymentURL { get; set; }
    }
}
