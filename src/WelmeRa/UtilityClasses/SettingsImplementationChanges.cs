using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Plugin.Settings;

namespace WelmeRa.UtilityClasses
{
    /// <summary>The player's settings, kept in the settings plug-in.</summary>
    public static class SettingsImplementationChanges
    {
        public static bool IsBlockInvite
        {
            get => CrossSettings.Current.GetValueOrDefault(nameof(IsBlockInvite), false);
            set => CrossSettings.Current.AddOrUpdateValue(nameof(IsBlockInvite), value);
        }

        // Each setting below is kept under its own name; the defaults are those the settings pages reset to.
        private static bool Get(bool defaultValue, [CallerMemberName] string key = "") => CrossSettings.Current.GetValueOrDefault(key, defaultValue);
        private static string Get(string defaultValue, [CallerMemberName] string key = "") => CrossSettings.Current.GetValueOrDefault(key, defaultValue);
        private static void Set(bool value, [CallerMemberName] string key = "") => CrossSettings.Current.AddOrUpdateValue(key, value);
        private static void Set(string value, [CallerMemberName] string key = "") => CrossSettings.Current.AddOrUpdateValue(key, value);

        #region General
        public static bool IsDisablePopup { get => Get(false); set => Set(value); }
        public static bool IsEnableSponsor { get => Get(false); set => Set(value); }
        public static bool IsPopTable { get => Get(false); set => Set(value); }
        /// <summary>"" before the first choice of language, "YES" to ask it at every start, "NO" not to.</summary>
        public static string ShowLangPopup { get => Get(""); set => Set(value); }
        /// <summary>The language of the texts: "en" or "hi".</summary>
        public static string Lang { get => Get("en"); set => Set(value); }
        #endregion

        #region Chat
        public static string DColor { get => Get("#00ffff"); set => Set(value); }
        public static string PColor { get => Get("#FFFFFF"); set => Set(value); }
        public static string WColor { get => Get("#FFFFFF"); set => Set(value); }
        public static string FColor { get => Get("#FFFFFF"); set => Set(value); }
        /// <summary>"Small", "Medium" or "Large".</summary>
        public static string ChatFontSizeText { get => Get("Small"); set => Set(value); }
        /// <summary>The chat's font size for ChatFontSizeText: "12", "15" or "18".</summary>
        public static string ChatFontSize { get => Get("12"); set => Set(value); }
        public static bool DisableEmoticons { get => Get(false); set => Set(value); }
        #endregion

        #region Sounds
        public static string MaxVolume { get => Get("1"); set => Set(value); }
        public static bool IsMuteAll { get => Get(false); set => Set(value); }
        public static bool IsTurnEnd { get => Get(false); set => Set(value); }
        public static bool IsCardShuffle { get => Get(false); set => Set(value); }
        public static bool IsYourTurn { get => Get(false); set => Set(value); }
        public static bool IsChipMove { get => Get(false); set => Set(value); }
        public static bool IsCardDeal { get => Get(false); set => Set(value); }
        public static bool IsPlayerCheck { get => Get(false); set => Set(value); }
        public static bool IsPlayerBet { get => Get(false); set => Set(value); }
        public static bool IsPlayerRaise { get => Get(false); set => Set(value); }
        public static bool IsPlayerFold { get => Get(false); set => Set(value); }
        public static bool IsPlayerAllIn { get => Get(false); set => Set(value); }
        #endregion

        #region Game table
        public static bool IsStraddle { get => Get(false); set => Set(value); }
        public static bool AUTOMUCK { get => Get(true); set => Set(value); }
        public static bool IsAutopPostBlind { get => Get(true); set => Set(value); }
        public static bool IsAutoReloadCredit { get => Get(false); set => Set(value); }
        public static bool IsVibrationOnturn { get => Get(true); set => Set(value); }
        public static bool IsFoldToAnyBet { get => Get(false); set => Set(value); }
        public static bool IsRunItTwice { get => Get(false); set => Set(value); }
        public static bool IsMuteGameSound { get => Get(false); set => Set(value); }
        public static bool IsMuteEmojiSound { get => Get(false); set => Set(value); }
        public static bool IsHideHandStrength { get => Get(false); set => Set(value); }
        #endregion

        #region Table theme
        public static string TABLENAME { get => Get("GameTable1"); set => Set(value); }
        public static string CARDDECK { get => Get("facecards1"); set => Set(value); }
        public static string BACKCARDNAME { get => Get("backcard1"); set => Set(value); }
        #endregion

        /// <summary>The version of the rewards page the player last opened.</summary>
        public static int GiftVersionCode
        {
            get => CrossSettings.Current.GetValueOrDefault(nameof(GiftVersionCode), 0);
            set => CrossSettings.Current.AddOrUpdateValue(nameof(GiftVersionCode), value);
        }

        #region Notes on other players
        /// <summary>ObjPlayerNote as JSON.</summary>
        public static string PlayerNoteData { get => Get(""); set => Set(value); }
        /// <summary>The player's notes on other players by user id; the app reads them from PlayerNoteData when it starts.</summary>
        public static Dictionary<long, Models.PlayerNoteDetails> ObjPlayerNote = new Dictionary<long, Models.PlayerNoteDetails>();
        #endregion

        /// <summary>The ring-game lobby shows its gesture hint until the player has seen it once.</summary>
        public static bool IsShowGameLobbyGestures { get => Get(true); set => Set(value); }
    }
}
