namespace WelmeRa.Models
{
    /// <summary>The rewards page the gift opens, and its version.</summary>
    public class RewardDetails
    {
        public string Title { get; set; }
        public string PageLink { get; set; }
        public string Version { get; set; }
    }
}
