/*
 * Holds one tournament's registration state for binding and fetches its data from the web API.
 * Each fetch builds a TournamentFilter from the signed-in user, a tournament id and the current
 * ticket fields, posts it through WebServiceCall and reads the JSON answer as the wanted type.
 * GenericTicket and SpecificTicket are read when the request is built, so set them before the call
 * they should shape. Only the registration status is kept on this object; the ticket list and the
 * details go back to the caller.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.WebCall;

namespace WelmeRa.ViewModels.Tournament
{
    /// <summary>A tournament's registration: its fees, the player's registration status and tickets, from the web API.</summary>
    public class TournamentViewModel : ChangePropertyClass
    {
        private string buyIn, ticketName, registerTicketNote;
        private double tourneyChips, vipPoints;

        public long TourID { get; set; }
        public string GenericTicket { get; set; }
        public string SpecificTicket { get; set; }
        public string IsFreeRoll { get; set; }
        /// <summary>Buy-in plus fee of a paid event.</summary>
        public int TourFeeTotal { get; set; }
        /// <summary>"true" when the event is entered without a ticket.</summary>
        public string WithOutTicket { get; set; }
        public string BuyIn { get => buyIn; set => SetProperty(ref buyIn, value); }
        public double TourneyChips { get => tourneyChips; set => SetProperty(ref tourneyChips, value); }
        public double VipPoints { get => vipPoints; set => SetProperty(ref vipPoints, value); }
        public string TicketName { get => ticketName; set => SetProperty(ref ticketName, value); }
        public string RegisterTicketNote { get => registerTicketNote; set => SetProperty(ref registerTicketNote, value); }

        public PlayerRegStatus playerRegStatus;
        public List<TournamentTicket> tourTickets;

        /// <summary>
        /// The int id is widened into the long TourID that TourTicketList and GetTournamentDetails
        /// send.
        /// </summary>
        public TournamentViewModel(int TourID)
        {
            this.TourID = TourID;
        }

        /// <summary>
        /// SkinID and UserEmail are read from App.objMainUserViewModel at each call, and the email
        /// is sent as NickName.
        /// </summary>
        private TournamentFilter Request(long tourId) => new TournamentFilter
        {
            SkinId = App.objMainUserViewModel.SkinID,
            NickName = App.objMainUserViewModel.UserEmail,
            TourId = tourId,
            GenericTicket = GenericTicket,
            SpecificTicket = SpecificTicket
        };

        public async Task GetTournamentRegStatus(long TourID)
        {
            // A non-success HTTP status throws out of this await, so playerRegStatus and
            // WithOutTicket keep their earlier values. The id sent is this parameter, not the
            // TourID property.
            playerRegStatus = await WebServiceCall.GetDataFromAPI<PlayerRegStatus>("GetTournamentRegStatus", Request(TourID));
            WithOutTicket = playerRegStatus.WithOutTicket;
        }

        /// <summary>The player's tickets that this tournament takes.</summary>
        public async Task<List<TournamentTicket>> TourTicketList() => await WebServiceCall.GetDataFromAPI<List<TournamentTicket>>("GetTourTicketList", Request(TourID));

        public async Task<TournamentDetails> GetTournamentDetails() => await WebServiceCall.GetDataFromAPI<TournamentDetails>("GetTournamentDetails", Request(TourID));
    }
}
