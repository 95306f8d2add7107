using Xamarin.Forms;

namespace WelmeRa.Views.GameTables.SubViews
{
    /// <summary>
    /// A tournament table's bottom menu: a double rebuy (the slide menu's rebuy then asks for two) and the player's
    /// readiness for a deal (ICM). It starts hidden and nothing shows it; GameTable.OnBottomMenuBGTapped, which
    /// would send the choice and close it, has no view that calls it.
    /// </summary>
    public class TourneySlideUp : StackLayout
    {
        private readonly CSTCheckBox rebuy2 = new CSTCheckBox { StyleId = "chkRebuy2", CheckID = "Rebuy2", CheckText = "Rebuy 2x" };
        private readonly CSTCheckBox readyToDeal = new CSTCheckBox { StyleId = "chkReadyToDeal", CheckID = "ReadyToDeal", CheckText = "Ready to deal" };

        public TourneySlideUp()
        {
            Children.Add(rebuy2);
            Children.Add(readyToDeal);
            IsVisible = false;
        }

        public bool IsRebuy2 { get => rebuy2.IsChecked; set => rebuy2.IsChecked = value; }
        public bool IsReadyToDeal { get => readyToDeal.IsChecked; set => readyToDeal.IsChecked = value; }
    }
}
