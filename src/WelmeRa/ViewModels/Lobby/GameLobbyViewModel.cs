using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.WebCall;

namespace WelmeRa.ViewModels.Lobby
{
    /// <summary>The lobby pages' data from the web API.</summary>
    public class GameLobbyViewModel : ChangePropertyClass
    {
        /// <summary>Asks the page for a fresh tournament list.</summary>
        public Action UpdateTournamentLobby;

        private async Task<T> Call<T>(string api)
        {
            var request = new CommonFilter { SkinId = App.objMainUserViewModel.SkinID };
            return JsonConvert.DeserializeObject<T>(await WebServiceCall.GetDataFromAPI(api, request));
        }

        public Task<MTTTables> GetAllTournaments() => Call<MTTTables>("GetAllTournaments");

        public Task<RewardDetails> GetRewardDetails() => Call<RewardDetails>("GetRewardDetails");
    }
}
