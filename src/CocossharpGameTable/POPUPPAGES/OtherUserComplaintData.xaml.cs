/*
 * Lets a player file a complaint about another user from a popup. The constructor binds a
 * GameTablePopupViewModel, gives it the target's name and id, and preselects abusive language.
 * Checkbox changes map a string key onto the view model's three complaint flags. The text handler
 * caps the complaint at 190 characters, and submitting hands off to SaveComplaint. The view model
 * closes the page by raising ClosePopup.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using TouchEffect;
using TouchEffect.EventArgs;
using WelmeRa.ViewModels.GameTables;
using WelmeRa.Views.GameTables.SubViews;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OtherUserComplaintData : PopupPage
    {
        private GameTablePopupViewModel vm = new GameTablePopupViewModel();
        public OtherUserComplaintData(string UserName,long UserId)
        {
            // Assigned before InitializeComponent, so the XAML bindings attach to vm as they are
            // created.
            BindingContext = vm;

            InitializeComponent ();
            vm.lblUserName = UserName;
            vm.lblUserId = UserId;
            // Setting both the checkbox and the flag keeps the view and view model in agreement on
            // the default.
            chkAbuseLng.IsChecked = true;
            vm.IsAbuseLang = true;
            vm.ClosePopup += () =>
            {
                this.OnClosePopup();
            };
        }

      
        private void OnClosePopup()
        {
            // Pops only when a popup is open; the PopAsync task is not awaited.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                PopupNavigation.Instance.PopAsync();
            }
        }


        private void CSTCheckBox_OnCheckedChanged(string arg1, bool arg2)
        {
            try
            {
                // Keys other than the three listed leave every flag unchanged.
                switch (arg1)
                {
                    case "AbuseLanguage":

                        vm.IsAbuseLang = arg2;
                        break;

                    case "Cheating":
                        vm.IsCheating = arg2;
                        break;

                    case "ChipDumping":
                        vm.IsDumping = arg2;
                        break;
                }


            }
            catch (Exception ex)
            {

            }

        }
        private void PlayerComplaint_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (e.NewTextValue != null)
                {
                    // Pasting 200 characters makes Remove(190) keep the first 190, which raises
                    // TextChanged again at length 190 and stops there.
                    if (e.NewTextValue.Length > 190)
                    {
                        lblComplaintText.Text = lblComplaintText.Text.Remove(190);
                    }
                }

            }
            catch (Exception ex)
            {
                UtilityClasses.ModCommon.TraceLog("Error EditClub-ClubNotice_TextChanged " + ex.Message);
            }
        }
        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                PopupNavigation.Instance.PopAsync();
            }
        }
        public async void OnConfirmSubmit(VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {
                await vm.SaveComplaint();
            }
            catch (Exception ex)
            {
                UtilityClasses.ModCommon.TraceLog("Error OtherUserComplaintData-OnConfirmSubmit " + ex.Message);
            }
            
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning false does not mark the back press as handled.
            return false;
        }

    }
}
