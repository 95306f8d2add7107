/*
 * Shows a popup where the player registers for a tournament by paying cash, tournament chips, VIP
 * points or a ticket, and sends the choice to the server over the app's socket. When it appears,
 * it copies the public tournamentInfo into the bound TournamentViewModel and requests the player's
 * registration status. It then enables the payment options the player can afford and, for ticket
 * events, loads the ticket numbers into a picker. The chosen option is recorded in two places: the
 * Opacity of each button pair, where the second button at 1 marks it, and TournamentType. OnOK
 * reads these back to build a tab-separated REGISTERPLAYER command. Closing, cancelling,
 * depositing and a successful registration each raise TournyRegisterCommand and pop the popup.
 */
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels;
using WelmeRa.ViewModels.Tournament;
using WelmeRa.Views;
using WelmeRa.Views.ActionButton;
using WelmeRa.Views.Cashier;
using WelmeRa.Views.Lobby;

namespace WelmeRa.Views.GlobalTournaments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TournamentRegistration : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// View model bound to the page; the ticket list, registration status, ticket name and the
        /// note shown to the player all live here.
        /// </summary>
        TournamentViewModel tvm;
        /// <summary>
        /// Must be set by the opener before the popup appears: OnAppearing and SetRegistrationList
        /// read it with no null check, so a null here lands in the catch and leaves the view model
        /// at its defaults.
        /// </summary>
        public TournamentInfo tournamentInfo;
        /// <summary>
        /// Mode code sent in the command: "R" cash, "TC" tournament chips, "VP" VIP points, "TK"
        /// ticket. SetTab sets it and CheckRegistrationType re-derives it; it stays null if neither
        /// found a match.
        /// </summary>
        string TournamentType;
        /// <summary>
        /// Only cleared in OnDisappearing; nothing in this class sets it to true.
        /// </summary>
        public bool IsPageOpen;
        /// <summary>
        /// Set only by GetTourTicketList, when the first ticket number is non-null, and never
        /// reset; SetRegistrationList and SetTab read it to choose the ticket texts.
        /// </summary>
        bool IsTicketExists;

        public delegate void RegisterCommandDelegate();
        /// <summary>
        /// Raised on close, cancel, deposit, back press and successful registration, so the opener
        /// can react; it carries no arguments.
        /// </summary>
        public event RegisterCommandDelegate TournyRegisterCommand;
        
        public TournamentRegistration()
        {
            tvm = new TournamentViewModel(0);
            // The binding context is set before InitializeComponent so the XAML bindings resolve
            // against tvm as the page is built.
            BindingContext = tvm;

            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {

                // Copies the tournament data into the view model so the bound labels and the later
                // registration command use the same values.
                tvm.GenericTicket = tournamentInfo.GenericTicket;
                tvm.SpecificTicket = tournamentInfo.SpecificTicket;
                // Tournamentid is converted to int; a non-numeric id throws, and every step below
                // is skipped.
                tvm.TourID = Convert.ToInt32(tournamentInfo.Tournamentid);
                tvm.BuyIn = tournamentInfo.BuyIn;
                tvm.TourneyChips = tournamentInfo.TourneyChips;
                tvm.VipPoints = tournamentInfo.VipPoints;
                tvm.IsFreeRoll = tournamentInfo.IsFreeRoll;
                tvm.RegisterTicketNote = "";

                // This async void call is not awaited, so the steps below run without waiting for
                // playerRegStatus, which OnOK reads later.
                GetTourRegStatus(tvm.TourID);

                // Runs before the ticket list is requested, so the IsTicketExists it reads comes
                // from an earlier load, and is false on the first appearance.
                SetRegistrationList();

                // Only ticket events fetch tickets; for the rest, the label shows the placeholder
                // that OnOK never accepts as a ticket.
                if (tournamentInfo.AcceptTicket == "Y")
                    GetTourTicketList();
                else
                    tvm.TicketName = "No Ticket Found";
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration OnAppearing " + ex.Message);
            }
        }
        
        public async void GetTourRegStatus(long TourID)
        {
            try
            {
                // Fills tvm.playerRegStatus, whose REGALWD and MinLimit fields decide in OnOK
                // whether registration is sent and by which path.
                await tvm.GetTournamentRegStatus(TourID);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration GetTourRegStatus " + ex.Message);
            }
        }

        public async void GetTourTicketList()
        {
            try {
                // The result is kept on the view model so OnTapSelectTicket can check it before
                // opening the picker.
                tvm.tourTickets = await tvm.TourTicketList();

                if (tvm.tourTickets != null)
                {
                    // Only ticket numbers go into the picker; the first is preselected as
                    // TicketName, which also switches the popup to the ticket mode.
                    var array = tvm.tourTickets.Select(x => x.TicketNo).ToList();

                    if (array.Count > 0)
                    {
                        TicketPicker.ItemsSource = array;
                        tvm.TicketName = array[0];

                        if (tvm.TicketName != null)
                        {
                            IsTicketExists = true;
                            SetTab("TICKETS");
                        }
                    }
                }

                // Also reached when the list is null or empty. Because IsTicketExists is never
                // reset, a true value from an earlier load skips this block.
                if (IsTicketExists == false)
                {
                    tvm.TicketName = "No Ticket Found";
                    tvm.RegisterTicketNote = "Танд энэ тэмцээнд оролцох тасалбар алга";
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration GetTourTicketList " + ex.Message);
            }
        }

        private void SetRegistrationList()
        {
            try
            {
                // A BuyIn of "FREEROLL" leaves TourFeeTotal untouched; any other value is read as
                // two numbers joined by '-', so "100-10" gives 100 + 10 = 110. A value with no '-'
                // throws, the catch logs it, and no button below is enabled.
                if (tournamentInfo.BuyIn == "FREEROLL")
                    tournamentInfo.BuyIn = "FREEROLL";
                else
                    tvm.TourFeeTotal = Convert.ToInt32(tournamentInfo.BuyIn.Split('-')[0]) + Convert.ToInt32(tournamentInfo.BuyIn.Split('-')[1]);

                // Freeroll events: chips, VIP points and tickets are enabled and shown selected
                // (second button at opacity 1) when allowed, and cash is shown unselected.
                if (tvm.IsFreeRoll == "Y")
                {
                    // Chips are offered only when the event allows them and the player's chip
                    // balance covers tournamentInfo.TourneyChips.
                    if (tournamentInfo.IsAllowRegWithTournyChip && App.objMainUserViewModel.PlayerTourneyChips >= tournamentInfo.TourneyChips)
                    {
                        TourneyChipsBtn1.IsEnabled = true;
                        TourneyChipsBtn2.IsEnabled = true;

                        TourneyChipsBtn1.Opacity = 0;
                        TourneyChipsBtn2.Opacity = 1;

                        LblTournyChips.IsEnabled = true;
                        LblTournyChips.TextColor = Color.White;
                    }

                    // Same rule for VIP points: the event must allow them and VIPChips must reach
                    // tournamentInfo.VipPoints.
                    if (tournamentInfo.IsAllowRegWithVIPPoints && App.objMainUserViewModel.VIPChips >= tournamentInfo.VipPoints)
                    {
                        VIPPointsBtn1.IsEnabled = true;
                        VIPPointsBtn2.IsEnabled = true;

                        VIPPointsBtn1.Opacity = 0;
                        VIPPointsBtn2.Opacity = 1;

                        LblVIPPoints.IsEnabled = true;
                        LblVIPPoints.TextColor = Color.White;
                    }

                    if (tournamentInfo.AcceptTicket == "Y")
                    {
                        UseTicketsBtn1.IsEnabled = true;
                        UseTicketsBtn2.IsEnabled = true;

                        UseTicketsBtn1.Opacity = 0;
                        UseTicketsBtn2.Opacity = 1;

                        LblUseTickets.IsEnabled = true;
                        LblUseTickets.TextColor = Color.White;


                        PicketBtn.IsVisible = true;
                        LblTicketName.IsVisible = true;
                        IconSort.IsVisible = true;

                        // These placeholder texts are the strings OnOK rejects, so a real ticket
                        // must be picked before a ticket registration is sent.
                        if (IsTicketExists == false)
                        {
                            tvm.TicketName = "No Ticket Found";
                            tvm.RegisterTicketNote = "Танд энэ тэмцээнд оролцох тасалбар алга";
                        }
                        else
                            tvm.TicketName = "Select Ticket";

                    }

                    // Cash stays unselected on freeroll events, so CheckRegistrationType falls
                    // through to the first other option whose second button is at opacity 1.
                    PayCashBtn1.Opacity = 1;
                    PayCashBtn2.Opacity = 0;
                }
                else
                {
                    // On paid events, chips and VIP points are enabled without their opacity
                    // changing; only cash, when affordable, is shown selected here.
                    if (tournamentInfo.IsAllowRegWithTournyChip       &&      App.objMainUserViewModel.PlayerTourneyChips >= tournamentInfo.TourneyChips)
                    {
                        TourneyChipsBtn1.IsEnabled = true;
                        TourneyChipsBtn2.IsEnabled = true;

                        LblTournyChips.IsEnabled = true;
                        LblTournyChips.TextColor = Color.White;
                    }

                    if (tournamentInfo.IsAllowRegWithVIPPoints && App.objMainUserViewModel.VIPChips >= tournamentInfo.VipPoints)
                    {
                        VIPPointsBtn1.IsEnabled = true;
                        VIPPointsBtn2.IsEnabled = true;

                        LblVIPPoints.IsEnabled = true;
                        LblVIPPoints.TextColor = Color.White;
                    }

                    // Cash is compared with TourFeeTotal from above: with 110 required, a balance
                    // of 109 gives the not-enough note and leaves the cash buttons disabled.
                    if (App.objMainUserViewModel.PlayerChip >= tvm.TourFeeTotal)
                    {
                        PayCashBtn1.IsEnabled = true;
                        PayCashBtn2.IsEnabled = true;

                        LblPayCash.IsEnabled = true;

                        PayCashBtn1.Opacity = 0;
                        PayCashBtn2.Opacity = 1;

                        LblPayCash.TextColor = Color.White;

                        tvm.RegisterTicketNote = "Do you wish to pay " + tournamentInfo.BuyIn + " for this event?";
                    }
                    else
                        tvm.RegisterTicketNote = "Not enough balance to register.";

                    // When no ticket is known, the ticket note below overwrites the cash note set
                    // above.
                    if (tournamentInfo.AcceptTicket == "Y")
                    {
                        UseTicketsBtn1.IsEnabled = true;
                        UseTicketsBtn2.IsEnabled = true;

                        LblUseTickets.IsEnabled = true;
                        LblUseTickets.TextColor = Color.White;

                        PicketBtn.IsVisible = true;
                        LblTicketName.IsVisible = true;
                        IconSort.IsVisible = true;

                        if (IsTicketExists == false)
                        {
                            tvm.TicketName = "No Ticket Found";
                            tvm.RegisterTicketNote = "Танд энэ тэмцээнд оролцох тасалбар алга";
                        }
                        else
                            tvm.TicketName = "Select Ticket";
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration SetRegistrationList " + ex.Message);
            }
        }
        
        //Paying funcs
        public void OnPayCash(object sender, EventArgs args)
        {
            try {
                // Each pay handler only switches the selected mode and note; nothing is sent until
                // OnOK.
                SetTab("CASH");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration OnPayCash " + ex.Message);
            }
        }

        public void OnPayTourneyChips(object sender, EventArgs args)
        {
            try {
                SetTab("TOURNEYCHIPS");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration OnPayTourneyChips " + ex.Message);
            }
        }

        public void OnPayVIPPoints(object sender, EventArgs args)
        {
            try
            {
                SetTab("VIPPOINTS");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration OnPayVIPPoints " + ex.Message);
            }
        }
        
        public void OnUseTickets(object sender, EventArgs args)
        {
            try
            {
                SetTab("TICKETS");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration OnUseTickets " + ex.Message);
            }
        }

        public void OnTapSelectTicket(object sender, EventArgs args)
        {
            try
            {
                // The picker opens only after a ticket list request has returned a non-null list.
                if (tvm.tourTickets != null)
                {
                    // Focus opens the native picker; it is also made visible here and hidden again
                    // once a ticket is picked.
                    TicketPicker.Focus();
                    TicketPicker.IsVisible = true;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration OnTapSelectTicket " + ex.Message);
            }
        }
        
        private void SetTab(string RegisterOn)
        {
            try
            {
                // Each case puts exactly one second button at opacity 1 and the matching code in
                // TournamentType, so CheckRegistrationType reads back the same choice. An unknown
                // value changes nothing.
                switch (RegisterOn)
                {
                    case "CASH":
                        PayCashBtn1.Opacity = 0;
                        PayCashBtn2.Opacity = 1;
                        TourneyChipsBtn1.Opacity = 1;
                        TourneyChipsBtn2.Opacity = 0;
                        VIPPointsBtn1.Opacity = 1;
                        VIPPointsBtn2.Opacity = 0;
                        UseTicketsBtn1.Opacity = 1;
                        UseTicketsBtn2.Opacity = 0;
                        TournamentType = "R";
                        tvm.RegisterTicketNote = "Do you wish to pay " + tournamentInfo.BuyIn + " for this event?";
                        break;

                    case "TOURNEYCHIPS":
                        PayCashBtn1.Opacity = 1;
                        PayCashBtn2.Opacity = 0;
                        TourneyChipsBtn1.Opacity = 0;
                        TourneyChipsBtn2.Opacity = 1;
                        VIPPointsBtn1.Opacity = 1;
                        VIPPointsBtn2.Opacity = 0;
                        UseTicketsBtn1.Opacity = 1;
                        UseTicketsBtn2.Opacity = 0;
                        TournamentType = "TC";
                        tvm.RegisterTicketNote = "Do you wish to pay by Tournament chips " + tournamentInfo.TourneyChips.ToString() + " for this event?";
                        break;

                    case "VIPPOINTS":
                        PayCashBtn1.Opacity = 1;
                        PayCashBtn2.Opacity = 0;
                        TourneyChipsBtn1.Opacity = 1;
                        TourneyChipsBtn2.Opacity = 0;
                        VIPPointsBtn1.Opacity = 0;
                        VIPPointsBtn2.Opacity = 1;
                        UseTicketsBtn1.Opacity = 1;
                        UseTicketsBtn2.Opacity = 0;
                        TournamentType = "VP";
                        tvm.RegisterTicketNote = "Do you wish to pay by VIP Points " + tournamentInfo.VipPoints.ToString() + " for this event?";
                        break;

                    case "TICKETS":
                        PayCashBtn1.Opacity = 1;
                        PayCashBtn2.Opacity = 0;
                        TourneyChipsBtn1.Opacity = 1;
                        TourneyChipsBtn2.Opacity = 0;
                        VIPPointsBtn1.Opacity = 1;
                        VIPPointsBtn2.Opacity = 0;
                        UseTicketsBtn1.Opacity = 0;
                        UseTicketsBtn2.Opacity = 1;

                        TournamentType = "TK";

                        // Without a ticket, the note set earlier, the ticket message, is left in
                        // place.
                        if (IsTicketExists)
                            tvm.RegisterTicketNote = "Congratulations!!! You already have a ticket for this tournament.";
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration SetTab " + ex.Message);
            }
        }
        
        //Buttons functions
        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            // The event is raised before the popup is popped, the same order as the cancel path.
            TournyRegisterCommand?.Invoke();
            
            ClosePopup();
        }

        public void CheckRegistrationType()
        {
            // Rebuilds TournamentType from the button opacities in the order cash, chips, VIP,
            // tickets. If several second buttons are at 1, as SetRegistrationList can leave a
            // freeroll, the first in this order wins; if none is, the previous value stays.
            if (PayCashBtn2.Opacity == 1)
                TournamentType = "R";
            else if (TourneyChipsBtn2.Opacity == 1)
                TournamentType = "TC";
            else if (VIPPointsBtn2.Opacity == 1)
                TournamentType = "VP";
            else if (UseTicketsBtn2.Opacity == 1)
                TournamentType = "TK";
        }

        private void OnOK(Xamarin.Forms.VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                CheckRegistrationType();
                
                string sendCommand = string.Empty;

                // "Y" means the player may still register; any other value shows the
                // already-registered toast in the else branch.
                if (this.tvm.playerRegStatus.REGALWD == "Y")
                {
                    ///PLAYER IS REGISTERING FIRST TIME

                    //WITHOUT TICKET FREEROLLS
                    if (tvm.playerRegStatus.MinLimit == 0 && tvm.WithOutTicket == "true")
                    {
                        // With no minimum and WithOutTicket "true", this path wins whatever option
                        // is selected: FREEROLLTICKET fills the ticket field and the mode field is
                        // "O". Fields are tab-separated and end in \n: tour id, email, ticket,
                        // "R", IP address, mode, device.
                        sendCommand = string.Format("REGISTERPLAYER\t{0}\t{1}\tFREEROLLTICKET\tR\t{2}\tO\t{3}\n",
                            tvm.TourID, App.objMainUserViewModel.UserEmail, ModCommon.MyIPAddress, ModCommon.CurrentDevice);
                    }
                    else if (tvm.playerRegStatus.MinLimit >= 0 && TournamentType == "R" && App.objMainUserViewModel.PlayerChip >= tvm.playerRegStatus.MinLimit)
                    {
                        // Cash path: the ticket field is empty and the mode is "RM". A MinLimit of
                        // 0 with WithOutTicket not "true" also comes here when cash is selected.
                        sendCommand = string.Format("REGISTERPLAYER\t{0}\t{1}\t\tR\t{2}\tRM\t{3}\n",
                            tvm.TourID, App.objMainUserViewModel.UserEmail, ModCommon.MyIPAddress, ModCommon.CurrentDevice);
                    }
                    else if (TournamentType == "TC" && App.objMainUserViewModel.PlayerTourneyChips >= tvm.playerRegStatus.MinLimit)
                    {
                        // The chip and VIP paths compare their own balances with the same MinLimit
                        // that the cash path uses.
                        sendCommand = string.Format("REGISTERPLAYER\t{0}\t{1}\t\tR\t{2}\tTC\t{3}\n",
                            tvm.TourID, App.objMainUserViewModel.UserEmail, ModCommon.MyIPAddress, ModCommon.CurrentDevice);
                    }
                    else if (TournamentType == "VP" && App.objMainUserViewModel.VIPChips >= tvm.playerRegStatus.MinLimit)
                    {
                        sendCommand = string.Format("REGISTERPLAYER\t{0}\t{1}\t\tR\t{2}\tVP\t{3}\n",
                            tvm.TourID, App.objMainUserViewModel.UserEmail, ModCommon.MyIPAddress, ModCommon.CurrentDevice);
                    }
                    else if (TournamentType == "TK" && tvm.TicketName != "Select Ticket" && tvm.TicketName != "No Ticket Found" && !String.IsNullOrEmpty(tvm.TicketName))
                    {
                        // Picker items may hold more than the number; only the trimmed text before
                        // the first '|' is sent, so "T42 | Main" gives "T42".
                        var ticketNo = tvm.TicketName.Split('|')[0].ToString().Trim();

                        sendCommand = string.Format("REGISTERPLAYER\t{0}\t{1}\t{2}\tR\t{3}\tTK\t{4}\n",
                        tvm.TourID, App.objMainUserViewModel.UserEmail, ticketNo, ModCommon.MyIPAddress, ModCommon.CurrentDevice);
                    }

                    // An empty command means no branch matched; the else branch chooses its toast
                    // from the mode and the balances.
                    if (!string.IsNullOrWhiteSpace(sendCommand))
                    {
                        // With no SendCommand on the socket client, nothing is sent, no toast
                        // appears and the popup stays open.
                        if (App.objMainUserViewModel.objAsyncSocketClient.SendCommand != null)
                        {
                            App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(sendCommand);

                            // CREDITINFO goes out right after the registration command on the same
                            // socket. MessagingCenter then hands tournamentInfo to any
                            // "AddTourneyWatcherTables" subscriber before the popup closes.
                            App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute("CREDITINFO\n");
                            MessagingCenter.Send((App)Application.Current, "AddTourneyWatcherTables", tournamentInfo);

                            TournyRegisterCommand?.Invoke();
                            ClosePopup();
                        }
                    }
                    else
                    {
                        // The ticket message is for the ticket mode alone: TicketName holds a
                        // placeholder for every event without tickets.
                        if (TournamentType == "TK" && (String.IsNullOrEmpty(tvm.TicketName) || tvm.TicketName == "Select Ticket" || tvm.TicketName == "No Ticket Found"))
                            CustomToast.ShortMessage("Танд энэ тэмцээнд оролцох тасалбар алга");
                        else if (TournamentType == "TC" && App.objMainUserViewModel.PlayerTourneyChips < tvm.playerRegStatus.MinLimit)
                            CustomToast.ShortMessage("Бүртгүүлэхэд хангалттай хэмжээний тэмцээний чип байхгүй");
                        else if (TournamentType == "VP" && App.objMainUserViewModel.VIPChips < tvm.playerRegStatus.MinLimit)
                            CustomToast.ShortMessage("Бүртгүүлэхэд хангалттай VIP оноо байхгүй");
                        else
                            CustomToast.ShortMessage("Бүртгүүлэхэд хангалттай үлдэгдэл байхгүй");
                    }
                }
                else
                {
                    CustomToast.ShortMessage("Та энэ тэмцээнд аль хэдийн бүртгүүлсэн байна");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration OnOK " + ex.Message);
            }
        }

        private void OnBtnCancel(Xamarin.Forms.VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try {
                TournyRegisterCommand?.Invoke();
                ClosePopup();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration OnCancel " + ex.Message);
            }
        }

        private void OnBtnDepositClick(Xamarin.Forms.VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // The cashier push (on the app's page: the popup is on no navigation stack) is
                // posted to the main thread, and ClosePopup runs right away without waiting for it.
                Device.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        var navigation = Application.Current.MainPage.Navigation;
                        // The cashier is pushed only when it is not already the top modal page, so
                        // repeated taps don't stack copies.
                        if (navigation.ModalStack.Count == 0 || navigation.ModalStack.Last().GetType() != typeof(CashierHomePage))
                        {
                            App.objMainUserViewModel.isBackBtnVisible = true;
                            // Not awaited; isBackBtnVisible is set just before the page is pushed
                            // with "DEPOSIT".
                            navigation.PushModalAsync(new CashierHomePage("DEPOSIT"));
                        }
                    }
                    catch (Exception)
                    {
                    }
                });

                // Here the popup is popped first and the event raised after, the reverse of the
                // cancel path.
                ClosePopup();

                TournyRegisterCommand?.Invoke();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration OnDeposit " + ex.Message);
            }
        }

        private void TicketPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when nothing is selected; TicketName then keeps its value
                // and the picker stays visible.
                if (TicketPicker.SelectedIndex >= 0)
                {
                    // Stores the full item text; OnOK later cuts it at '|' to get the ticket
                    // number.
                    tvm.TicketName = TicketPicker.Items[TicketPicker.SelectedIndex];
                    TicketPicker.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration TicketPicker_SelectedIndexChanged " + ex.Message);
            }

        }

        public async void ClosePopup()
        {
            // Pops the topmost popup, whichever it is, and does nothing on an empty stack. Being
            // async void, callers carry on before the animation ends.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync(true);
        }

        protected override bool OnBackButtonPressed()
        {
            TournyRegisterCommand?.Invoke();
            // Returning false leaves the back press unhandled here, so the default back behaviour
            // runs; this method raises the event but never calls ClosePopup itself.
            return false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Cleared whenever the popup leaves the screen, whether by pop, back press or another
            // page covering it.
            IsPageOpen = false;
        }
    }
}
