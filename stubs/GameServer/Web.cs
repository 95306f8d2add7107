// The web site: POST /api/{method} with a JSON request, answered with JSON from the state; GET of the plain pages.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace GameServer
{
    public class Web
    {
        readonly Server server;

        public Web(Server server) => this.server = server;

        public void Answer(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            server.Log($"web <- {context.Request.HttpMethod} {path} {body}");
            int status = 200;
            string answer, type = "application/json";
            try
            {
                lock (server.Gate)
                {
                    if (path.StartsWith("/api/"))
                        answer = Api(path.Substring(5), body);
                    else
                    {
                        answer = path.StartsWith("/payment/")
                            ? server.Cashier.PaymentPage(path.Substring(9).Replace(".asp", ""), context.Request.QueryString["order"], context.Request.QueryString["amount"], context.Request.QueryString["email"])
                            : Site(path, context.Request.QueryString["sid"]);
                        type = "text/html";
                    }
                }
                if (answer == null)
                {
                    status = 404;
                    answer = "not found";
                    type = "text/plain";
                }
            }
            catch (Exception ex)
            {
                status = 500;
                answer = ex.Message;
                type = "text/plain";
            }
            var bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.StatusCode = status;
            context.Response.ContentType = type + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static string Html(string title, string body) =>
            $"<html><head><title>{WebUtility.HtmlEncode(title)}</title></head><body><h1>{WebUtility.HtmlEncode(title)}</h1><p>{WebUtility.HtmlEncode(body)}</p></body></html>";

        string Site(string path, string sid)
        {
            if (string.Equals(path, "/myaccount/setSession2.asp", StringComparison.OrdinalIgnoreCase))
            {
                var player = Session(sid);
                return player == null
                    ? Html("My Account", "This session is not valid.")
                    : Html("My Account", $"{player.Nickname} ({player.Email}): {player.Chips} chips, {player.PlayChips} play chips.");
            }
            foreach (var page in server.Data.Pages)
                if (string.Equals(page.Key, path, StringComparison.OrdinalIgnoreCase))
                    return Html(page.Value.Title, page.Value.Body);
            return null;
        }

        /// <summary>The player of a sealed session (email|password|skin|0|nonce), or null when it does not open or match.</summary>
        Player Session(string sid)
        {
            try
            {
                var text = sid.Replace('-', '+').Replace('_', '/');
                var bytes = Convert.FromBase64String(text.PadRight(text.Length + (4 - text.Length % 4) % 4, '='));
                using (var aes = Aes.Create())
                {
                    aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes("WelmeRa session key"));
                    var fields = Encoding.UTF8.GetString(aes.DecryptCbc(bytes.AsSpan(16), bytes.AsSpan(0, 16))).Split('|');
                    var player = server.Data.Player(fields[0]);
                    return player != null && player.Password == fields[1] ? player : null;
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException || ex is ArgumentException || ex is IndexOutOfRangeException || ex is NullReferenceException)
            {
                return null;
            }
        }

        string Api(string method, string body)
        {
            switch (method)
            {
                case "GetAppVersion":
                    return JsonSerializer.Serialize(server.Data.AppVersion);
                default:
                    return TablePopups.Api(server, method, body) ?? server.Cashier.Api(method, body) ?? Tournaments.Api(server, method, body) ?? SignUp.Api(server, method, body) ?? server.Profile.Api(server, method, body) ?? HomeLobby.Api(server, method, body) ?? GameLobby.Api(server, method, body);
            }
        }
    }
}
