// The cashier's web calls, answered from the player's data, and the payment gateways' pages
// (a billing stand-in: a payment is refused unless a test's own call approves it).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.Json;

namespace GameServer
{
    public class CashierRequest
    {
        public int SkinId { get; set; }
        public string NickName { get; set; }
        public double Amount { get; set; }
        public string BankName { get; set; }
        public string AccountNo { get; set; }
        public string AccountName { get; set; }
        public string Password { get; set; }
        public string OpponentPlayerName { get; set; }
        public string Comments { get; set; }
        public string PANCardNumber { get; set; }
        public string AdharCardNumber { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Document1 { get; set; }
        public string Document2 { get; set; }
        public string RequestId { get; set; }
        public string TransactionId { get; set; }
        public string OrderId { get; set; }
        public string TxnId { get; set; }
        public string hash { get; set; }
    }

    public class Cashier
    {
        class Order
        {
            public string Email, TxnId, Hash;
            public double Amount;
            public bool Paid;
        }

        readonly Server server;
        readonly Dictionary<string, Order> orders = new Dictionary<string, Order>();
        int approvals, serial = 1000;

        public Cashier(Server server) => this.server = server;

        /// <summary>Only a test calls this: the next payment on a gateway page goes through.</summary>
        public void ApproveNextPayment()
        {
            lock (server.Gate)
                approvals++;
        }

        internal static string Json(object value) => JsonSerializer.Serialize(value);

        internal static string Status(string status, string reference = "") => Json(new { STATUS = status, REFERENCE = reference });

        string Next(string prefix) => prefix + (++serial).ToString(CultureInfo.InvariantCulture);

        /// <summary>The answer of an API method, or null when it is not the cashier's.</summary>
        public string Api(string method, string body)
        {
            var r = JsonSerializer.Deserialize<CashierRequest>(body, Data.Json);
            var p = server.Data.Player(r.NickName);
            switch (method)
            {
                case "GetBankList":
                    return Json(server.Data.Banks);
                case "GetBankDetails":
                    return Json(new { p.BankStatus, p.KYCStatus, objdetails = p.SavedBanks });
                case "GetTransactionHistory":
                    return Json(p.Transactions.OrderByDescending(t => t.TransDate));
                case "GetPendingWithdrawRequest":
                    return Json(new { ObjPendingTransactions = p.PendingWithdrawals });
                case "GetPlayerWithdrawAccountDetials":
                    var saved = p.SavedBanks.FirstOrDefault(b => b.BankName == r.BankName);
                    return Json(saved == null ? "" : saved.AccountNo + "|" + saved.AccountName);
                case "GetPaymentgatewayNotes":
                    return Json(server.Data.PaymentGatewayNotes);
                case "CheckWithdrawCriteria":
                    var refusal = WithdrawRefusal(p, r);
                    if (refusal != null)
                        return Json(new { STATUS = refusal });
                    return Json(new
                    {
                        STATUS = "OK",
                        ObjWithdrawData = new[]
                        {
                            new { DisplayKey = "Amount", DisplayValue = r.Amount.ToString("n2", CultureInfo.InvariantCulture) },
                            new { DisplayKey = "Bank", DisplayValue = r.BankName },
                            new { DisplayKey = "Account", DisplayValue = r.AccountNo + " " + r.AccountName },
                            new { DisplayKey = "Balance after", DisplayValue = (p.Chips - r.Amount).ToString("n2", CultureInfo.InvariantCulture) }
                        }
                    });
                case "WithdrawRequest":
                    refusal = WithdrawRefusal(p, r);
                    if (refusal != null)
                        return Status(refusal);
                    var withdrawal = new PendingWithdrawal { RequestId = Next("R"), TransId = Next("W"), WithdrawDate = DateTime.UtcNow, Amount = r.Amount, Status = "Pending" };
                    p.PendingWithdrawals.Add(withdrawal);
                    p.Chips -= r.Amount;
                    p.Transactions.Add(new Transaction { TransDate = withdrawal.WithdrawDate, Amount = r.Amount, TransMode = "W" });
                    return Status("Successfull", withdrawal.TransId);
                case "CancelPendingRequest":
                    var pending = p?.PendingWithdrawals.FirstOrDefault(w => w.RequestId == r.RequestId && w.TransId == r.TransactionId);
                    if (pending == null)
                        return "null";
                    p.PendingWithdrawals.Remove(pending);
                    p.Chips += pending.Amount;
                    p.Transactions.Add(new Transaction { TransDate = DateTime.UtcNow, Amount = pending.Amount, TransMode = "C" });
                    return "{}";
                case "PlayerToPlayerTransfer":
                    var to = server.Data.Players.FirstOrDefault(o => string.Equals(o.Nickname, r.OpponentPlayerName?.Trim(), StringComparison.OrdinalIgnoreCase)) ?? server.Data.Player(r.OpponentPlayerName);
                    if (to == null || to == p)
                        return Status("No such player ", r.OpponentPlayerName);
                    if (r.Amount <= 0 || r.Amount > p.Chips)
                        return Status("Not enough chips for ", r.Amount.ToString(CultureInfo.InvariantCulture));
                    p.Chips -= r.Amount;
                    to.Chips += r.Amount;
                    var now = DateTime.UtcNow;
                    p.Transactions.Add(new Transaction { TransDate = now, Amount = -r.Amount, TransMode = "T" });
                    to.Transactions.Add(new Transaction { TransDate = now, Amount = r.Amount, TransMode = "T" });
                    return Status("Succesfull", Next("P"));
                case "UploadKYCDocument":
                    if (new[] { r.PANCardNumber, r.AdharCardNumber, r.FirstName, r.LastName }.Any(string.IsNullOrWhiteSpace))
                        return Status("Please fill in the card numbers and your name.");
                    if (!IsPicture(r.Document1) || !IsPicture(r.Document2))
                        return Status("Please send a picture of each card.");
                    p.KYCStatus = "Pending";
                    return Status("Successfull", Next("K"));
                case "UpdateTransaction":
                    if (!orders.TryGetValue(r.OrderId ?? "", out var order) || order.TxnId != r.TxnId || order.Hash != r.hash)
                        return "null";
                    if (!order.Paid)
                    {
                        order.Paid = true;
                        var payer = server.Data.Player(order.Email);
                        payer.Chips += order.Amount;
                        payer.Transactions.Add(new Transaction { TransDate = DateTime.UtcNow, Amount = order.Amount, TransMode = "D" });
                    }
                    return Json(new { OrderId = r.OrderId, NickName = order.Email, order.Amount });
                default:
                    return null;
            }
        }

        string WithdrawRefusal(Player p, CashierRequest r)
        {
            if (p.Password != r.Password)
                return "Wrong password";
            if (!p.SavedBanks.Any(b => b.BankName == r.BankName))
                return "Please select a saved bank";
            if (string.IsNullOrWhiteSpace(r.AccountNo) || string.IsNullOrWhiteSpace(r.AccountName))
                return "Please enter the account number and holder";
            if (r.Amount < server.Data.WithdrawMinimum)
                return "The least you can withdraw is " + server.Data.WithdrawMinimum.ToString(CultureInfo.InvariantCulture);
            if (r.Amount > p.Chips)
                return "Not enough chips";
            return null;
        }

        static bool IsPicture(string base64)
        {
            try
            {
                return !string.IsNullOrEmpty(base64) && Convert.FromBase64String(base64).Length > 0;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// A gateway's payment page for /payment/{gateway}.asp?order=&amp;amount=&amp;email=. Its script hands the
        /// app the result through invokeCSharpAction: unpaid, unless a test has approved the payment.
        /// </summary>
        public string PaymentPage(string gateway, string orderId, string amountText, string email)
        {
            var amount = double.Parse(amountText, CultureInfo.InvariantCulture);
            string Call(string text) => $"invokeCSharpAction('{text}');";
            string script;
            if (approvals > 0 && server.Data.Player(email) != null)
            {
                approvals--;
                var order = new Order { Email = email, Amount = amount, TxnId = Next("TXN"), Hash = Guid.NewGuid().ToString("N") };
                orders[orderId] = order;
                script = Call($"TransID|{order.TxnId}|{orderId}|{order.Hash}") + Call($"success|{orderId}|{Next("PAY")}|{amountText}|{gateway}|Payment successful");
            }
            else
                script = Call($"failure|{orderId}|-|{amountText}|{gateway}|Payment was not completed");
            return $"<html><head><title>{WebUtility.HtmlEncode(gateway)}</title></head><body><p>{WebUtility.HtmlEncode(gateway)}: ₮ {WebUtility.HtmlEncode(amountText)}</p><script>{script}</script></body></html>";
        }
    }
}
