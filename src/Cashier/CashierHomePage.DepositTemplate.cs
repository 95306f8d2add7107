/*
 * Handlers and a row template for the cashier page. Closing the verification popup re-runs tab
 * setup only once the email is verified. Closing the withdrawal confirmation puts every withdrawal
 * field on the view model back to its starting value. The transaction template builds one
 * two-column grid per row and looks up its converter and colour through FindTemplateResource. Both
 * handlers log exceptions with TraceLog and do not rethrow them.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

using Newtonsoft.Json;

using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;

using Xamarin.Forms;

using Xamarin.Forms.Xaml;
using WelmeRa.LanguageHelpers;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.CommanPages;

namespace WelmeRa.Views.Cashier
{
    public partial class CashierHomePage : ContentPage
    {
		private async Task PopupCloseCommand()
		{
			try
			{
				// If the email is still unverified, the handler does nothing and the tabs stay as
				// they are.
				if (App.objMainUserViewModel.IsEmailVerified)
				{										
					SetTabs(BindEmailFromTab);
				}
			}
			catch (Exception ex)
			{
				ModCommon.TraceLog("Error Cashier-PopupCloseCommand " + ex.Message);
			}
		}	
		
		private async Task WithdrawConfirmation_PopupClose()
		{
			try
			{
				vm.WithdrawAmount = string.Empty;
				vm.Password = string.Empty;
				// Bank name and account number get placeholder display text, not empty strings, so
				// the selector still shows a prompt.
				vm.SavedBankName = "Select Bank";
				vm.SavedAccountNumber = "***************";
				vm.WithdrawAcctNo = string.Empty;
				vm.BankAccountNumber = string.Empty;
				vm.BankAccountName = string.Empty;
				vm.WithdrawIFSCCode = string.Empty;
				vm.WithdrawMsg = string.Empty;
				vm.IsShowWithdrawMsg = false;
				vm.IsShowLoadrPage = false;
			}
			catch (Exception ex)
			{
				ModCommon.TraceLog("Error Cashier-WithdrawConfirmation_PopupClose " + ex.Message);
			}
		}

		private DataTemplate CreateTransactionTemplate()
		{
			return new DataTemplate(() =>
			{
				// The RGBA components are on a 0–1 scale, and alpha 1 makes the colour opaque.
				var textColor = new Color(0.1725490242242813, 0.1764705926179886, 0.18039216101169586, 1.0);

				var grid = new Grid { Margin = new Thickness(5) };
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

				var amountLabel = new Label
				{
					TextColor = textColor,
					FontSize = 12,
					Margin = new Thickness(20, 0, 0, 0)
				};
				// The "0,0" format groups thousands and pads to at least two digits. So 12345
				// shows as "₮ 12,345" and 5 shows as "₮ 05".
				amountLabel.SetBinding(Label.TextProperty, new Binding("Amount", stringFormat: "₮ {0:0,0}"));
				Grid.SetRow(amountLabel, 0);
				Grid.SetColumn(amountLabel, 0);
				grid.Children.Add(amountLabel);

				var dateLabel = new Label
				{
					FontSize = 12,
					TextColor = textColor
				};
				// The converter runs first and the format is applied to its result. The colon is
				// escaped so that it prints as a literal.
				dateLabel.SetBinding(Label.TextProperty, new Binding("TransDate",
					converter: (IValueConverter)FindTemplateResource("utcdateTimeToDateConverter"),
					stringFormat: "{0:MMM dd, yyyy - hh\\:mm tt}"));
				Grid.SetColumn(dateLabel, 1);
				grid.Children.Add(dateLabel);

				var separator = new BoxView
				{
					HeightRequest = 1,
					BackgroundColor = (Color)FindTemplateResource("DarkBackgroundColor"),
					VerticalOptions = LayoutOptions.End
				};
				// The separator has no row set, so it shares row 0 with the labels and is pinned
				// to its bottom edge across both columns.
				Grid.SetColumnSpan(separator, 2);
				grid.Children.Add(separator);

				return grid;
			});
		}

		private object FindTemplateResource(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
			{
				return value;
			}
			// Falls back to application-wide resources when the page does not define the key. The
			// indexer throws if the key is missing there too.
			return Application.Current.Resources[key];
		}
	}
}
