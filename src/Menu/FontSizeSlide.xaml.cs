/*
 * Runs a menu panel offering three font sizes, showing exactly one checkmark at a time by setting
 * its opacity to 1 and the other two to 0. Tapping an item updates the marks, then raises
 * FontSizeCommand with "Small", "Medium" or "Large" if a handler is subscribed. FontSizeViewLoad
 * sets the marks from a stored name without raising the event, so a caller can show the current
 * choice when the panel opens. Exceptions in every method are caught and passed to
 * ModCommon.TraceLog instead of propagating.
 */
using System;
using WelmeRa.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelmeRa.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FontSizeSlide : ContentView
    {
        /// <summary>
        /// Subscribers receive the chosen size name as a string; it stays null until someone
        /// subscribes, hence the null check before each raise.
        /// </summary>
        public event FontSizeCommandDelegate FontSizeCommand = null;
        public FontSizeSlide()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Marks change before the event is raised, so an exception thrown by a subscriber is
        /// caught and logged here while the new checkmark stays visible.
        /// </summary>
        void OnItemSmallClick(object sender, EventArgs args)
        {
            try
            {
                Chk_Small.Opacity = 1;
                Chk_Medium.Opacity = 0;
                Chk_Large.Opacity = 0;

                if (FontSizeCommand != null)
                {
                    FontSizeCommand("Small");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Menus-FontSizeSlide-OnItemSmallClick " + ex.Message);
            }
        }

        void OnItemMediumClick(object sender, EventArgs args)
        {
            try
            {

                Chk_Small.Opacity = 0;
                Chk_Medium.Opacity = 1;
                Chk_Large.Opacity = 0;

                if (FontSizeCommand != null)
                {
                    FontSizeCommand("Medium");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Menus-FontSizeSlide-OnItemMediumClick " + ex.Message);
            }
        }

        void OnItemLargeClick(object sender, EventArgs args)
        {
            try
            {

                Chk_Small.Opacity = 0;
                Chk_Medium.Opacity = 0;
                Chk_Large.Opacity = 1;

                if (FontSizeCommand != null)
                {
                    FontSizeCommand("Large");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Menus-FontSizeSlide-OnItemLargeClick " + ex.Message);
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive: any other value, such as "small" or null, leaves
        /// all three marks as they were.
        /// </summary>
        public void FontSizeViewLoad(string StrName)
        {
            try
            {
                if (StrName== "Small")
                {
                    Chk_Small.Opacity = 1;
                    Chk_Medium.Opacity = 0;
                    Chk_Large.Opacity = 0;
                }
                else if (StrName == "Medium")
                {
                    Chk_Small.Opacity = 0;
                    Chk_Medium.Opacity = 1;
                    Chk_Large.Opacity = 0;
                }
                else if (StrName == "Large")
                {
                    Chk_Small.Opacity = 0;
                    Chk_Medium.Opacity = 0;
                    Chk_Large.Opacity = 1;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Menus-FontSizeSlide-OnItemLargeClick " + ex.Message);
            }

        }
    }
}
