/*
 * A popup that binds to itself and shows a cash table's figures, which the table sets through the
 * properties below. Each setter raises a change notice, so values set while the popup is open show
 * at once. OK and ✕ both go through ClosePopup, which pops the top popup. OnDisappearing clears
 * IsPageOpen however the popup closed.
 */
using System;
using Rg.Plugins.Popup.Services;
using TouchEffect.EventArgs;
using Xamarin.Forms;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    /// <summary>The cash table's figures, which the table sets before it opens the popup; OK or ✕ closes it.</summary>
    public partial class GameTableInfoPopup
    {
        /// <summary>
        /// Cleared whenever the popup disappears, so the table can read whether it is still
        /// showing.
        /// </summary>
        public bool IsPageOpen;
        private string tableId, tableName, minLimit, maxLimit, rake, rakeCap, showGameLimit, showGameType, ritStatus;

        public GameTableInfoPopup()
        {
            InitializeComponent();
            // The XAML binds to this object's own properties, which raise OnPropertyChanged under
            // the caller's member name.
            BindingContext = this;
        }

        public string tableid { get => tableId; set { tableId = value; OnPropertyChanged(); } }
        public string TableName { get => tableName; set { tableName = value; OnPropertyChanged(); } }
        public string Min_Limit { get => minLimit; set { minLimit = value; OnPropertyChanged(); } }
        public string Max_Limit { get => maxLimit; set { maxLimit = value; OnPropertyChanged(); } }
        public string Rake { get => rake; set { rake = value; OnPropertyChanged(); } }
        public string RakeCap { get => rakeCap; set { rakeCap = value; OnPropertyChanged(); } }
        public string ShowGameLimit { get => showGameLimit; set { showGameLimit = value; OnPropertyChanged(); } }
        public string ShowGameType { get => showGameType; set { showGameType = value; OnPropertyChanged(); } }
        public string RITStatus { get => ritStatus; set { ritStatus = value; OnPropertyChanged(); } }

        private void OnBtnClosePopup(object sender, EventArgs args) => ClosePopup();

        private void OnBtnOkPopup(VisualElement sender, TouchCompletedEventArgs args) => ClosePopup();

        /// <summary>
        /// The pop runs only while the popup stack holds a page, so a tap after the stack has
        /// emptied does nothing.
        /// </summary>
        private void ClosePopup()
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                PopupNavigation.Instance.PopAsync(true);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
        }

        /// <summary>The popup holds nothing to release; the table reuses it.</summary>
        public void Dispose()
        {
        }
    }
}
