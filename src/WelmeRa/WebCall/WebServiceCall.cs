using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using WelmeRa.UtilityClasses;

namespace WelmeRa.WebCall
{
    /// <summary>Calls of the web API: the request goes as JSON to {BaseURL}/api/{method}, the JSON answer comes back as text.</summary>
    public static class WebServiceCall
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        public static async Task<string> GetDataFromAPI(string ApiMethod, object RequestModel)
        {
            var content = new StringContent(JsonConvert.SerializeObject(RequestModel), Encoding.UTF8, "application/json");
            using (var response = await client.PostAsync(ModCommon.BaseURL + "/api/" + ApiMethod, content))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync();
            }
        }

        /// <summary>The call's JSON answer read as a T.</summary>
        public static async Task<T> GetDataFromAPI<T>(string ApiMethod, object RequestModel)
            => JsonConvert.DeserializeObject<T>(await GetDataFromAPI(ApiMethod, RequestModel));
    }
}
