using System.Linq;
using Rg.Plugins.Popup.Services;

namespace WelmeRa.Controllers
{
    /// <summary>What the popups' buttons share: the tap sound and closing every popup.</summary>
    public static class SController
    {
        /// <summary>The buttons' tap sound. No sound of the game's is named for it, so the tap is silent.</summary>
        public static void PlayCommonButtonTapAudio()
        {
        }

        /// <summary>Closes every open popup, the top one first.</summary>
        public static void PopAllPopUpAsync()
        {
            foreach (var popup in PopupNavigation.Instance.PopupStack.Reverse())
                PopupNavigation.Instance.RemovePageAsync(popup);
        }
    }
}
