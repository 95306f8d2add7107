// A new account from the app's registration page: RegisterUserIPhone makes a play-money player that logs in at once.
using System.Linq;
using System.Text.Json;

namespace GameServer
{
    public class SignUpRequest
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    public static class SignUp
    {
        /// <summary>"OK" when the account is made, else why not; null when the method is not this one.</summary>
        public static string Api(Server server, string method, string body)
        {
            if (method != "RegisterUserIPhone")
                return null;
            var r = JsonSerializer.Deserialize<SignUpRequest>(body, Data.Json);
            var email = r.UserName?.Trim() ?? "";
            var at = email.IndexOf('@');
            string status;
            if (at < 1 || email.IndexOf('.', at) < 0)
                status = "Please enter a valid e-mail.";
            else if (string.IsNullOrEmpty(r.Password) || r.Password.Length < 6)
                status = "The password needs 6 characters or more.";
            else if (server.Data.Player(email) != null)
                status = "This e-mail is already registered.";
            else
            {
                server.Data.Players.Add(new Player
                {
                    UserId = server.Data.Players.Max(p => p.UserId) + 1,
                    Email = email,
                    Password = r.Password,
                    Nickname = email.Substring(0, at),
                    SignUpType = "P",
                    Status = "A",
                    PlayChips = server.Data.PlayChipsRefill,
                    BankStatus = "N",
                    KYCStatus = "Not submitted"
                });
                status = "OK";
            }
            return JsonSerializer.Serialize(status);
        }
    }
}
