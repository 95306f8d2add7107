/*
 * Shows app notifications in a popup web view and tells the opener when the popup goes away.
 * Building the page binds a new view model and starts the web load without waiting for it. The
 * close button removes the top popup. Every disappearance raises PopupClose.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.CommanPages;
using WelmeRa.Views.CocossharpGameTable.POPUPPAGES;
using TouchEffect.EventArgs;
using Xamarin.Forms.Xaml;

namespace WelmeRa.Views.CommanPages
{
   [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationBaners : PopupPage
    {
        public event PopupCloseDelegate PopupClose;
        /// <summary>
        /// Bound before InitializeComponent, so XAML bindings resolve against this instance as soon
        /// as they are created.
        /// </summary>
        readonly CommonPagesViewModel vm = new CommonPagesViewModel();
        public NotificationBaners()
        {

            this.BindingContext = vm;
            InitializeComponent();
            // Runs as async void: the constructor returns at the first await, and the page opens
            // while the load goes on.
            GetNotificationList();
        }

         public async void GetNotificationList()
        {
            try
            {
                UrlWebViewSource liveSource = new UrlWebViewSource();
                liveSource.Url = ModCommon.BaseURL + "/app/AppNotification.asp";
                HtmlWebViewSource loadingSource = new HtmlWebViewSource();
                loadingSource.Html = "<html><body bgcolor=\"#232122\"></body></html>";
                WV_AppNotifications.Source = loadingSource;
                // Shows the dark placeholder for one second before the live URL loads. Exceptions
                // are swallowed, so the last source set stays shown.
                await Task.Delay(1000);
                WV_AppNotifications.Source = liveSource;
            }
            catch (Exception)
            {

               
            }
        }      
          
        void OnOK(VisualElement sender, TouchCompletedEventArgs args)
        {
  
        }

        void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                // Pops whichever popup is on top, not necessarily this one. The pop is not
                // awaited, so failures after it starts are not caught here.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync(true);
                }
            }
            catch (Exception)
            {
            }
        }

        protected override bool OnBackButtonPressed()
        {
            return false;
        }
        protected override void OnDisappearing()
        {
            try
            {
                base.OnDisappearing();
                // Raised however the page closed. Subscriber exceptions are caught and only their
                // message is logged.
                PopupClose?.Invoke();                
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NotificationBaners OnDisappearing " + ex.Message);
            }
        }
    }
}
