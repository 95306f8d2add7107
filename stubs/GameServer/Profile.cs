// The web calls of the side menu's pages: feedback, the player's profile, the password change and the game types,
// answered from the data. A real site texts the password change's OTP to the player's mobile; this one writes the
// text to its log and keeps the last OTP of each player for a test to read (Otp).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using static GameServer.Cashier;

namespace GameServer
{
    public class ProfileRequest
    {
        public string NickName { get; set; }
        public string FeedbackType { get; set; }
        public string Message { get; set; }
        public string MobileNo { get; set; }
        public string OTP { get; set; }
        public string Password { get; set; }
        public string NewPassword { get; set; }
    }

    public class FeedbackMessage
    {
        public string FeedbackTypeDetail { get; set; }
        public string Message { get; set; }
    }

    public partial class Data
    {
        /// <summary>The feedback each player has sent, by e-mail, oldest first.</summary>
        public Dictionary<string, List<FeedbackMessage>> Feedback { get; set; } = new Dictionary<string, List<FeedbackMessage>>();
        /// <summary>The name of each game type of GameTypes.</summary>
        public Dictionary<string, string> GameNames { get; set; } = new Dictionary<string, string>();
    }

    public class Profile
    {
        readonly Dictionary<string, string> otps = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly Random random = new Random();

        /// <summary>The OTP last sent for the player's password change, or null when none is waiting.</summary>
        public string Otp(string email)
        {
            lock (otps)
                return otps.TryGetValue(email, out var otp) ? otp : null;
        }

        static List<FeedbackMessage> Sent(Data data, Player p)
        {
            if (!data.Feedback.TryGetValue(p.Email, out var sent))
                data.Feedback[p.Email] = sent = new List<FeedbackMessage>();
            return sent;
        }

        /// <summary>The answer of an API method, or null when it is not one of these.</summary>
        public string Api(Server server, string method, string body)
        {
            var data = server.Data;
            var r = JsonSerializer.Deserialize<ProfileRequest>(body, Data.Json);
            var p = data.Player(r.NickName);
            lock (otps)
                switch (method)
                {
                    case "GetGameList":
                        return Json(new { ObjGameListDetails = data.GameTypes.Select(t => new { GameID = t, GameName = GameLobby.Name(data, t) }) });
                    case "GetProfileData":
                        return Json(new { p.Nickname, p.City, p.Country });
                    case "GetFeedBackList":
                        return Json(new { ObjFeedBackList = Sent(data, p).AsEnumerable().Reverse() });
                    case "SendFeedBack":
                        if (string.IsNullOrWhiteSpace(r.FeedbackType) || string.IsNullOrWhiteSpace(r.Message))
                            return Status("Please choose the kind of feedback and write your message.");
                        Sent(data, p).Add(new FeedbackMessage { FeedbackTypeDetail = r.FeedbackType, Message = r.Message.Trim() });
                        return Status("Successfull");
                    case "ChangePasswordSendOTP":
                        if (string.IsNullOrEmpty(r.MobileNo) || !r.MobileNo.All(char.IsDigit))
                            return Status("Please enter your mobile number.");
                        otps[p.Email] = random.Next(100000, 1000000).ToString(CultureInfo.InvariantCulture);
                        server.Log($"sms -> +{r.MobileNo}: {otps[p.Email]} is your WelmeRa OTP");
                        return Status("The OTP is sent to +" + r.MobileNo + ".");
                    case "ChangePassword":
                        if (!otps.TryGetValue(p.Email, out var otp) || otp != r.OTP)
                            return Status("Wrong OTP");
                        if (p.Password != r.Password)
                            return Status("Wrong password");
                        if (string.IsNullOrEmpty(r.NewPassword))
                            return Status("Please enter the new password.");
                        otps.Remove(p.Email);
                        p.Password = r.NewPassword;
                        return Status("Successfull");
                    default:
                        return null;
                }
        }
    }
}
