/*
 * Drives a collapsible career menu whose items are drawn as pairs of overlaid images. In each
 * pair, the variant ending in 1 shows the selected look and the plain variant shows the normal
 * look, and the code switches between them only by setting opacity to 0 or 1. Each item handler
 * repaints the pairs so that at most the tapped item looks selected, then raises ClubItemClicked
 * with a fixed string key so the subscriber decides what to open. The lobby and global headers
 * toggle which submenu is visible, and each header uses its own pair of overlaid images to record
 * whether it is open or closed.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.Models;

namespace WelmeRa.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CareerMainMenu : ContentView
    {
        /// <summary>
        /// Raised at the end of every item handler with a string key such as "GlobalMTT". The
        /// repaint runs first, so a subscriber already sees the new highlight applied.
        /// </summary>
        public event CareerMenuDelegate ClubItemClicked;

        public CareerMainMenu()
        {
            InitializeComponent();
            // Binding the view to itself lets XAML bindings resolve against members of this class.
            BindingContext = this;

            // The view starts with the lobby submenu open and the global one closed. The header
            // image pairs come from the XAML, and OnLobbyClick and OnGlobalClick read their
            // opacity to decide which way to toggle.
            LobbyMenu.IsVisible = true;
            GlobalMenu.IsVisible = false;
        }
        void OnCashGameTexasClick(object sender, EventArgs args)
        {

            // An opacity of 0 on the selected variant means Texas is not highlighted yet. When it
            // already is, the repaint is skipped but the event below still fires, so tapping the
            // same item again raises it again.
            if (RB_TexasImageLB1.Opacity == 0)
            {
                RB_TexasImageLB1.Opacity = 1;
                RB_TexasImageLB.Opacity = 0;

                RB_OmahaImageLB.Opacity = 1;
                RB_OmahaImageLB1.Opacity = 0;

                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;

                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;
                RB_ORIT.Opacity = 1;
                RB_ORIT1.Opacity = 0;
	
            }
            // The subscriber receives only this string, so it must match each key's exact
            // spelling.
            ClubItemClicked("CashGameTexas");
        }
        void OnCashGameOmahaClick(object sender, EventArgs args)
        {
            if (RB_OmahaImageLB1.Opacity == 0)
            {
                RB_OmahaImageLB1.Opacity = 1;
                RB_OmahaImageLB.Opacity = 0;

                RB_TexasImageLB.Opacity = 1;
                RB_TexasImageLB1.Opacity = 0;

                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;

                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;
                RB_ORIT.Opacity = 1;
                RB_ORIT1.Opacity = 0;

            }
            ClubItemClicked("CashGameOmaha");
        }
        
        void OnCashGameOmahaHiLoClick(object sender, EventArgs args)
        {
            // This handler has no guard and no selected variant. Every pair is reset to its normal
            // look, so after this tap no item appears highlighted.
            RB_OmahaImageLB.Opacity = 1;
            RB_OmahaImageLB1.Opacity = 0;

            RB_TexasImageLB.Opacity = 1;
            RB_TexasImageLB1.Opacity = 0;

            RB_MTTGTImage.Opacity = 1;
            RB_MTTGTImage1.Opacity = 0;

            RB_SNGGTImage.Opacity = 1;
            RB_SNGGTImage1.Opacity = 0;

            RB_TRIT.Opacity = 1;
            RB_TRIT1.Opacity = 0;
            RB_ORIT.Opacity = 1;
            RB_ORIT1.Opacity = 0;

            ClubItemClicked("CashGameOmahaHilo");
        }
        void OnCashGameTexasRITClick(object sender, EventArgs args)
        {
            if (RB_TRIT1.Opacity == 0)
            {
                RB_TRIT.Opacity = 0;
                RB_TRIT1.Opacity = 1;

                RB_OmahaImageLB.Opacity = 1;
                RB_OmahaImageLB1.Opacity = 0;

                RB_TexasImageLB.Opacity = 1;
                RB_TexasImageLB1.Opacity = 0;

                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;

                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;

                RB_ORIT.Opacity = 1;
                RB_ORIT1.Opacity = 0;

            }
            // This key ends in RTI, while the five-card handler further down sends a key
            // containing RIT. A subscriber must match each spelling exactly.
            ClubItemClicked("CashGameTexasRTI");
        }

        void OnCashGameOmahaRITClick(object sender, EventArgs args)
        {
            if (RB_ORIT1.Opacity == 0)
            {
                // Highlights the Omaha run-it item and returns every other pair, including the
                // Texas run-it one, to normal.
                RB_ORIT.Opacity = 0;
                RB_ORIT1.Opacity = 1;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;

                RB_OmahaImageLB.Opacity = 1;
                RB_OmahaImageLB1.Opacity = 0;

                RB_TexasImageLB.Opacity = 1;
                RB_TexasImageLB1.Opacity = 0;

                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;

                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;

            }
            ClubItemClicked("CashGameOmahaRTI");
        }

        void OnCashGameOmaha5CardClick(object sender, EventArgs args)
        {
            // Works like the Hi-Lo handler: every pair returns to normal, and only the key sent
            // differs.
            RB_ORIT.Opacity = 1;
            RB_ORIT1.Opacity = 0;

            RB_TRIT.Opacity = 1;
            RB_TRIT1.Opacity = 0;

            RB_OmahaImageLB.Opacity = 1;
            RB_OmahaImageLB1.Opacity = 0;

            RB_TexasImageLB.Opacity = 1;
            RB_TexasImageLB1.Opacity = 0;

            RB_MTTGTImage.Opacity = 1;
            RB_MTTGTImage1.Opacity = 0;

            RB_SNGGTImage.Opacity = 1;
            RB_SNGGTImage1.Opacity = 0;

            RB_TRIT.Opacity = 1;
            RB_TRIT1.Opacity = 0;

            ClubItemClicked("CashGameOmaha5Card");
        }

        void OnCashGameOmahaRIT5CardClick(object sender, EventArgs args)
        {
            // Same reset as the five-card handler above, so no item stays highlighted.
            RB_ORIT.Opacity = 1;
            RB_ORIT1.Opacity = 0;

            RB_TRIT.Opacity = 1;
            RB_TRIT1.Opacity = 0;

            RB_OmahaImageLB.Opacity = 1;
            RB_OmahaImageLB1.Opacity = 0;

            RB_TexasImageLB.Opacity = 1;
            RB_TexasImageLB1.Opacity = 0;

            RB_MTTGTImage.Opacity = 1;
            RB_MTTGTImage1.Opacity = 0;

            RB_SNGGTImage.Opacity = 1;
            RB_SNGGTImage1.Opacity = 0;

            RB_TRIT.Opacity = 1;
            RB_TRIT1.Opacity = 0;

            ClubItemClicked("CashGameOmahaRIT5Card");
        }
        /// <summary>
        /// The tournament items follow the same pattern as the cash games. Choosing a tournament
        /// clears any highlighted cash game, and choosing a cash game clears a highlighted
        /// tournament.
        /// </summary>
        void OnGlobalSNGClick(object sender, EventArgs args)
        {
            if (RB_SNGGTImage1.Opacity == 0)
            {
                RB_SNGGTImage1.Opacity = 1;
                RB_SNGGTImage.Opacity = 0;

                RB_TexasImageLB.Opacity = 1;
                RB_TexasImageLB1.Opacity = 0;

                RB_OmahaImageLB.Opacity = 1;
                RB_OmahaImageLB1.Opacity = 0;

                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;
                RB_ORIT.Opacity = 1;
                RB_ORIT1.Opacity = 0;
            }
            ClubItemClicked("GlobalSNG");
        }

        void OnGlobalMTTClick(object sender, EventArgs args)
        {
            if (RB_MTTGTImage1.Opacity == 0)
            {
                RB_MTTGTImage1.Opacity = 1;
                RB_MTTGTImage.Opacity = 0;

                RB_TexasImageLB.Opacity = 1;
                RB_TexasImageLB1.Opacity = 0;

                RB_OmahaImageLB.Opacity = 1;
                RB_OmahaImageLB1.Opacity = 0;

                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;
                RB_ORIT.Opacity = 1;
                RB_ORIT1.Opacity = 0;
            }
            ClubItemClicked("GlobalMTT");
        }

        void OnLobbyClick(object sender, EventArgs args)
        {
            // An opaque UpLG marks the lobby as closed. Tapping opens the lobby and forces the
            // global submenu and tornament closed, so these handlers never leave both submenus
            // open at once.
            if (UpLG.Opacity == 1)
            {
                DownLG.Opacity = 1;
                UpLG.Opacity = 0;
                
                LobbyMenu.IsVisible = true;

                DownGT.Opacity = 0;
                UpGT.Opacity = 1;
                GlobalMenu.IsVisible = false;
                tornament.IsVisible = false;
            }
            else if (DownLG.Opacity == 1)
            {
                // Closing the lobby also closes the global submenu but leaves tornament as it was.
                // If neither image of the pair is opaque, the tap does nothing.
                DownLG.Opacity = 0;
                UpLG.Opacity = 1;
                
                LobbyMenu.IsVisible = false;

                DownGT.Opacity = 0;
                UpGT.Opacity = 1;
                GlobalMenu.IsVisible = false;
                

            }
        }
        void OnGlobalClick(object sender, EventArgs args)
        {
            // Mirrors OnLobbyClick: opening the global submenu also shows tornament and closes the
            // lobby.
            if (UpGT.Opacity == 1)
            {
                DownLG.Opacity = 0;
                UpLG.Opacity = 1;
                
                LobbyMenu.IsVisible = false;

                DownGT.Opacity = 1;
                UpGT.Opacity = 0;
                GlobalMenu.IsVisible = true;
                tornament.IsVisible = true;
            }
            else if (DownGT.Opacity == 1)
            {
                // Closing hides both submenus and tornament, and returns both header pairs to
                // their closed look.
                DownLG.Opacity = 0;
                UpLG.Opacity = 1;
                
                LobbyMenu.IsVisible = false;

                DownGT.Opacity = 0;
                UpGT.Opacity = 1;
                GlobalMenu.IsVisible = false;
                tornament.IsVisible = false;
            }
        }


    }
}
