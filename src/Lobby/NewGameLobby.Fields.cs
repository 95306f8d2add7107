/*
 * Declares the ring-game lobby's named elements as fields, which InitializeComponent assigns. It
 * also declares the parent fields of two row template loaders, one for the plain list and one for
 * the flow list. LobbyFilters exposes the filter panel under a second name, so both names reach
 * the same MainLobbyFilters instance.
 */
using DLToolkit.Forms.Controls;
using Xamarin.Forms;
using WelmeRa.NativeControls;
using WelmeRa.Views.Menu;

namespace WelmeRa.Views.Lobby
{
    /// <summary>The named elements that InitializeComponent (NewGameLobby.g.cs) builds, and its row loaders' parents.</summary>
    public partial class NewGameLobby
    {
        private NewGameLobby ContentPageLobby;
        private Grid MainGrid;
        private Image BackgroungBG, star1, star2, star3, star4, star5, BtnAllGames, BtnTexasGames, BtnPLOGames, BtnFilterGames, lblGameLobbyNoDataFound, IconSwipeDownGesture;
        private Label lblPlayChips, lblTourneyChips, lblUsername;
        private ListView GameTableList;
        private FlowListView GameTableList2;
        private BoxView FrameTest;
        /// <summary>
        /// The one filter panel. The LobbyFilters property returns this same field, so a change
        /// through either name affects both.
        /// </summary>
        private MainLobbyFilters FilterOption;
        private MenuOption MenuOption;
        private IPhone.IPhoneMenuOption IPhoneMenuOption;
        private ActivityIndicator ActPageLoder;
        private NativeLabel lblGeastureLable;

        /// <summary>The filter panel, under the name the tabs give it.</summary>
        private MainLobbyFilters LobbyFilters => FilterOption;

        private sealed partial class ListTemplateLoader
        {
            internal object[] parentValues;
            internal NewGameLobby root;
        }

        private sealed partial class FlowTemplateLoader
        {
            internal object[] parentValues;
            internal NewGameLobby root;
        }
    }
}
