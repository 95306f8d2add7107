/*
 * A confirmation popup view: tapping OK sends a single "CLOSETABLE" command to PopupCommand
 * subscribers and then hides the view, and any exception is logged through ModCommon.TraceLog
 * rather than rethrown.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using WelmeRa.UtilityClasses;
using WelmeRa.Views.CocossharpGameTable.POPUPPAGES;

namespace WelmeRa.Views.GameTables.SubViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CloseGameTableView : ContentView
    {
        public CloseGameTableView()
        {
            InitializeComponent();
        }
        public event PopupCommandDelegate PopupCommand;
        void OnBtnOK(object sender, EventArgs args)
        {
            try
            {
                // With no subscribers nothing is sent, but the view still hides.
                PopupCommand?.Invoke(new string[] { "CLOSETABLE" });
                ClosePopup();
            }
            catch(Exception ex)
            {
                ModCommon.TraceLog("Error CloseGameTableView OnBtnClosePopup " + ex.Message+ex.StackTrace);
            }
        }
        public void ClosePopup()
        {
            try
            {
                // A 1 ms, rate-1 animation whose callback sets IsVisible to false, so the view
                // hides through the animation system rather than by a direct assignment.
                this.Animate("HIDECLOSEGAMETABLEVIEW",
                      new Animation(v =>
                      {
                          IsVisible = false;
                      }, 0, 1), 1, 1, Easing.Linear, null, null);
            }
            catch(Exception ex)
            {
                ModCommon.TraceLog("Error CloseGameTableView-ClosePopup " + ex.Message);
            }
        }
    }
}
