/*
 * Declares the home lobby's named elements as fields, which InitializeComponent fills, and builds
 * each tournament list row in code. The row loader keeps the owning page in root so that its
 * bindings can take converters from the page's resources, or from the application's when the page
 * has none under that key. Each row is a stack of text labels and a status image, all bound to the
 * row's tournament item.
 */
using Xamarin.Forms;

namespace WelmeRa.Views.Home
{
    /// <summary>The named elements that InitializeComponent (HomeLobby.cs) builds, and the tournament list's row.</summary>
    public partial class HomeLobby
    {
        private Label lblVIPPoints, lblVIPLevel, lblJackpot, lblPlayerCount, lblTableCount, lblUsername, lblTournaments;
        private Image IconShowCashier, IconNotification, ImgNoDataFound, TourImg, TourImg1, img_tourry_expand_collaps;
        private WebView CV_AdvertiseBanner;
        private Grid mainGrid2;
        private AbsoluteLayout PageLoderParent;
        private ActivityIndicator ActPageLoder, LoginPageLoder;
        private ListView Tournaments_List;
        private BoxView FrameTourn;
        private Menu.MenuOption MenuOption;
        private IPhone.IPhoneMenuOption IPhoneMenuOption;

        /// <summary>A tournament's row: its name, start time (a sit-and-go has none), buy-in, players and state.</summary>
        private sealed class TournamentTemplateLoader
        {
            internal object[] parentValues;
            /// <summary>
            /// The page whose Resources Converter searches first. It must be set before
            /// LoadDataTemplate runs, because Converter dereferences it.
            /// </summary>
            internal HomeLobby root;

            /// <summary>
            /// Called for each row cell, so every binding path here resolves against that row's
            /// item. The five views stack with no spacing in this order: name, start time, buy-in,
            /// players and status.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var name = Text("TourName", "{0}");
                name.SetBinding(Label.TextColorProperty, new Binding("ColorCode", converter: Converter("TourneyNameColor")));
                // The converter runs before the "{0:g}" format is applied, so the label shows the
                // converted value in the general short date-time pattern.
                var start = Text("StartAndTime", "{0:g}", Converter("UTCTimeConverter"));
                start.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSTT", converter: Converter("StartTimeVisibility")));
                var status = new Image { WidthRequest = 22, HeightRequest = 22 };
                status.SetBinding(Image.SourceProperty, new Binding("Status", converter: Converter("InverseBoolConverter")));
                return new ViewCell
                {
                    View = new StackLayout { Spacing = 0, Children = { name, start, Text("BuyInPts", "Buy-in {0}"), Text("Players", "{0} players"), status } }
                };
            }

            private static Label Text(string path, string format, IValueConverter converter = null)
            {
                var label = new Label { FontSize = 12, TextColor = Color.White };
                // The format wraps the bound value. For example, a BuyInPts of 500 reads "Buy-in
                // 500" and a Players of 6 reads "6 players". With no converter the value is
                // formatted unchanged.
                label.SetBinding(Label.TextProperty, new Binding(path, converter: converter, stringFormat: format));
                return label;
            }

            /// <summary>The page's converter of that key, else the app's.</summary>
            private IValueConverter Converter(string key) =>
                (IValueConverter)(root.Resources.TryGetValue(key, out var converter) ? converter : Application.Current.Resources[key]);
        }
    }
}
