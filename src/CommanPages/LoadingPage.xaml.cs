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

        /// <summary>The captions that pages over which the loader lies take from it: the hand history's list and round headers.</summary>
        public string DisplaText => "Hand History";
        public string DisplaText4 => "My Cards";
        public string DisplaText5 => "Board";
        public string DisplaText6 => "Hand";
        public string DisplaText7 => "Player";
        public string DisplaText14 => "Round";
        public string DisplaText15 => "Cards";
        public string DisplaText16 => "Pot";
    }
}
