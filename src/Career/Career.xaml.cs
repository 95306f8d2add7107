/*
 * Builds in code the row view for one career entry: a one-row grid with four equal columns of
 * labels bound to StartDate, Sessionid, HandsCount and Balance, wrapped in a NativeViewCell.
 * Converters are looked up by key through FindResource. It searches parentValues first and falls
 * back to the application resources.
 */
using Xamarin.Forms;
using WelmeRa.NativeControls;

namespace WelmeRa.Views.Career
{
	public partial class Career : ContentPage
	{
		private sealed partial class CareerRowTemplateLoader
		{
			/// <summary>
			/// Searched in array order, and the first VisualElement holding the key wins. When
			/// null, only application resources are consulted.
			/// </summary>
			internal object[] parentValues;

			/// <summary>
			/// Each call builds a new cell. The bindings have no Source, so they resolve against
			/// the cell's BindingContext.
			/// </summary>
			internal object LoadDataTemplate()
			{
				var grid = new Grid
				{
					RowSpacing = 0.0,
					ColumnSpacing = 0.0,
					Padding = new Thickness(0.0)
				};
				// Four star widths of 25 split the width equally, so a 400-wide row gives 100 per
				// column.
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35) });

				var startDateLabel = new Label
				{
					TextColor = new Color(1.0, 1.0, 1.0, 1.0),
					HorizontalTextAlignment = TextAlignment.Center,
					VerticalTextAlignment = TextAlignment.Center,
					FontSize = 12
				};
				// If the key is found nowhere, the converter is null and StartDate is shown
				// unconverted.
				startDateLabel.SetBinding(Label.TextProperty, new Binding("StartDate", converter: FindResource("ReportDateAndTime") as IValueConverter, converterParameter: "Date"));
				Grid.SetRow(startDateLabel, 0);
				Grid.SetColumn(startDateLabel, 0);
				grid.Children.Add(startDateLabel);

				var sessionLabel = new Label
				{
					TextColor = new Color(1.0, 1.0, 1.0, 1.0),
					HorizontalTextAlignment = TextAlignment.Center,
					VerticalTextAlignment = TextAlignment.Center,
					FontSize = 12
				};
				sessionLabel.SetBinding(Label.TextProperty, new Binding("Sessionid"));
				Grid.SetRow(sessionLabel, 0);
				Grid.SetColumn(sessionLabel, 1);
				grid.Children.Add(sessionLabel);

				var handsLabel = new Label
				{
					TextColor = new Color(1.0, 1.0, 1.0, 1.0),
					HorizontalTextAlignment = TextAlignment.Center,
					VerticalTextAlignment = TextAlignment.Center,
					FontSize = 14
				};
				handsLabel.SetBinding(Label.TextProperty, new Binding("HandsCount"));
				Grid.SetRow(handsLabel, 0);
				Grid.SetColumn(handsLabel, 2);
				grid.Children.Add(handsLabel);

				var balanceLabel = new Label
				{
					HorizontalTextAlignment = TextAlignment.Center,
					VerticalTextAlignment = TextAlignment.Center,
					FontSize = 12
				};
				// F0 drops decimals with rounding, so 12.6 shows as 13.
				balanceLabel.SetBinding(Label.TextProperty, new Binding("Balance", stringFormat: "{0:F0}"));
				// No fixed TextColor is set here, so the color comes only from this converter.
				balanceLabel.SetBinding(Label.TextColorProperty, new Binding("Balance", converter: FindResource("ReportChipsColor") as IValueConverter));
				Grid.SetRow(balanceLabel, 0);
				Grid.SetColumn(balanceLabel, 3);
				grid.Children.Add(balanceLabel);

				return new NativeViewCell { View = grid };
			}

			private object FindResource(string key)
			{
				if (parentValues != null)
				{
					foreach (var parent in parentValues)
					{
						// Entries that are not VisualElements, or that lack the key, are skipped.
						if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
							return value;
					}
				}
				if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
					return appValue;
				return null;
			}
		}
	}
}
