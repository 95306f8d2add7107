using Xamarin.Forms;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Lobby;
using WelmeRa.Views.Lobby;
using WelmeRa.Views.LOGIN;

namespace WelmeRa
{
    public partial class App : Application
    {
        public static MainUserViewModel objMainUserViewModel;
        public static double DisplayScreenWidth;
        public static double DisplayScreenHeight;
        public static double DSF;
        public static double DisplayScaleX;
        public static double DisplayScaleY;
        public static double BarHeight;

        public App()
        {
            objMainUserViewModel = new MainUserViewModel();
            DisplayScreenWidth = Device.Info.PixelScreenSize.Width;
            DisplayScreenHeight = Device.Info.PixelScreenSize.Height;
            DSF = Device.Info.ScalingFactor;
            DisplayScaleX = Device.Info.ScaledScreenSize.Width;
            DisplayScaleY = Device.Info.ScaledScreenSize.Height;
            MainPage = new LoginPage(new MainTabPage());
        }

        protected override async void OnStart()
        {
            // The login button sends on this socket, so it is opened before the first tap.
            await ModCommon.LoadDefaults();
            objMainUserViewModel.ConnectToSocket();
        }

        protected override void OnSleep()
        {
            MessagingCenter.Send<Application>(this, "PauseMessage");
        }

        protected override void OnResume()
        {
            MessagingCenter.Send<Application>(this, "ResumeMessage");
        }
    }
}
