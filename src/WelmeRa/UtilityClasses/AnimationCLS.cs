/*
 * Holds the app's shared image sources and one sound helper as static fields, so pages bind to a
 * single instance of each. Each image is a resource name turned into an ImageSource by the
 * implicit string conversion, and the platform resolves it when it draws. The three sprite
 * dictionaries are built by Sprites when the type is first used, keyed by the same name the image
 * file uses.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace WelmeRa.UtilityClasses
{
    /// <summary>The images shared by the app's pages.</summary>
    public static class AnimationCLS
    {
        /// <summary>
        /// The string converts implicitly to a file ImageSource, so the name must match the
        /// platform's image resource.
        /// </summary>
        public static readonly ImageSource Icon_PopupBackground = "Icon_PopupBackground";
        public static readonly ImageSource Icon_PopupHeader = "Icon_PopupHeader";
        public static readonly ImageSource Icon_PopupFooter = "Icon_PopupFooter";
        public static readonly ImageSource Icon_PopupPageClose = "Icon_PopupPageClose";
        public static readonly ImageSource IconCircle_PopupPageClose = "IconCircle_PopupPageClose";
        public static readonly ImageSource newrowbg = "newrowbg";
        public static readonly ImageSource HomeLobbyBG = "HomeLobbyBG";
        /// <summary>The lobbies' background and the icons of their rows.</summary>
        public static readonly ImageSource GameLobbyBG = "GameLobbyBG";
        public static readonly ImageSource Image_RowBg = "Image_RowBg";
        public static readonly ImageSource Image_User = "Image_User";
        public static readonly ImageSource Image_User1 = "Image_User1";
        public static readonly ImageSource Image_Clock = "Image_Clock";
        public static readonly ImageSource Image_Cup = "Image_Cup";
        public static readonly ImageSource Image_SNG = "Image_SNG";
        public static readonly ImageSource Image_TourneyR = "Image_TourneyR";
        public static readonly ImageSource Image_TourneyA = "Image_TourneyA";
        public static readonly ImageSource Image_Badbeat = "Image_Badbeat";
        public static readonly ImageSource Image_Private = "Image_Private";
        public static readonly ImageSource Image_Anonymous = "Image_Anonymous";
        public static readonly ImageSource Image_Runittwice = "Image_Runittwice";
        public static readonly ImageSource Image_Fast = "Image_Fast";
        public static readonly ImageSource Image_Turbo = "Image_Turbo";
        public static readonly ImageSource Image_5Card = "Image_5Card";
        public static readonly ImageSource Image_Waiting = "Image_Waiting";
        public static readonly ImageSource Image_Blinds = "Image_Blinds";
        public static readonly ImageSource Image_Preflop = "Image_Preflop";
        public static readonly ImageSource Image_AvgPot = "Image_AvgPot";
        public static readonly ImageSource Image_MinMax = "Image_MinMax";
        public static readonly ImageSource Image_LateReg = "Image_LateReg";
        public static readonly ImageSource Image_Reentry = "Image_Reentry";
        public static readonly ImageSource Image_Bounty = "Image_Bounty";
        public static readonly ImageSource Image_DoubleUp = "Image_DoubleUp";

        /// <summary>The avatars a player may take, by the name the site keeps.</summary>
        public static readonly Dictionary<string, ImageSource> ObjDefaultAvatar = Sprites("Avatar", 10);
        /// <summary>The emojis a player sends to another player at the table, and those the player shows on the own seat.</summary>
        public static readonly Dictionary<string, ImageSource> objEmojiSpriteBtn = Sprites("Throw", 8);
        /// <summary>
        /// Keys run from Emoji1 to Emoji10, each identical to its image name.
        /// </summary>
        public static readonly Dictionary<string, ImageSource> objOwnEmojiSpriteBtn = Sprites("Emoji", 10);

        /// <summary>
        /// Builds count entries numbered from 1, where the key and the image name are the same
        /// string. For example, Sprites("Throw", 8) gives Throw1 through Throw8. The static
        /// initialisers call it once per dictionary.
        /// </summary>
        private static Dictionary<string, ImageSource> Sprites(string name, int count)
            => Enumerable.Range(1, count).ToDictionary(i => name + i, i => (ImageSource)(name + i));

        /// <summary>Plays a sound of the game, such as "BET" or "DEALCARD".</summary>
        public static void PlayGameSoundEffect(string soundId)
        {
            // Each call reuses the plugin's shared player and loads the file again before playing
            // it.
            var player = Plugin.SimpleAudioPlayer.CrossSimpleAudioPlayer.Current;
            // soundId is the file name without its extension: "BET" loads BET.mp3.
            player.Load(soundId + ".mp3");
            player.Play();
        }
    }
}
