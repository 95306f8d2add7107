/*
 * Shows a popup that asks for a table password and compares the bound entry with the value given
 * to the constructor. It reports the result through ProtectedTableCommand: true on a match, and
 * false when the popup is closed or cancelled. An eye icon switches the entry between masked and
 * visible text, and the hardware back button is ignored.
 */
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms.Xaml;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Lobby;


namespace WelmeRa.Views.Lobby
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PasswordProtectedPanel
    {
        public event ProtectedTableCommandDelegate ProtectedTableCommand;
        readonly GameLobbyViewModel vm = new GameLobbyViewModel();
        private string _Password;
        /// <summary>
        /// The argument is dynamic and is assigned straight to a string, so a value that is not a
        /// string fails at runtime.
        /// </summary>
        public PasswordProtectedPanel(dynamic ObjLobbyData)
        {
            _Password = ObjLobbyData;
            BindingContext = vm;
            InitializeComponent();
        }
        void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                // Unlike the cancel and OK handlers, this one fires the event before popping and
                // does not await the pop, so handlers run while the popup is still on the stack.
                ProtectedTableCommand?.Invoke(false);
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync();
                }
            }
            catch (Exception Ex)
            {

            }

        }
        void OnTapPass(object sender, EventArgs args)
        {
            try
            {
                // An EyeOn opacity of 0 means the text is currently visible, so this tap masks it;
                // otherwise the text is unmasked.
                if (EyeOn.Opacity == 0)
                {
                    EyeOn.Opacity = 1; EyeOff.Opacity = 0; Password.IsPassword = true;
                }
                else { EyeOn.Opacity = 0; EyeOff.Opacity = 1; Password.IsPassword = false; }
                // Moves the cursor to the end after the toggle; this is skipped while Text is
                // null.
                if (Password.Text != null)
                {
                    Password.CursorPosition = Password.Text.Length;
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PasswordProtectedPanel OnTapPass" + ex.Message);

            }

        }
        private async void OnBtnCanclePopup(Xamarin.Forms.VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // Popping happens only when the stack has an entry.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await PopupNavigation.Instance.PopAsync();
                }
                ProtectedTableCommand?.Invoke(false);

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PasswordProtectedPanel OnBtnFoldPopup" + ex.Message);

            }

        }
        private async void OnBtnOK(Xamarin.Forms.VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // Plain case-sensitive string equality, so two null values also count as a match.
                if (vm.Password == _Password)
                {
                    if (PopupNavigation.Instance.PopupStack.Count > 0)
                    {
                        await PopupNavigation.Instance.PopAsync();
                    }
                    ProtectedTableCommand?.Invoke(true);

                }
                else
                {
                    // On a mismatch the field is cleared and the popup stays open without raising
                    // the event.
                    vm.Password = "";
                    CustomToast.ShortMessage("Нууц үг буруу байна !!!");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PasswordProtectedPanel OnBtnFoldPopup" + ex.Message);

            }

        }
        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the back press.
            return true;
        }
    }

}
