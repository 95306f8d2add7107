using Xamarin.Forms;

namespace WelmeRa.UtilityClasses
{
    /// <summary>The images shared by the app's pages.</summary>
    public static class AnimationCLS
    {
        public static readonly ImageSource Icon_PopupBackground = "Icon_PopupBackground";
        public static readonly ImageSource Icon_PopupHeader = "Icon_PopupHeader";
        public static readonly ImageSource Icon_PopupFooter = "Icon_PopupFooter";
        public static readonly ImageSource Icon_PopupPageClose = "Icon_PopupPageClose";
        public static readonly ImageSource IconCircle_PopupPageClose = "IconCircle_PopupPageClose";
        public static readonly ImageSource newrowbg = "newrowbg";
        public static readonly ImageSource HomeLobbyBG = "HomeLobbyBG";

        /// <summary>Plays a sound of the game, such as "BET" or "DEALCARD".</summary>
        public static void PlayGameSoundEffect(string soundId)
        {
            var player = Plugin.SimpleAudioPlayer.CrossSimpleAudioPlayer.Current;
            player.Load(soundId + ".mp3");
            player.Play();
        }
    }
}
