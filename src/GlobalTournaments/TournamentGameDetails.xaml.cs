/*
 * Builds, in code, the list cell that shows one player's row in a tournament game's details: a
 * five-column, four-row grid with an avatar drawn over a background image and labels bound to the
 * row item's properties. The converters for the avatar source and the name colour are looked up by
 * key through FindResource. FindResource prefers resources on elements in parentValues and falls
 * back to the application's resources. The returned cell carries its own name scope.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using WelmeRa.NativeControls;

namespace WelmeRa.Views.GlobalTournaments {

    public partial class TournamentGameDetails : ContentPage {

        private sealed partial class GameDetailsCellTemplate {

            /// <summary>
            /// Creates a new control tree on every call, so each row gets its own controls, and the
            /// bindings resolve against whatever item becomes the cell's binding context.
            /// </summary>
            internal object LoadDataTemplate() {
                // Shared grey for every secondary label; only the player name gets its colour from
                // a binding instead.
                var secondaryTextColor = Color.FromRgb(173, 175, 174);

                var grid = new Grid {
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    BackgroundColor = Color.FromRgb(33, 33, 33),
                    Margin = new Thickness(0, 4, 0, 4),
                    Padding = new Thickness(0)
                };
                // The star weights sum to 100, so each column gets that percentage of the width:
                // on a 360-unit-wide cell the 38 column is 136.8 units and the 44 column is 158.4.
                // Columns 0 and 4 hold no children.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(38, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(44, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                // Rows have absolute heights totalling 65 units, and the grid's 4-unit top and
                // bottom margins add 8 more around them.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5) });

                var avatarBackground = new Image {
                    StyleId = "BG_PlayerAvatar",
                    Source = "AvatarBg",
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                // Spanning all four rows centres the background vertically across the full 65-unit
                // height.
                Grid.SetRow(avatarBackground, 0);
                Grid.SetRowSpan(avatarBackground, 4);
                Grid.SetColumn(avatarBackground, 1);
                grid.Children.Add(avatarBackground);

                // It sits in the same cell as the background and is added after it, so the profile
                // image is drawn on top.
                var playerAvatar = new NativeProfileImage();
                Grid.SetRow(playerAvatar, 0);
                Grid.SetRowSpan(playerAvatar, 4);
                Grid.SetColumn(playerAvatar, 1);
                // The bound ProfileImageURL passes through the converter found under the
                // SetProfileImage key before it becomes the image source.
                playerAvatar.SetBinding(Image.SourceProperty,
                    new Binding("ProfileImageURL", converter: (IValueConverter)FindResource("SetProfileImage")));
                grid.Children.Add(playerAvatar);

                var playerName = new Label {
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.End,
                    FontSize = 15,
                    Margin = new Thickness(5, 0, 0, 0),
                    LineBreakMode = LineBreakMode.NoWrap
                };
                Grid.SetRow(playerName, 0);
                Grid.SetColumn(playerName, 2);
                // Spans columns 2 and 3 of the top row, so it shares column 3 with the tickets
                // label placed there.
                Grid.SetColumnSpan(playerName, 2);
                playerName.SetBinding(Label.TextProperty, new Binding("Players"));
                // The name colour comes from the item's Chips value through the WinnerTextColor
                // converter, not from a fixed colour.
                playerName.SetBinding(Label.TextColorProperty,
                    new Binding("Chips", converter: (IValueConverter)FindResource("WinnerTextColor")));
                grid.Children.Add(playerName);

                var tickets = new Label {
                    TextColor = secondaryTextColor,
                    FontSize = 11,
                    VerticalTextAlignment = TextAlignment.End,
                    Margin = new Thickness(5, 0, 0, 0),
                    HorizontalTextAlignment = TextAlignment.Start
                };
                Grid.SetRow(tickets, 0);
                Grid.SetColumn(tickets, 3);
                // The stringFormat adds a prefix, so a TicketPayout of 50 shows as "Payout : 50".
                tickets.SetBinding(Label.TextProperty, new Binding("TicketPayout", stringFormat: "Payout : {0}"));
                grid.Children.Add(tickets);

                var gamePlayerRank = new Label {
                    TextColor = secondaryTextColor,
                    FontSize = 11,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    Margin = new Thickness(5, 0, 0, 0)
                };
                Grid.SetRow(gamePlayerRank, 1);
                Grid.SetColumn(gamePlayerRank, 2);
                // Sr is shown as the ranking; for example, an Sr of 3 shows as "Ranking: 3".
                gamePlayerRank.SetBinding(Label.TextProperty, new Binding("Sr", stringFormat: "Ranking: {0}"));
                grid.Children.Add(gamePlayerRank);

                var tableId = new Label {
                    TextColor = secondaryTextColor,
                    FontSize = 11,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    Margin = new Thickness(5, 0, 0, 0)
                };
                Grid.SetRow(tableId, 1);
                Grid.SetColumn(tableId, 3);
                tableId.SetBinding(Label.TextProperty, new Binding("ShowTableId", stringFormat: "Table ID : {0}"));
                grid.Children.Add(tableId);

                var chips = new Label {
                    TextColor = secondaryTextColor,
                    FontSize = 11,
                    VerticalTextAlignment = TextAlignment.Center,
                    Margin = new Thickness(5, 0, 0, 0)
                };
                Grid.SetRow(chips, 2);
                Grid.SetColumn(chips, 2);
                chips.SetBinding(Label.TextProperty, new Binding("Chips", stringFormat: "Chips: {0}"));
                grid.Children.Add(chips);

                var bounty = new Label {
                    TextColor = secondaryTextColor,
                    FontSize = 11,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    Margin = new Thickness(5, 0, 0, 0)
                };
                Grid.SetRow(bounty, 2);
                Grid.SetColumn(bounty, 3);
                bounty.SetBinding(Label.TextProperty, new Binding("Bounty", stringFormat: "Bounty: {0}"));
                // When IsBounty is false the label is hidden, leaving the bottom-right cell empty.
                bounty.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBounty"));
                grid.Children.Add(bounty);

                // The grid is wrapped in a NativeViewCell, and that cell is returned as the row.
                var cell = new NativeViewCell();
                var nameScope = new NameScope();
                // Giving each cell its own scope keeps the BG_PlayerAvatar name per row, so a
                // lookup by that name from a cell finds that cell's background image.
                NameScope.SetNameScope(cell, nameScope);
                ((INameScope)nameScope).RegisterName("BG_PlayerAvatar", avatarBackground);
                cell.View = grid;
                return cell;
            }

            /// <summary>
            /// Walks parentValues in order and returns the first matching resource found on a
            /// VisualElement. Entries that are not VisualElements, or whose Resources is null, are
            /// skipped.
            /// </summary>
            private object FindResource(string key) {
                if (parentValues != null) {
                    foreach (var value in parentValues) {
                        if (value is VisualElement element && element.Resources != null
                            && element.Resources.TryGetValue(key, out var resource)) {
                            return resource;
                        }
                    }
                }
                // Reached when parentValues is null or no element holds the key, which requires
                // Application.Current to be set.
                return Application.Current.Resources[key];
            }
        }
    }
}
