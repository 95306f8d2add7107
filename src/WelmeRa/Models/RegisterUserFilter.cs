namespace WelmeRa.Models
{
    /// <summary>Request of a new account from the registration page.</summary>
    public class RegisterUserFilter
    {
        public int SkinId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string IPAddress { get; set; }
        public string Device { get; set; }
    }
}
