using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelmeRa.Views.CommanPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingPage : ContentView
    {
        /// <summary>
        /// Overlay view; its dim background and white spinner come from the compiled XAML.
        /// </summary>
        public LoadingPage()
        {
            InitializeComponent ();
        }
    }
}
