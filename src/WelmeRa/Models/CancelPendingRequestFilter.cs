/*
 * Request to cancel a pending request, naming the request and its transaction, the player and an
 * IP address.
 */
namespace WelmeRa.Models
{
    public class CancelPendingRequestFilter
    {
        public int SkinId { get; set; }
        public string RequestId { get; set; }
        public string TransactionId { get; set; }
        public string NickName { get; set; }
        public string IPAddress { get; set; }
    }
}
