using System.Collections.Generic;
using System.Linq;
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

        /// <summary>The avatars a player may take, by the name the site keeps.</summary>
        public static readonly Dictionary<string, ImageSource> ObjDefaultAvatar = Sprites("Avatar", 10);
        /// <summary>The emojis a player sends to another player at the table, and those the player shows on the own seat.</summary>
        public static readonly Dictionary<string, ImageSource> objEmojiSpriteBtn = Sprites("Throw", 8);
        public static readonly Dictionary<string, ImageSource> objOwnEmojiSpriteBtn = Sprites("Emoji", 10);

        private static Dictionary<string, ImageSource> Sprites(string name, int count)
            => Enumerable.Range(1, count).ToDictionary(i => name + i, i => (ImageSource)(name + i));

        /// <summary>Plays a sound of the game, such as "BET" or "DEALCARD".</summary>
        public static void PlayGameSoundEffect(string soundId)
        {
            var player = Plugin.SimpleAudioPlayer.CrossSimpleAudioPlayer.Current;
            player.Load(soundId + ".mp3");
            player.Play();
        }
    }
}
