namespace WelmeRa.Models
{
    /// <summary>The player's profile as the site keeps it.</summary>
    public class ProfileData
    {
        public string Nickname { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
    }
}
