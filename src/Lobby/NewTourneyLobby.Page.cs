using System;
using System.Linq;
using DLToolkit.Forms.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.Models;
using WelmeRa.NativeControls;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Lobby;
using WelmeRa.Views.GlobalTournaments;
using WelmeRa.Views.Menu;

namespace WelmeRa.Views.Lobby
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewTourneyLobby : ContentPage, IDisposable
    {
        private NewTourneyLobby ContentPageLobby;
        private Grid MainGrid;
        private Label lblPlayChips, lblTourneyChips, lblUsername;
        private Image star1, star2, star3, star4, star5, BtnAllGames, BtnAllGames_Over, BtnTexas, BtnTexas_Over, BtnOmaha, BtnOmaha_Over, BtnFilter, ImgNoDataFound, IconSwipeDownGesture;
        private ListView TourneyList1;
        private FlowListView TourneyList2;
        private ActivityIndicator ActPageLoder;
        private BoxView FrameTourn;
        private TourneyFilters TourneyFilterOption;
        private MenuOption MenuOption;
        private IPhone.IPhoneMenuOption IPhoneMenuOption;
        private NativeLabel lblGeastureLable;

        private readonly GameLobbyViewModel vm = new GameLobbyViewModel();
        private MTTTables ObjTourneyTables;

        public NewTourneyLobby()
        {
            BindingContext = vm;
            InitializeComponent();
            vm.UpdateTournamentLobby += LoadTourneyData;
            MessagingCenter.Subscribe<App>(Application.Current as App, "SetMenuOptionTabActive", sender => MenuOption_OnMenuClicked(!ShownMenu.IsVisible));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            MenuOption_OnMenuClicked(false);
            LoadTourneyData();
        }

        /// <summary>The tournaments of the game type the tabs and the filter panel chose, in the list or the grid on show.</summary>
        public async void LoadTourneyData()
        {
            try
            {
                vm.IsBusy = true;
                ObjTourneyTables = await vm.GetTourneyLobbyTables();
                SetDataToList();
                vm.IsBusy = false;
            }
            catch (Exception ex)
            {
                vm.IsBusy = false;
                ModCommon.TraceLog("Error TourneyLobby-LoadTourneyData " + ex.Message);
            }
        }

        private void SetDataToList()
        {
            var rows = ObjTourneyTables?.MTTGameTables;
            TourneyList1.ItemsSource = TourneyList1.IsVisible ? rows : null;
            TourneyList2.FlowItemsSource = TourneyList2.IsVisible ? rows : null;
            ImgNoDataFound.IsVisible = rows == null;
        }

        /// <summary>A tab shows its game type's tournaments: its image turns to the chosen one and the filter panel ticks the type.</summary>
        private void SetTab(string GameType)
        {
            BtnAllGames_Over.Opacity = GameType == "AT" ? 1 : 0;
            BtnTexas_Over.Opacity = GameType == "TX" ? 1 : 0;
            BtnOmaha_Over.Opacity = GameType == "OH" ? 1 : 0;
            BtnAllGames.Opacity = 1 - BtnAllGames_Over.Opacity;
            BtnTexas.Opacity = 1 - BtnTexas_Over.Opacity;
            BtnOmaha.Opacity = 1 - BtnOmaha_Over.Opacity;
            TourneyFilterOption.GameType = GameType;
            TourneyFilterOption.SetGameType();
            LoadTourneyData();
        }

        void OnAllTab_Tapped(object sender, EventArgs e) => SetTab("AT");

        void OnBtnTexasTab_Tapped(object sender, EventArgs e) => SetTab("TX");

        void OnBtnOmahaTab_Tapped(object sender, EventArgs e) => SetTab("OH");

        /// <summary>The filter tab opens the filter panel over the dimmed lobby; the menus close.</summary>
        void OnBtnTourneyFilter_Tapped(object sender, EventArgs e)
        {
            MenuOption_OnMenuClicked(false);
            TourneyFilterOption.IsVisible = true;
            FrameTourn.IsVisible = true;
        }

        /// <summary>A tap on the lobby closes the menu; it closes the filter panel too, whose ticked type the list then shows.</summary>
        void OnImageBGTap(object sender, EventArgs e)
        {
            if (TourneyFilterOption.IsVisible)
            {
                TourneyFilterOption.IsVisible = false;
                TourneyFilterOption.ApplyFilters();
                LoadTourneyData();
            }
            MenuOption_OnMenuClicked(false);
        }

        /// <summary>The filter panel's reset: the panel closes and the lobby shows all games.</summary>
        void ItemClicked_Reset(object sender, EventArgs e)
        {
            TourneyFilterOption.IsVisible = false;
            FrameTourn.IsVisible = false;
            SetTab("AT");
        }

        /// <summary>The rotate gesture switches between the grid and the list, unless the filter panel is open.</summary>
        void Cell_Rotated(object sender, MR.Gestures.RotateEventArgs e)
        {
            if (TourneyFilterOption.IsVisible)
                return;
            TourneyList1.IsVisible = !TourneyList1.IsVisible;
            TourneyList2.IsVisible = !TourneyList1.IsVisible;
            SetDataToList();
        }

        /// <summary>A tournament opens its details page, once however often it is tapped.</summary>
        async void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item is MTTGameTable tourney && !(Navigation.ModalStack.LastOrDefault() is TournamentGameDetails))
                await Navigation.PushModalAsync(new TournamentGameDetails(tourney.TourID, true, tourney.Password));
        }

        void OnNickname_Tapped(object sender, EventArgs e)
        {
            if (!(Navigation.ModalStack.LastOrDefault() is Profile.ProfilePage))
            {
                App.objMainUserViewModel.isBackBtnVisible = true;
                Navigation.PushModalAsync(new Profile.ProfilePage());
            }
        }

        /// <summary>The side menu of the player's kind (a play-money player's is IPhoneMenuOption).</summary>
        private MenuOption ShownMenu => ModCommon.IsPlayMoneyUser ? IPhoneMenuOption : MenuOption;

        /// <summary>Shows (true) or closes (false) the side menu, with the dimming behind it.</summary>
        void MenuOption_OnMenuClicked(bool IsClick)
        {
            ShownMenu.IsVisible = IsClick;
            FrameTourn.IsVisible = IsClick || TourneyFilterOption.IsVisible;
        }

        public void Dispose()
        {
            vm.UpdateTournamentLobby -= LoadTourneyData;
        }

        /// <summary>The list's row (LoadTourneyRowTemplate).</summary>
        private sealed class ListTemplateLoader
        {
            internal object[] parentValues;
            internal NewTourneyLobby root;

            internal object LoadDataTemplate() => root.LoadTourneyRowTemplate();
        }

        /// <summary>The grid's card (LoadTourneyItemTemplate).</summary>
        private sealed class FlowTemplateLoader
        {
            internal object[] parentValues;
            internal NewTourneyLobby root;

            internal object LoadDataTemplate() => root.LoadTourneyItemTemplate();
        }
    }
}
