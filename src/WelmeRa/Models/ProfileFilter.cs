namespace WelmeRa.Models
{
    /// <summary>Request of the profile's web calls (feedback, profile data, password change, avatar); each call fills the fields it needs.</summary>
    public class ProfileFilter
    {
        public int SkinId { get; set; }
        public string NickName { get; set; }
        public string FeedbackType { get; set; }
        public string Message { get; set; }
        public string MobileNo { get; set; }
        public string OTP { get; set; }
        public string Password { get; set; }
        public string NewPassword { get; set; }
        public string AvatarName { get; set; }
        /// <summary>The uploaded picture, base64.</summary>
        public string ProfileImage { get; set; }
    }
}
