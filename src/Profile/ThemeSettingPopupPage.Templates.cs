using DLToolkit.Forms.Controls;
using WelmeRa.Views.ActionButton;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelmeRa.Views.Profile
{
    /// <summary>
    /// The named elements that InitializeComponent (ThemeSettingPopupPage.cs) builds, and the templates of its three
    /// lists' tiles: the picture of a table, face-card deck or card back, with a tick on the chosen one.
    /// </summary>
    public partial class ThemeSettingPopupPage
    {
        private Label lblThemeSettHdr, lbltable, lblFacecard, lblBackcard;
        private Image ImgClosePopup, ImgFooterBG;
        private FlowListView TableItemList, FaceCardItemList, BackCardItemList;
        private SubmitImage LblBack, lblSaveButton;

        /// <summary>The runtime loader XamlG makes, for a previewer that supplies this page's XAML.</summary>
        private void __InitComponentRuntime() => this.LoadFromXaml(typeof(ThemeSettingPopupPage));

        private static View Tile(string namePath)
        {
            var picture = new Image { Aspect = Aspect.AspectFit, HeightRequest = 100D };
            picture.SetBinding(Image.SourceProperty, namePath);
            var tick = new Image { Source = "IconTick3", WidthRequest = 25D, HeightRequest = 25D, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start };
            tick.SetBinding(VisualElement.OpacityProperty, "ImageOpacity2");
            return new Grid { Padding = 5D, Children = { picture, tick } };
        }

        private sealed class TableTileLoader
        {
            public object[] parentValues;
            public ThemeSettingPopupPage root;
            public object LoadDataTemplate() => Tile("TableName");
        }

        private sealed class FaceCardTileLoader
        {
            public object[] parentValues;
            public ThemeSettingPopupPage root;
            public object LoadDataTemplate() => Tile("CardName");
        }

        private sealed class BackCardTileLoader
        {
            public object[] parentValues;
            public ThemeSettingPopupPage root;
            public object LoadDataTemplate() => Tile("BackCardName");
        }
    }
}
