namespace WelmeRa.Models
{
    /// <summary>The first field of the gateway page's answer.</summary>
    public class OnSuccesCall
    {
        public string Message { get; set; }
    }
}
