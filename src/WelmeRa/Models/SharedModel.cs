namespace WelmeRa.Models
{
    /// <summary>The device's accessibility state, as the phone reports it.</summary>
    public class SharedModel
    {
        /// <summary>1 while the screen reader (TalkBack) is on, 0 when off.</summary>
        public int GeneralSettingForTalkBack { get; set; }
    }
}
