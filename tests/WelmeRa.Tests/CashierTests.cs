/*
 * End-to-end tests of the cashier tabs against the test game server. Each test opens its own
 * harness, logs a player in, closes the notifications popup and switches to the cashier tab. It
 * then taps and types as a finger would and checks both the screen dump and the player's data on
 * the server. Expected balances are worked from the starting figures, such as 2500.5 chips for the
 * real-money player. Tests run one at a time because the harness turns off xUnit parallelization.
 */
using System;
using System.IO;
using System.Linq;
using WelmeRa.NativeControls;
using Xunit;

namespace WelmeRa.Tests
{
    public class CashierTests
    {
        /// <summary>
        /// The harness is returned still open: the caller owns it and disposes it with using.
        /// Waiting for the "[4] Cashier" tab keeps Tab(4) from running before the lobby's tab bar
        /// exists.
        /// </summary>
        static AppHarness OpenCashier(string email = "bold@welmera.test", string password = "Bold#2024")
        {
            var h = new AppHarness();
            h.Login(email, password);
            h.CloseNotifications();
            Assert.True(h.Phone.WaitFor("[4] Cashier"), h.Phone.Screen());
            h.Phone.Tab(4);
            Assert.True(h.Phone.WaitFor("#TabTitle \"DASHBOARD\""), h.Phone.Screen());
            return h;
        }

        /// <summary>
        /// Tab label names and the titles they bring up differ, e.g. lblKYC gives "REDEEEM".
        /// Waiting for the title makes the next taps land on the new tab's controls.
        /// </summary>
        static void Tab(AppHarness h, string tab, string title)
        {
            h.Tap(tab);
            Assert.True(h.Phone.WaitFor($"#TabTitle \"{title}\""), h.Phone.Screen());
        }

        [Fact]
        public void EachTabShowsItsData()
        {
            using (var h = OpenCashier())
            {
                // The n2 format uses the process's culture, so 2500.5 is expected with two
                // decimals and that culture's separators.
                Assert.True(h.Phone.WaitFor($"Cash: ₮ {2500.5:n2}"), h.Phone.Screen());
                // The dashboard follows the balance: the lobby's next CREDITINFO (its timer's, sent at once here) shows it.
                lock (h.Server.Gate)
                    h.Server.Data.Player("bold@welmera.test").Chips = 1234;
                // The balance is set first, under Server.Gate, so this CREDITINFO reply carries
                // 1234; the send runs on the app's UI thread through Phone.Ui.
                h.Phone.Ui.Invoke(() => App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute("CREDITINFO\n"));
                Assert.True(h.Phone.WaitFor($"Cash: ₮ {1234:n2}"), h.Phone.Screen());
                // Total is read without waiting because it arrives in the same update as the cash.
                Assert.Contains($"Total: ₮ {1234:n2}", h.Phone.Screen());
                Assert.True(h.Phone.WaitFor("\"Withdraw\""), h.Phone.Screen());
                Tab(h, "lblDeposit", "DEPOSIT");
                Assert.True(h.Phone.WaitFor($"₮ {1500:0,0}"), h.Phone.Screen());
                Tab(h, "lblWithdraw", "WITHDRAW");
                Assert.True(h.Phone.WaitFor("Pending requests"), h.Phone.Screen());
                Tab(h, "lblKYC", "REDEEEM");
                Assert.True(h.Phone.WaitFor("KYC documents: Not submitted"), h.Phone.Screen());
                Tab(h, "lblBankDetails", "REFILL PLAY MONEY");
                h.Tap("TextSelectBnkName");
                Assert.True(h.Phone.WaitFor("== BankListPopup"), h.Phone.Screen());
                // Row 1 picks the second saved bank, whose details come from this player's data on
                // the server.
                h.Phone.Row("BankListView", 1);
                Assert.True(h.Phone.WaitFor("Account number: 1102887"), h.Phone.Screen());
                Assert.Contains("Bank: Golomt Bank", h.Phone.Screen());
                Tab(h, "lblAddBank", "PLAYER TO PLAYER TRANSFER");
            }
        }

        /// <summary>
        /// Leaves the app on the payment gateway web view with 500 entered for the bank in row 2.
        /// Whether the payment succeeds depends on the server, so callers set that up before
        /// calling. Index 1 taps the second element found for "Deposit".
        /// </summary>
        static void Deposit(AppHarness h)
        {
            Tab(h, "lblDeposit", "DEPOSIT");
            h.Tap("PayUMoney");
            h.Tap("Select Bank");
            Assert.True(h.Phone.WaitFor("== BankListPopup"), h.Phone.Screen());
            h.Phone.Row("BankListView", 2);
            Assert.True(h.Phone.WaitFor("\"Trade and Development Bank\""), h.Phone.Screen());
            h.Phone.Type("Deposit amount", "500");
            h.Tap("Deposit", 1);
            Assert.True(h.Phone.WaitFor("== PaymentGatewayWebView"), h.Phone.Screen());
        }

        [Fact]
        public void UnpaidDepositShowsTheFailureAndBackLeavesThePayment()
        {
            using (var h = OpenCashier())
            {
                // Without ApproveNextPayment the gateway reports a failure. Going back then asks
                // for confirmation, and the chips stay at the starting 2500.5.
                Deposit(h);
                Assert.True(h.Phone.WaitFor("Payment was not completed"), h.Phone.Screen());
                Assert.Contains("\": failure\"", h.Phone.Screen());
                h.Phone.Back();
                Assert.True(h.Phone.WaitFor("== ClosePaymentGatewayPopup"), h.Phone.Screen());
                h.Tap("BtnYes");
                Assert.True(h.Phone.WaitFor("#TabTitle \"DEPOSIT\""), h.Phone.Screen());
                Assert.Equal(2500.5, h.Server.Data.Player("bold@welmera.test").Chips);
            }
        }

        [Fact]
        public void ApprovedDepositIsPaidCreditedAndReferenced()
        {
            using (var h = OpenCashier())
            {
                // Set before Deposit so that this payment is approved.
                h.Server.Cashier.ApproveNextPayment();
                Deposit(h);
                Assert.True(h.Phone.WaitFor("Payment successful"), h.Phone.Screen());
                // 2500.5 + 500 = 3000.5. The value is polled because the credit may reach the
                // server data after the success text shows.
                Assert.True(h.Phone.WaitFor(_ => h.Server.Data.Player("bold@welmera.test").Chips == 3000.5));
                Assert.Equal("D", h.Server.Data.Player("bold@welmera.test").Transactions.Last().TransMode);
                h.Tap("ImgClosePage");
                Assert.True(h.Phone.WaitFor("#TabTitle \"DASHBOARD\""), h.Phone.Screen());
                // Only the ORD prefix of the reference is checked, since the rest is not fixed.
                Assert.True(h.Phone.WaitFor(_ => h.Phone.Toasts.Any(t => t.StartsWith("Deposit done successfully with ReferenceId ORD"))));
            }
        }

        [Fact]
        public void WithdrawToASavedBankIsRefusedThenConfirmedAndDone()
        {
            using (var h = OpenCashier())
            {
                Tab(h, "lblWithdraw", "WITHDRAW");
                h.Tap("LblWBank");
                Assert.True(h.Phone.WaitFor("== BankListForWithdrawPopup"), h.Phone.Screen());
                // Row 0 is a saved bank: choosing it fills the account number and disables the
                // field.
                h.Phone.Row("BankListView", 0);
                Assert.True(h.Phone.WaitFor("#txtAccountNumber \"5001234567\""), h.Phone.Screen());
                Assert.False(((Xamarin.Forms.VisualElement)h.Phone.Find("txtAccountNumber")).IsEnabled);
                h.Phone.Type("lblEnterAmount", "400");
                h.Phone.Type("Password", "wrong");
                h.Tap("BtnWithdrawMoney");
                Assert.True(h.Phone.WaitFor(_ => h.Phone.Toasts.Contains("Withdraw failed " + Environment.NewLine + "Wrong password")));
                h.Phone.Type("Password", "Bold#2024");
                h.Tap("BtnWithdrawMoney");
                Assert.True(h.Phone.WaitFor("== WithdrawConfirmPopup"), h.Phone.Screen());
                Assert.Contains("Balance after", h.Phone.Screen());
                h.Tap("ImgConfirm");
                Assert.True(h.Phone.WaitFor(_ => h.Phone.Toasts.Contains("Withdraw done successfully with ReferenceId W1002")), string.Join("|", h.Phone.Toasts));
                var bold = h.Server.Data.Player("bold@welmera.test");
                // 2500.5 − 400 = 2100.5. Two pending entries mean the player's one earlier
                // request, the one the cancel test removes, sits beside this one.
                Assert.Equal(2100.5, bold.Chips);
                Assert.Equal(2, bold.PendingWithdrawals.Count);
                // After success the form is cleared, and the empty fields show their placeholders
                // in brackets in the screen dump.
                Assert.True(h.Phone.WaitFor("#lblEnterAmount \"[Withdraw amount]\""), h.Phone.Screen());
                Assert.Contains("#txtAccountNumber \"[Account number]\"", h.Phone.Screen());
            }
        }

        [Fact]
        public void PendingWithdrawalIsCancelledThroughTheConfirmation()
        {
            using (var h = OpenCashier())
            {
                Tab(h, "lblWithdraw", "WITHDRAW");
                h.Tap("Pending requests");
                Assert.True(h.Phone.WaitFor("== CancelWithdrawRequest"), h.Phone.Screen());
                Assert.Contains("\"Pending\"", h.Phone.Screen());
                h.Tap("Icon_CancelPendingReq.png");
                Assert.True(h.Phone.WaitFor("== ConfirmationPage"), h.Phone.Screen());
                h.Tap("ImgYes");
                Assert.True(h.Phone.WaitFor(_ => h.Phone.Toasts.Contains("Withdrawal Request cancelled.")));
                Assert.True(h.Phone.WaitFor("Withdrawals reach your bank within 24 hours of the request."), h.Phone.Screen());
                // With no request left, the pending link is gone and the plain note shows instead.
                Assert.DoesNotContain("Pending requests", h.Phone.Screen());
                var bold = h.Server.Data.Player("bold@welmera.test");
                Assert.Empty(bold.PendingWithdrawals);
                // 2800.5 − 2500.5 = 300: cancelling returns the pending amount to the chips.
                Assert.Equal(2800.5, bold.Chips);
            }
        }

        [Fact]
        public void ABankIsAddedUpToThreeAndTheFourthRefused()
        {
            // The two harnesses run one after the other. The first is disposed, stopping its app
            // and server, before the second starts. Bold has room for another bank, so the tap
            // moves on to the next tab.
            using (var h = OpenCashier())
            {
                Tab(h, "lblBankDetails", "REFILL PLAY MONEY");
                h.Tap("LblOnBankDetails");
                Assert.True(h.Phone.WaitFor("#TabTitle \"PLAYER TO PLAYER TRANSFER\""), h.Phone.Screen());
            }
            // Oyun already has three banks, so a toast refuses the tap and the tab stays where it
            // is.
            using (var h = OpenCashier("oyun@welmera.test", "Oyun#2024"))
            {
                Tab(h, "lblBankDetails", "REFILL PLAY MONEY");
                h.Tap("LblOnBankDetails");
                Assert.True(h.Phone.WaitFor(_ => h.Phone.Toasts.Contains("You can add only maximum three banks..")));
                Assert.Contains("#TabTitle \"REFILL PLAY MONEY\"", h.Phone.Screen());
            }
        }

        [Fact]
        public void KycDocumentsAreUploaded()
        {
            var picture = Path.GetTempFileName();
            File.WriteAllBytes(picture, new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 });
            using (var h = OpenCashier())
            {
                try
                {
                    Tab(h, "lblKYC", "REDEEEM");
                    // The button decides by the bank details, which come with the KYC status.
                    Assert.True(h.Phone.WaitFor("KYC documents: Not submitted"), h.Phone.Screen());
                    // The button's action depends on the bank details that arrive with the KYC
                    // status, hence the wait above.
                    h.Tap("KYCButtonLbl");
                    Assert.True(h.Phone.WaitFor("== UploadKYCDocument"), h.Phone.Screen());
                    // Submitting before any picture is added is refused with a toast.
                    h.Tap("Submit");
                    Assert.True(h.Phone.WaitFor(_ => h.Phone.Toasts.Contains("Please add the pictures of both cards.")));
                    // The app's picture picker returns this temp file on each AddFiles tap.
                    ImageCropper.PickedFile = picture;
                    h.Tap("AddFiles");
                    // Two taps add both cards' pictures, after which the AddFiles button is no
                    // longer on the screen.
                    h.Tap("AddFiles");
                    Assert.DoesNotContain("\"AddFiles\"", h.Phone.Screen());
                    h.Phone.Type("PAN card number", "ABCDE1234F");
                    h.Phone.Type("Aadhaar card number", "1234-5678-9012");
                    // The dashes typed into the field are stripped, leaving the twelve digits.
                    Assert.Contains("\"123456789012\"", h.Phone.Screen());
                    h.Phone.Type("First name", "Bold");
                    h.Phone.Type("Last name", "Bat");
                    h.Tap("Submit");
                    Assert.True(h.Phone.WaitFor(_ => h.Phone.Toasts.Contains("Successfull")));
                    Assert.True(h.Phone.WaitFor("#TabTitle \"REDEEEM\""), h.Phone.Screen());
                    Assert.DoesNotContain("== UploadKYCDocument", h.Phone.Screen());
                    Assert.Equal("Pending", h.Server.Data.Player("bold@welmera.test").KYCStatus);
                }
                finally
                {
                    // Reset in finally, before the harness is disposed, so a failed assert leaves
                    // no picked file behind for later tests.
                    ImageCropper.PickedFile = null;
                    File.Delete(picture);
                }
            }
        }

        [Fact]
        public void ChipsAreTransferredToAnotherPlayer()
        {
            using (var h = OpenCashier())
            {
                Tab(h, "lblAddBank", "PLAYER TO PLAYER TRANSFER");
                h.Phone.Type("EntryAccountName", "Nobody");
                // EntryAccountNumber carries the amount, 250 chips. A name the server doesn't know
                // is refused with a toast.
                h.Phone.Type("EntryAccountNumber", "250");
                h.Tap("Lblsave");
                Assert.True(h.Phone.WaitFor(_ => h.Phone.Toasts.Contains("No such player Nobody")));
                h.Phone.Type("EntryAccountName", "OyunTsetseg");
                h.Phone.Type("EntryIFSC", "for the table");
                h.Tap("Lblsave");
                Assert.True(h.Phone.WaitFor(_ => h.Phone.Toasts.Contains("Transaction done successfully with ReferenceId P1001")));
                // After success the form clears back to its [Player] placeholder.
                Assert.True(h.Phone.WaitFor("#EntryAccountName \"[Player]\""), h.Phone.Screen());
                Assert.Equal(2250.5, h.Server.Data.Player("bold@welmera.test").Chips);
                // 2500.5 − 250 = 2250.5 for the sender. The recipient's 8450 means Oyun started
                // with 8200.
                Assert.Equal(8450, h.Server.Data.Player("oyun@welmera.test").Chips);
            }
        }

        [Fact]
        public void PlayMoneyIsRefilled()
        {
            using (var h = OpenCashier())
            {
                Tab(h, "lblBankDetails", "REFILL PLAY MONEY");
                h.Tap("Refill play money");
                Assert.True(h.Phone.WaitFor(_ => h.Phone.Toasts.Contains("Чипс амжилттай дахин ачааллаа")));
                // Polled because the new play-money balance, 10000, reaches the view model after
                // the toast.
                Assert.True(h.Phone.WaitFor(_ => App.objMainUserViewModel.PlayerPlayChip == 10000));
            }
        }

        [Fact]
        public void InfoIconsShowTheDepositAndWithdrawNotes()
        {
            using (var h = OpenCashier())
            {
                Tab(h, "lblDeposit", "DEPOSIT");
                h.Tap("icon_deposit_info");
                Assert.True(h.Phone.WaitFor("#lblDepositNote1 \"Deposits are credited"), h.Phone.Screen());
                // The deposit info lists its own notes and stops short of lblDepositNote9.
                Assert.DoesNotContain("#lblDepositNote9", h.Phone.Screen());
                h.Tap("ImgClosePopup");
                Tab(h, "lblWithdraw", "WITHDRAW");
                h.Tap("icon_withdraw_info");
                Assert.True(h.Phone.WaitFor("#lblDepositNote10 \"Withdrawals go to"), h.Phone.Screen());
                // The trailing space keeps this from matching lblDepositNote10, which the withdraw
                // info does show.
                Assert.DoesNotContain("#lblDepositNote1 ", h.Phone.Screen());
            }
        }
    }
}
