/*
 * Code-behind for the home lobby page. It loads the upcoming tournament list through
 * GameLobbyViewModel, shows or hides the menu panel, and opens the cashier, notification, gift,
 * profile and tournament pages as modals or popups. The constructor binds the view model and
 * subscribes to two App messages: "LoadValuesAfterLogin" calls SetLeaderBoardPage and, for
 * real-money users, loads reward data, shows notifications and reveals the icons, while
 * "SetMenuOptionTabActive" toggles the menu. The reward title, link and version stored by
 * GetRewardsDetails are the values OnGiftTap later passes on and records. Cashier, bell and gift
 * taps share one IsClicked flag, so while one of them is awaiting its push, taps on the others are
 * ignored.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.UtilityClasses;

namespace WelmeRa.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class HomeLobby : ContentPage, IDisposable
    {
        /// <summary>
        /// Created by the field initializer, so it already exists when the constructor makes it the
        /// BindingContext and hooks its UpdateTournamentLobby callback.
        /// </summary>
        private WelmeRa.ViewModels.Lobby.GameLobbyViewModel vm = new ViewModels.Lobby.GameLobbyViewModel();
        /// <summary>
        /// Holds the most recent result of vm.GetAllTournaments, which may be null.
        /// </summary>
        private Models.MTTTables MTTListObj;
        /// <summary>
        /// One busy flag shared by OnOpenCashierTapped, OnBellTap and OnGiftTap. It is set before
        /// each awaited push and cleared after it.
        /// </summary>
        private bool IsClicked;
        Models.RewardDetails ObjRewardsData;
        Animation RequestAnimation = new Animation();
        /// <summary>
        /// Fallback rewards link used by OnGiftTap until GetRewardsDetails replaces it with the
        /// server's PageLink.
        /// </summary>
        string RewardsURL = ModCommon.BaseURL + "/app/rewards.asp";
        /// <summary>
        /// Stays 0 until GetRewardsDetails succeeds. OnGiftTap writes this value into
        /// SettingsImplementationChanges.GiftVersionCode.
        /// </summary>
        int RewardsVersion = 0;
        string RewardsTitle = "Rewards";
        /// <summary>
        /// Runs every time the page becomes visible. It clears any earlier no-data image, reloads
        /// the tournament list and passes false so the menu panel and FrameTourn start closed.
        /// </summary>
        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();

                if (ImgNoDataFound.IsVisible)
                {
                    ImgNoDataFound.IsVisible = false;
                }
                GetUpcomingTournaments();
                // Called with false, which hides whichever menu panel applies to the current user
                // type, plus FrameTourn.
                MenuOption_OnMenuClicked(false);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomePage-OnAppearing " + ex.Message);
            }
        }

        public HomeLobby()
        {
            // Assigned before InitializeComponent, so XAML bindings resolve against vm as soon as
            // the controls are created.
            BindingContext = vm;
            InitializeComponent();
            // Lets the view model ask the page to reload its list. The reload goes through the
            // same path as OnAppearing.
            vm.UpdateTournamentLobby += () =>
            {
                GetUpcomingTournaments();
            };
            // Rewards, notifications, the bell and the cashier icon are set up only for real-money users.
            // Play-money users get only the leaderboard values.
            MessagingCenter.Subscribe<WelmeRa.App>(App.Current, "LoadValuesAfterLogin", (sender) =>
            {
                try
                {
                    SetLeaderBoardPage();

                    if (!ModCommon.IsPlayMoneyUser)
                    {
                        GetRewardsDetails();
                        ShowNotifications();
                        IconNotification.IsVisible = true;
                        IconShowCashier.IsVisible = true;
                    }
                    // One handler shows the admin messages, however often the player logs in.
                    if (App.objMainUserViewModel != null)
                    {
                        App.objMainUserViewModel.DisplayAdminMessages = (obj) =>
                        {
                            DisplayAdminMSG(obj);
                        };
                    }
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error HomePage MessagingCenter LoadValuesAfterLogin " + ex.Message);
                }
            });
            // Toggles the menu rather than setting it, so each message flips the panel's current
            // state.
            MessagingCenter.Subscribe<WelmeRa.App>(App.Current, "SetMenuOptionTabActive", (sender) =>
            { Menuoption(); });
        }

        private void ShowNotifications()
        {
            // Marshalled to the main thread because ShowNotifications is called from a
            // MessagingCenter handler and opens a popup.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await PopupNavigation.Instance.PushAsync(new CommanPages.NotificationBaners(), true);
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error HomePage-ShowNotifications " + ex.Message);
                }
            });
        }

        async void OnOpenCashierTapped(object sender, EventArgs args)
        {
            try
            {
                if (!IsClicked)
                {
                    IsClicked = true;
                    // Skips the push when the top modal is already a CashierHomePage, so repeated
                    // taps do not stack identical cashier pages.
                    if (Navigation.ModalStack.Count <= 0 || Navigation.ModalStack.Last().GetType() != typeof(Views.Cashier.CashierHomePage))
                    {
                        await Navigation.PushModalAsync(new Views.Cashier.CashierHomePage("DEPOSIT"));
                    }
                    // Reached only after PushAsync completes, so the flag blocks the other tap
                    // handlers for the whole push.
                    IsClicked = false;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomePage OnOpenCashierTapped " + ex.Message);
            }
        }

        async void OnBellTap(object sender, EventArgs args)
        {
            try
            {
                if (!IsClicked)
                {
                    IsClicked = true;
                    await PopupNavigation.Instance.PushAsync(new CommanPages.NotificationBaners(), true);
                    IsClicked = false;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomePage OnBellTap " + ex.Message);
            }
        }

        async void OnGiftTap(object sender, EventArgs args)
        {
            try
            {
                if (!IsClicked)
                {
                    IsClicked = true;
                    // The title and link are the fields GetRewardsDetails may have overwritten.
                    // Before that they are "Rewards" and the BaseURL-based default.
                    await PopupNavigation.Instance.PushAsync(new CommanPages.GiftPopup(RewardsTitle, RewardsURL), true);

                    IsClicked = false;
                    // Records the reward version after the popup push returns. With no successful
                    // GetRewardsDetails call, this stores 0.
                    SettingsImplementationChanges.GiftVersionCode = RewardsVersion;

                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomePage OnBellTap " + ex.Message);
            }
        }

        /// <summary>
        /// Only closes the open panel, never opens it. Play-money users use IPhoneMenuOption,
        /// others use MenuOption, and FrameTourn always follows the panel.
        /// </summary>
        void OnImageBGTap(object sender, EventArgs args)
        {
            try
            {
                if (ModCommon.IsPlayMoneyUser)
                {
                    if (IPhoneMenuOption.IsVisible)
                    {
                        IPhoneMenuOption.IsVisible = false;
                        FrameTourn.IsVisible = false;
                    }
                }
                else
                {
                    if (MenuOption.IsVisible)
                    {
                        MenuOption.IsVisible = false;
                        FrameTourn.IsVisible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomePage OnImageBGTap " + ex.Message);
            }
        }
        /// <summary>
        /// Flips the panel chosen by IsPlayMoneyUser together with FrameTourn. For example, a
        /// real-money user with MenuOption hidden gets both MenuOption and FrameTourn shown.
        /// </summary>
        public void Menuoption()
        {
            try
            {
                if (ModCommon.IsPlayMoneyUser)
                {
                    if (IPhoneMenuOption.IsVisible)
                    {
                        IPhoneMenuOption.IsVisible = false;
                        FrameTourn.IsVisible = false;
                    }
                    else
                    {
                        IPhoneMenuOption.IsVisible = true;
                        FrameTourn.IsVisible = true;
                    }
                }
                else
                {
                    if (MenuOption.IsVisible)
                    {
                        MenuOption.IsVisible = false;
                        FrameTourn.IsVisible = false;
                    }
                    else
                    {
                        MenuOption.IsVisible = true;
                        FrameTourn.IsVisible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomePage Menuoption " + ex.Message);
            }
        }

        /// <summary>
        /// Reloads the list and picks one of three outcomes. A list is bound and shown, or, when
        /// either the result or its MTTGameTables is null, the list is cleared and hidden and the
        /// no-data image is shown. Errors are logged only.
        /// </summary>
        private async void GetUpcomingTournaments()
        {
            try
            {
                // Resets the list height to 170 on every load.
                Tournaments_List.HeightRequest = 170;

                // Make sure the the blank image is invisible
                ImgNoDataFound.Animate("HIDEIMAGENODATAFOUND", new Animation(d => { ImgNoDataFound.IsVisible = false; }, 0.0, 1.0));

                // Call the View Model to get the Tournaments List
                MTTListObj = await vm.GetAllTournaments();

                // If the object is not null populate the list and show it
                if (MTTListObj != null)
                {
                    // A non-null result with a null table list is treated the same as no result at
                    // all.
                    if (MTTListObj.MTTGameTables != null)
                    {
                        Tournaments_List.ItemsSource = MTTListObj.MTTGameTables;
                        // The visibility change is made in the animation callback, so it is
                        // applied when the animation ticks rather than at once on this line.
                        Tournaments_List.Animate("SHOWTOURNEYLIST", new Animation(d => { Tournaments_List.IsVisible = true; }, 0.0, 1.0));
                    }
                    else
                    {
                        Tournaments_List.ItemsSource = null;
                        Tournaments_List.Animate("HIDETOURNEYLIST", new Animation(d => { Tournaments_List.IsVisible = false; }, 0.0, 1.0));

                        // Display Blank image
                        ImgNoDataFound.Animate("SHOWIMAGENODATAFOUND", new Animation(d => { ImgNoDataFound.IsVisible = true; }, 0.0, 1.0));
                    }
                }
                else
                {
                    Tournaments_List.ItemsSource = null;
                    Tournaments_List.Animate("HIDETOURNEYLIST", new Animation(d => { Tournaments_List.IsVisible = false; }, 0.0, 1.0));

                    // Display Blank image
                    ImgNoDataFound.Animate("SHOWIMAGENODATAFOUND", new Animation(d => { ImgNoDataFound.IsVisible = true; }, 0.0, 1.0));
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomePage-GetUpcomingTournaments " + ex.Message);
            }
        }

        /// <summary>
        /// Reads TourID and Password from TournamentData through dynamic binding. An object without
        /// those members throws at run time inside the main-thread lambda, where the inner catch
        /// logs it.
        /// </summary>
        public async Task OpenTourneyLobby(object TournamentData)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        // Same guard as the cashier: no second TournamentDetails modal is pushed
                        // on top of an existing one.
                        if (Navigation.ModalStack.Count <= 0 || Navigation.ModalStack.Last().GetType() != typeof(GlobalTournaments.TournamentGameDetails))
                        {
                            await Navigation.PushModalAsync(new GlobalTournaments.TournamentGameDetails(((dynamic)TournamentData).TourID, true, ((dynamic)TournamentData).Password));
                        }
                    }
                    catch (Exception ex)
                    {
                        ModCommon.TraceLog("Error HomeLobby-OpenTourneyLobby[INNER] " + ex.Message);
                    }
                });
            }
            catch (Exception ex)
            {

                // The outer catch only covers scheduling the work onto the main thread. Errors in
                // the push itself are logged by the inner catch.
                ModCommon.TraceLog("Error HomeLobby OpenTourneyLobby" + ex.Message + ex.StackTrace.ToString());
            }
        }

        // Hide the promos and show the Tournaments list
        void tournament_Expand(object sender, EventArgs e)
        {
            try
            {
                // Rows 2, 4 and 6 of mainGrid2 act as three sections, and exactly one of them gets
                // the 34-star height while the other two collapse to one unit. Here row 2 is
                // expanded.
                mainGrid2.RowDefinitions[4].Height = new GridLength(1, GridUnitType.Absolute);
                mainGrid2.RowDefinitions[2].Height = new GridLength(34, GridUnitType.Star);
                mainGrid2.RowDefinitions[6].Height = new GridLength(1, GridUnitType.Absolute);
                Tournaments_List.IsVisible = true;
                // TourImg1 and TourImg swap opacity, so only one of the two overlapping images
                // shows, and the icon reads minus while the tournament section is open.
                TourImg1.Opacity = 1;
                TourImg.Opacity = 0;
                img_tourry_expand_collaps.Source = "icon_minus";
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomeLobby-tournament_Expand " + ex.Message);
            }
        }

        // Hide the Tournaments list and show the promos
        void Promo_Expand(object sender, EventArgs e)
        {
            try
            {
                // Row 4 gets the star height, and rows 2 and 6 collapse.
                mainGrid2.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Absolute);
                mainGrid2.RowDefinitions[4].Height = new GridLength(34, GridUnitType.Star);
                mainGrid2.RowDefinitions[6].Height = new GridLength(1, GridUnitType.Absolute);
                Tournaments_List.IsVisible = false;
                // Restores the collapsed-tournament state: TourImg visible, TourImg1 hidden, plus
                // icon.
                TourImg1.Opacity = 0;
                TourImg.Opacity = 1;
                img_tourry_expand_collaps.Source = "icon_plus";
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomeLobby-Promo_Expand " + ex.Message);
            }
        }

        // Hide the Tournaments list and the promos
        void VIP_Expand(object sender, EventArgs e)
        {
            try
            {
                // Row 6 gets the star height, and rows 2 and 4 collapse. The icon state matches
                // Promo_Expand.
                mainGrid2.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Absolute);
                mainGrid2.RowDefinitions[6].Height = new GridLength(34, GridUnitType.Star);
                mainGrid2.RowDefinitions[4].Height = new GridLength(1, GridUnitType.Absolute);
                Tournaments_List.IsVisible = false;
                TourImg1.Opacity = 0;
                TourImg.Opacity = 1;
                img_tourry_expand_collaps.Source = "icon_plus";
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomeLobby-VIP_Expand " + ex.Message);
            }
        }

        private void DisplayAdminMSG(string obj)
        {
            // The toast is raised on the main thread whichever thread invokes the
            // DisplayAdminMessages handler.
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    CustomToast.ShortMessage(obj);
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error HomeLobby DisplayAdminMSG" + ex.Message + ex.StackTrace.ToString());
                }
            });

        }

        /// <summary>
        /// Sets the panel state explicitly instead of toggling it. True shows the user-type panel
        /// and FrameTourn, false hides both.
        /// </summary>
        void MenuOption_OnMenuClicked(bool IsClick)
        {
            try
            {
                if (ModCommon.IsPlayMoneyUser)
                {
                    if (IsClick)
                    {
                        IPhoneMenuOption.IsVisible = true;
                        FrameTourn.IsVisible = true;
                    }
                    else
                    {
                        IPhoneMenuOption.IsVisible = false;
                        FrameTourn.IsVisible = false;
                    }
                }
                else
                {
                    if (IsClick)
                    {
                        MenuOption.IsVisible = true;
                        FrameTourn.IsVisible = true;
                    }
                    else
                    {
                        MenuOption.IsVisible = false;
                        FrameTourn.IsVisible = false;
                    }
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomeLobby-MenuOption_OnMenuClicked " + ex.Message);
            }
        }

        /// <summary>
        /// Copies Title, PageLink and Version from the view model's result into the fields
        /// OnGiftTap reads. A null result leaves the previous values in place.
        /// </summary>
        public async void GetRewardsDetails()
        {
            try
            {
                ObjRewardsData = await vm.GetRewardDetails();

                if (ObjRewardsData != null)
                {
                    RewardsTitle = ObjRewardsData.Title;
                    RewardsURL = ObjRewardsData.PageLink;
                    // If Version is text such as "3", it becomes 3. Text that is not a number
                    // throws, and the catch logs it, leaving the new title and link already stored
                    // but the version unchanged.
                    RewardsVersion = Convert.ToInt32(ObjRewardsData.Version);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomeLobby-GetRewardsDetails " + ex.Message);
            }
        }

        public void PlayNewGiftAnimation()
        {

        }
        internal Animation GiftAnimation()
        {
            return new Animation();
        }

        private void OnNickname_Tapped(object sender, EventArgs e)
        {
            try
            {
                // Set before the push so the profile page can read it when it is built.
                App.objMainUserViewModel.isBackBtnVisible = true;
                Navigation.PushModalAsync(new Profile.ProfilePage());

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomeLobby-OnNickname_Tapped " + ex.Message);
            }
        }

        #region Destructor

        /// <summary>
        /// The finalizer routes through the public Dispose, which also calls GC.SuppressFinalize.
        /// </summary>
        ~HomeLobby()
        {
            Dispose();
        }

        #endregion
        #region IDisposable Support

        /// <summary>
        /// The handle wraps IntPtr.Zero and does not own it: where 0 is a valid descriptor, owning it would
        /// close whatever file or socket holds descriptor 0 when the page is disposed or collected.
        /// </summary>
        private System.Runtime.InteropServices.SafeHandle handle = new Microsoft.Win32.SafeHandles.SafeFileHandle(IntPtr.Zero, false);
        private bool disposed = false; // To detect redundant calls

        /// <summary>
        /// The disposed flag turns every call after the first into a no-op.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!disposed)
            {
                // True on the public Dispose path. Only then is the handle disposed.
                if (disposing)
                {
                    // Dispose managed resources.
                    handle.Dispose();
                }

                // Set whether or not disposing was true, so a later call does nothing.
                disposed = true;
            }
        }
        #endregion
    }
}
