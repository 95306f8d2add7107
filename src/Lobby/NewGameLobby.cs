/*
 * Builds the cell used for each row of the lobby's table list: a grid of four columns and two rows
 * over a translucent background. Each piece binds to a property of the row's data item (table
 * name, flag icons, blinds, players per flop, average pot, min/max, player counts), while the icon
 * images bind to static sources on AnimationCLS. The name's text colour runs through a converter
 * that is looked up by resource key, first on the parentValues elements and then on the
 * application. The finished grid becomes the view of a RippleViewCell, returned as object.
 */
using System;
using Xamarin.Forms;
using WelmeRa.NativeControls;
using WelmeRa.UtilityClasses;

namespace WelmeRa.Views.Lobby {
	public partial class NewGameLobby : ContentPage, IDisposable {
		private sealed partial class ListTemplateLoader {
			/// <summary>
			/// Creates a new, independent set of controls on every call, so each row gets its own
			/// cell; nothing is cached between calls.
			/// </summary>
			internal object LoadDataTemplate ()
			{
				var grid = new Grid { RowSpacing = 1.0, ColumnSpacing = 0.0 };
				// Star widths 39:28:18:15 add up to 100, so each column takes that percentage of
				// the row. For example, a 400-wide row splits into 156, 112, 72 and 60, with no
				// column spacing taken out.
				grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (39, GridUnitType.Star) });
				grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (28, GridUnitType.Star) });
				grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (18, GridUnitType.Star) });
				grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (15, GridUnitType.Star) });
				// Two fixed rows of 30 with a RowSpacing of 1 make every cell 61 units tall,
				// whatever its content.
				grid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (30) });
				grid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (30) });

				var backgroundImage = new Image {
					Opacity = 0.5,
					Aspect = Aspect.Fill,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand
				};
				// The background spans all four columns and both rows. It is added to Children
				// first, so every later child draws on top of it.
				Grid.SetColumn (backgroundImage, 0);
				Grid.SetRow (backgroundImage, 0);
				Grid.SetRowSpan (backgroundImage, 2);
				Grid.SetColumnSpan (backgroundImage, 4);
				// A "." path with an explicit source binds to the source object itself, so every
				// row shows AnimationCLS.newrowbg regardless of the row's data item.
				backgroundImage.SetBinding (Image.SourceProperty, new Binding (".", source: AnimationCLS.newrowbg));
				grid.Children.Add (backgroundImage);

				var tableNameLabel = new Label {
					LineBreakMode = LineBreakMode.TailTruncation,
					FontSize = 14,
					VerticalOptions = LayoutOptions.Center,
					Margin = new Thickness (5, 5, 0, 0)
				};
				Grid.SetRow (tableNameLabel, 0);
				Grid.SetColumn (tableNameLabel, 0);
				tableNameLabel.SetBinding (Label.TextProperty, new Binding ("TableName"));
				// The first element in parentValues whose Resources hold "TableNameColor" wins.
				// Application resources are consulted only if none of them has it.
				object tableNameColor = null;
				foreach (var parent in parentValues) {
					if (parent is VisualElement element && element.Resources.TryGetValue ("TableNameColor", out tableNameColor))
						break;
				}
				if (tableNameColor == null)
					Application.Current?.Resources.TryGetValue ("TableNameColor", out tableNameColor);
				// If the key is found nowhere, or its value is not an IValueConverter, the
				// converter is null and ColorCode reaches TextColor unconverted.
				tableNameLabel.SetBinding (Label.TextColorProperty, new Binding ("ColorCode", converter: tableNameColor as IValueConverter));
				grid.Children.Add (tableNameLabel);

				// The negative top margin pulls the flag row 5 units up toward the table name
				// above it.
				var flagsLayout = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					Spacing = 3.0,
					Margin = new Thickness (5, -5, 0, 5),
					FlowDirection = FlowDirection.MatchParent
				};
				Grid.SetRow (flagsLayout, 1);
				Grid.SetColumn (flagsLayout, 0);

				var gameTypeImage = new Image {
					WidthRequest = 35.0,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center,
					Margin = new Thickness (2, 0, 0, 0)
				};
				// The game-type icon is the only image in the flag row whose source comes from the
				// row's data item rather than from AnimationCLS.
				gameTypeImage.SetBinding (Image.SourceProperty, new Binding ("ShowGameType"));
				flagsLayout.Children.Add (gameTypeImage);

				var badBeatImage = new Image {
					WidthRequest = 15.0,
					HeightRequest = 15.0,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center
				};
				badBeatImage.SetBinding (Image.SourceProperty, new Binding (".", source: AnimationCLS.Image_Badbeat));
				// Each flag icon has a fixed image and appears only while its bound property is
				// true. Hidden children take no space in the StackLayout, so the visible icons
				// pack together from the left.
				badBeatImage.SetBinding (VisualElement.IsVisibleProperty, new Binding ("IsBadBeatJackpot"));
				flagsLayout.Children.Add (badBeatImage);

				var privateImage = new Image {
					WidthRequest = 15.0,
					HeightRequest = 15.0,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center
				};
				privateImage.SetBinding (Image.SourceProperty, new Binding (".", source: AnimationCLS.Image_Private));
				privateImage.SetBinding (VisualElement.IsVisibleProperty, new Binding ("IsPassword"));
				flagsLayout.Children.Add (privateImage);

				var anonymousImage = new Image {
					WidthRequest = 15.0,
					HeightRequest = 15.0,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center
				};
				anonymousImage.SetBinding (Image.SourceProperty, new Binding (".", source: AnimationCLS.Image_Anonymous));
				anonymousImage.SetBinding (VisualElement.IsVisibleProperty, new Binding ("IsAnonymous"));
				flagsLayout.Children.Add (anonymousImage);

				var runItTwiceImage = new Image {
					WidthRequest = 15.0,
					HeightRequest = 15.0,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center
				};
				runItTwiceImage.SetBinding (Image.SourceProperty, new Binding (".", source: AnimationCLS.Image_Runittwice));
				runItTwiceImage.SetBinding (VisualElement.IsVisibleProperty, new Binding ("IsRITTable"));
				flagsLayout.Children.Add (runItTwiceImage);

				var fastImage = new Image {
					WidthRequest = 15.0,
					HeightRequest = 15.0,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center
				};
				fastImage.SetBinding (Image.SourceProperty, new Binding (".", source: AnimationCLS.Image_Fast));
				fastImage.SetBinding (VisualElement.IsVisibleProperty, new Binding ("IsFast"));
				flagsLayout.Children.Add (fastImage);

				var turboImage = new Image {
					WidthRequest = 15.0,
					HeightRequest = 15.0,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center
				};
				turboImage.SetBinding (Image.SourceProperty, new Binding (".", source: AnimationCLS.Image_Turbo));
				turboImage.SetBinding (VisualElement.IsVisibleProperty, new Binding ("IsTourbo"));
				flagsLayout.Children.Add (turboImage);

				var fiveCardImage = new Image {
					WidthRequest = 15.0,
					HeightRequest = 15.0,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center
				};
				fiveCardImage.SetBinding (Image.SourceProperty, new Binding (".", source: AnimationCLS.Image_5Card));
				fiveCardImage.SetBinding (VisualElement.IsVisibleProperty, new Binding ("Is5Card"));
				flagsLayout.Children.Add (fiveCardImage);

				var waitingImage = new Image {
					WidthRequest = 15.0,
					HeightRequest = 15.0,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center
				};
				// The waiting icon has no visibility binding, so it always shows, followed by the
				// WaitingPlrs text.
				waitingImage.SetBinding (Image.SourceProperty, new Binding (".", source: AnimationCLS.Image_Waiting));
				flagsLayout.Children.Add (waitingImage);

				var waitingPlayersLabel = new Label {
					TextColor = Color.FromHex ("#9DB7D7"),
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					Margin = new Thickness (0, 0, 0, 0)
				};
				waitingPlayersLabel.SetBinding (Label.TextProperty, new Binding ("WaitingPlrs"));
				flagsLayout.Children.Add (waitingPlayersLabel);
				grid.Children.Add (flagsLayout);

				// Icon and label share the cell at column 1, row 0. The 15-wide icon sits at the
				// start and the label is offset past it.
				var blindsImage = new Image {
					WidthRequest = 15.0,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					Margin = new Thickness (0, 5, 0, -5)
				};
				Grid.SetColumn (blindsImage, 1);
				Grid.SetRow (blindsImage, 0);
				blindsImage.SetBinding (Image.SourceProperty, new Binding (".", source: AnimationCLS.Image_Blinds));
				grid.Children.Add (blindsImage);

				// A left margin of 17 paired with a right margin of −17 moves the text 17 units
				// right without narrowing it, clearing the 15-wide icon. The 5/−5 vertical pair
				// shifts it down 5 to match the icon's margin.
				var blindsLabel = new Label {
					FontSize = 11,
					TextColor = Color.White,
					HorizontalTextAlignment = TextAlignment.Start,
					VerticalTextAlignment = TextAlignment.Center,
					Margin = new Thickness (17, 5, -17, -5)
				};
				Grid.SetColumn (blindsLabel, 1);
				Grid.SetRow (blindsLabel, 0);
				// For a numeric value, "{0:F2}" always shows two decimals; for example, 0.5
				// becomes "0.50" and 2 becomes "2.00".
				blindsLabel.SetBinding (Label.TextProperty, new Binding ("Blinds", stringFormat: "{0:F2}"));
				grid.Children.Add (blindsLabel);

				var preflopImage = new Image {
					WidthRequest = 15.0,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					Margin = new Thickness (0, 5, 0, -5)
				};
				Grid.SetColumn (preflopImage, 2);
				Grid.SetRow (preflopImage, 0);
				preflopImage.SetBinding (Image.SourceProperty, new Binding (".", source: AnimationCLS.Image_Preflop));
				grid.Children.Add (preflopImage);

				var playersPerFlopLabel = new Label {
					FontSize = 11,
					TextColor = Color.White,
					HorizontalTextAlignment = TextAlignment.Start,
					VerticalTextAlignment = TextAlignment.Center,
					Margin = new Thickness (17, 5, -17, -5)
				};
				Grid.SetColumn (playersPerFlopLabel, 2);
				Grid.SetRow (playersPerFlopLabel, 0);
				playersPerFlopLabel.SetBinding (Label.TextProperty, new Binding ("PlrPerFlp"));
				grid.Children.Add (playersPerFlopLabel);

				// Scale 0.9 draws the icon at 90% size without changing the space layout reserves
				// for it. The row-1 margins (−5 top, 5 bottom) lift it 5 units, mirroring the
				// row-0 items' downward shift.
				var avgPotImage = new Image {
					WidthRequest = 15.0,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					Scale = 0.9,
					Margin = new Thickness (0, -5, 0, 5)
				};
				Grid.SetColumn (avgPotImage, 2);
				Grid.SetRow (avgPotImage, 1);
				avgPotImage.SetBinding (Image.SourceProperty, new Binding (".", source: AnimationCLS.Image_AvgPot));
				grid.Children.Add (avgPotImage);

				// Uses the same 17/−17 horizontal offset as the other labels, with the vertical
				// pair reversed to follow its icon upward.
				var avgPotLabel = new Label {
					FontSize = 11,
					TextColor = Color.White,
					HorizontalTextAlignment = TextAlignment.Start,
					VerticalTextAlignment = TextAlignment.Center,
					Margin = new Thickness (17, -5, -17, 5)
				};
				Grid.SetColumn (avgPotLabel, 2);
				Grid.SetRow (avgPotLabel, 1);
				avgPotLabel.SetBinding (Label.TextProperty, new Binding ("AvgPot"));
				grid.Children.Add (avgPotLabel);

				var minMaxImage = new Image {
					WidthRequest = 15.0,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					Margin = new Thickness (0, -5, 0, 5)
				};
				// Min/max sits below the blinds in column 1, row 1. Grid placement comes from the
				// attached properties, not from the order children are added.
				Grid.SetColumn (minMaxImage, 1);
				Grid.SetRow (minMaxImage, 1);
				minMaxImage.SetBinding (Image.SourceProperty, new Binding (".", source: AnimationCLS.Image_MinMax));
				grid.Children.Add (minMaxImage);

				var minMaxLabel = new Label {
					FontSize = 11,
					TextColor = Color.White,
					HorizontalTextAlignment = TextAlignment.Start,
					VerticalTextAlignment = TextAlignment.Center,
					Margin = new Thickness (17, -5, -17, 5)
				};
				Grid.SetColumn (minMaxLabel, 1);
				Grid.SetRow (minMaxLabel, 1);
				minMaxLabel.SetBinding (Label.TextProperty, new Binding ("MinMax"));
				grid.Children.Add (minMaxLabel);

				// The bar fills column 3 across both rows. Its maximum comes from Maxplayers and
				// its fill from AvlPlayers.
				var playersProgressBar = new NativeProgressbar ();
				Grid.SetRow (playersProgressBar, 0);
				Grid.SetRowSpan (playersProgressBar, 2);
				Grid.SetColumn (playersProgressBar, 3);
				playersProgressBar.SetBinding (NativeProgressbar.MaxValueProperty, new Binding ("Maxplayers"));
				playersProgressBar.SetBinding (NativeProgressbar.ProgressValueProperty, new Binding ("AvlPlayers"));
				grid.Children.Add (playersProgressBar);

				// The count label shares the progress bar's cell and is added after it, so it
				// draws on top of the bar.
				var totalPlayersLabel = new Label ();
				Grid.SetRow (totalPlayersLabel, 0);
				Grid.SetRowSpan (totalPlayersLabel, 2);
				Grid.SetColumn (totalPlayersLabel, 3);
				totalPlayersLabel.SetBinding (Label.TextProperty, new Binding ("TotalPlayers"));
				// SetDynamicResource looks the style up by key. It re-applies if that resource
				// changes later, and sets nothing while the key is absent.
				totalPlayersLabel.SetDynamicResource (VisualElement.StyleProperty, "LobbyTableStatuslabelStyle");
				grid.Children.Add (totalPlayersLabel);

				// The grid becomes the cell's view, and the method returns the cell as object
				// rather than as the grid.
				var cell = new RippleViewCell ();
				cell.View = grid;
				return cell;
			}
		}
	}
}
