/*
 * Builds the tournament entry-fee popup in code. A 3x3 outer grid centres a nine-row content grid,
 * which holds a header and close icon, Buy In and Available columns, and four payment options.
 * Each option is two overlapping radio images plus a tappable label. Below them sit a hidden
 * ticket picker, three buttons and a note. Small static helpers create each view, bind it, wire
 * its taps and place it, and Place returns the view so a field can be assigned in the same
 * expression. Bindings without a source resolve against the page's BindingContext, while player
 * balances bind to App.objMainUserViewModel.
 */
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.LanguageHelpers;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.ActionButton;

namespace WelmeRa.Views.GlobalTournaments
{
    public partial class TournamentRegistration : PopupPage
    {
        private static readonly Color TitleTextColor = Color.FromRgb(185, 185, 185);
        private static readonly Color OptionTextColor = Color.FromRgb(193, 191, 191);
        private static readonly Color ValueTextColor = Color.FromRgb(56, 245, 255);
        private static readonly Color BoxColor = Color.FromRgb(23, 23, 23);
        private static readonly Color NoteTextColor = Color.FromRgb(255, 206, 0);

        /// <summary>
        /// Every field stays null until InitializeComponent assigns it.
        /// </summary>
        private Label TournamentFeesLbl;
        private Image ImgClosePopup;
        private Label lblTbuyIn;
        private Label lblTAvailable;
        private Image PopupBG;
        private Image PayCashBtn1;
        private Image PayCashBtn2;
        private Label LblPayCash;
        private Image TourneyChipsBtn1;
        private Image TourneyChipsBtn2;
        private Label LblTournyChips;
        private Image VIPPointsBtn1;
        private Image VIPPointsBtn2;
        private Label LblVIPPoints;
        private Image UseTicketsBtn1;
        private Image UseTicketsBtn2;
        private Label LblUseTickets;
        private BoxView PicketBtn;
        private Label LblTicketName;
        private Image IconSort;
        private Picker TicketPicker;
        private SubmitImage BtnDeposit;
        private SubmitImage BtnCancel;
        private SubmitImage BtnOk;
        private BoxView Bx_Note;
        private Label LblAvailableTicket;

        /// <summary>
        /// The outer stars 3/94/3 and 20/60/20 give the content 94% of the page width and 60% of
        /// its height. The content grid's first row is a fixed 50 units, and its star rows sum to
        /// 100, so on 550 units of content height each 10-star row gets 50.
        /// </summary>
        private void InitializeComponent()
        {
            CloseWhenBackgroundIsClicked = false;
            HasKeyboardOffset = false;
            Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Center,
                PositionOut = MoveAnimationOptions.Center,
                ScaleIn = 1d,
                ScaleOut = 1d,
                DurationIn = 200,
                DurationOut = 200,
                EasingIn = Easing.CubicIn,
                EasingOut = Easing.SpringOut,
                HasBackgroundAnimation = true
            };

            var mainLayout = new RelativeLayout();

            var outerGrid = new Grid { RowSpacing = 0d, ColumnSpacing = 0d };
            RelativeLayout.SetHeightConstraint(outerGrid, Constraint.RelativeToParent(parent => parent.Height));
            RelativeLayout.SetWidthConstraint(outerGrid, Constraint.RelativeToParent(parent => parent.Width));
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(3) });
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(94) });
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(3) });
            outerGrid.RowDefinitions.Add(new RowDefinition { Height = Star(20) });
            outerGrid.RowDefinitions.Add(new RowDefinition { Height = Star(60) });
            outerGrid.RowDefinitions.Add(new RowDefinition { Height = Star(20) });

            var contentGrid = new Grid { ColumnSpacing = 0d, RowSpacing = 0d, Padding = new Thickness(0d) };
            Grid.SetRow(contentGrid, 1);
            Grid.SetColumn(contentGrid, 1);
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(2) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(46) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(20) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(30) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(2) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = Star(10) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = Star(10) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = Star(10) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = Star(10) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = Star(10) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = Star(25) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = Star(15) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = Star(10) });

            var backgroundImage = new Image { Aspect = Aspect.Fill };
            backgroundImage.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupBackground));
            Place(contentGrid, backgroundImage, 0, 0, 9, 5);

            var headerImage = new Image { Aspect = Aspect.Fill };
            headerImage.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupHeader));
            Place(contentGrid, headerImage, 0, 0, 1, 5);

            TournamentFeesLbl = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                TextColor = TitleTextColor,
                Text = Translate("TournamentFeesLbl"),
                FontSize = 17d
            };
            Place(contentGrid, TournamentFeesLbl, 0, 1, 1, 3);

            ImgClosePopup = new Image
            {
                WidthRequest = 40d,
                HeightRequest = 40d,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(5d, 5d, 5d, 9d)
            };
            ImgClosePopup.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupPageClose));
            AddTap(ImgClosePopup, OnBtnClosePopup);
            Place(contentGrid, ImgClosePopup, 0, 3, 1, 2);

            lblTbuyIn = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Color.White,
                Text = "Buy In",
                FontSize = 12d
            };
            Place(contentGrid, lblTbuyIn, 1, 2);

            lblTAvailable = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Color.White,
                Text = "Available",
                FontSize = 12d
            };
            Place(contentGrid, lblTAvailable, 1, 3);

            PopupBG = new Image
            {
                Source = "TourneyRegistrationBG",
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Place(contentGrid, PopupBG, 2, 1, 4, 3);

            PayCashBtn1 = Place(contentGrid, CreateRadioImage("RadioBtn1", 1d, OnPayCash), 2, 1);
            PayCashBtn2 = Place(contentGrid, CreateRadioImage("RadioBtn2", 0d, OnPayCash), 2, 1);
            LblPayCash = Place(contentGrid, CreateOptionLabel("LblPayCash", OnPayCash), 2, 1);
            Place(contentGrid, CreateValueLabel(new Binding("BuyIn")), 2, 2);
            Place(contentGrid, CreateValueLabel(new Binding("PlayerChip", source: App.objMainUserViewModel)), 2, 3);

            TourneyChipsBtn1 = Place(contentGrid, CreateRadioImage("RadioBtn1", 1d, OnPayTourneyChips), 3, 1);
            TourneyChipsBtn2 = Place(contentGrid, CreateRadioImage("RadioBtn2", 0d, OnPayTourneyChips), 3, 1);
            LblTournyChips = Place(contentGrid, CreateOptionLabel("LblTournyChips", OnPayTourneyChips), 3, 1);
            Place(contentGrid, CreateValueLabel(new Binding("TourneyChips")), 3, 2);
            Place(contentGrid, CreateValueLabel(new Binding("PlayerTourneyChips", source: App.objMainUserViewModel)), 3, 3);

            VIPPointsBtn1 = Place(contentGrid, CreateRadioImage("RadioBtn1", 1d, OnPayVIPPoints), 4, 1);
            VIPPointsBtn2 = Place(contentGrid, CreateRadioImage("RadioBtn2", 0d, OnPayVIPPoints), 4, 1);
            LblVIPPoints = Place(contentGrid, CreateOptionLabel("lblVIPPoints", OnPayVIPPoints), 4, 1);
            Place(contentGrid, CreateValueLabel(new Binding("VipPoints")), 4, 2);
            Place(contentGrid, CreateValueLabel(new Binding("VIPChips", source: App.objMainUserViewModel)), 4, 3);

            UseTicketsBtn1 = Place(contentGrid, CreateRadioImage("RadioBtn1", 1d, OnUseTickets), 5, 1);
            UseTicketsBtn2 = Place(contentGrid, CreateRadioImage("RadioBtn2", 0d, OnUseTickets), 5, 1);
            LblUseTickets = Place(contentGrid, CreateOptionLabel("LblUseTickets", OnUseTickets), 5, 1);

            PicketBtn = new BoxView
            {
                IsVisible = false,
                WidthRequest = 200d,
                HeightRequest = 28d,
                BackgroundColor = BoxColor,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(10d, 0d, 15d, 0d)
            };
            AddTap(PicketBtn, OnTapSelectTicket);
            Place(contentGrid, PicketBtn, 5, 2, 1, 2);

            LblTicketName = new Label
            {
                FontSize = 12d,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(15d, 2d, 0d, 0d)
            };
            LblTicketName.SetDynamicResource(VisualElement.StyleProperty, "CommonLabelColor");
            LblTicketName.SetBinding(Label.TextProperty, new Binding("TicketName"));
            AddTap(LblTicketName, OnTapSelectTicket);
            Place(contentGrid, LblTicketName, 5, 2, 1, 2);

            IconSort = new Image
            {
                Source = "icon_sort",
                IsVisible = false,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 13d,
                HeightRequest = 20d,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(-15d, 0d, 15d, 0d)
            };
            AddTap(IconSort, OnTapSelectTicket);
            Place(contentGrid, IconSort, 5, 3);

            TicketPicker = new Picker
            {
                IsVisible = false,
                TextColor = OptionTextColor,
                Title = "Choose Ticket",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0d, 0d, 5d, 0d)
            };
            TicketPicker.SelectedIndexChanged += TicketPicker_SelectedIndexChanged;
            Place(contentGrid, TicketPicker, 3, 2, 3, 2);

            BtnDeposit = CreateSubmitImage("Btn_Blank5", "lblDeposit", LayoutOptions.Start);
            BtnDeposit.Completed += OnBtnDepositClick;
            Place(contentGrid, BtnDeposit, 6, 1);

            BtnCancel = CreateSubmitImage("Btn_Blank6", "LblCancel", LayoutOptions.End);
            BtnCancel.Completed += OnBtnCancel;
            Place(contentGrid, BtnCancel, 6, 1, 1, 2);

            BtnOk = CreateSubmitImage("Btn_Blank6", "lblOK", LayoutOptions.End);
            BtnOk.Completed += OnOK;
            Place(contentGrid, BtnOk, 6, 3);

            Bx_Note = new BoxView
            {
                WidthRequest = 127d,
                HeightRequest = 50d,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = BoxColor
            };
            Place(contentGrid, Bx_Note, 7, 1, 1, 3);

            LblAvailableTicket = new Label
            {
                TextColor = NoteTextColor,
                FontSize = 12d,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(5d, 0d, 5d, 0d)
            };
            LblAvailableTicket.SetBinding(Label.TextProperty, new Binding("RegisterTicketNote"));
            Place(contentGrid, LblAvailableTicket, 7, 1, 1, 3);

            outerGrid.Children.Add(contentGrid);
            ((System.Collections.Generic.ICollection<View>)mainLayout.Children).Add(outerGrid);
            Content = mainLayout;
        }

        private static GridLength Star(double value)
        {
            return new GridLength(value, GridUnitType.Star);
        }

        /// <summary>
        /// No service provider is passed to ProvideValue; the key is the only input.
        /// </summary>
        private static string Translate(string key)
        {
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }

        /// <summary>
        /// Spans default to 1, so a call with only row and column fills a single cell.
        /// </summary>
        private static T Place<T>(Grid grid, T view, int row, int column, int rowSpan = 1, int columnSpan = 1) where T : View
        {
            Grid.SetRow(view, row);
            Grid.SetColumn(view, column);
            Grid.SetRowSpan(view, rowSpan);
            Grid.SetColumnSpan(view, columnSpan);
            grid.Children.Add(view);
            return view;
        }

        private static void AddTap(View view, EventHandler tapped)
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += tapped;
            view.GestureRecognizers.Add(tap);
        }

        /// <summary>
        /// The image is created disabled, with its tap handler already attached.
        /// </summary>
        private static Image CreateRadioImage(string source, double opacity, EventHandler tapped)
        {
            var image = new Image
            {
                IsEnabled = false,
                Source = source,
                Opacity = opacity,
                Margin = new Thickness(5d, 0d, -5d, 0d),
                WidthRequest = 20d,
                HeightRequest = 20d,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            AddTap(image, tapped);
            return image;
        }

        private static Label CreateOptionLabel(string key, EventHandler tapped)
        {
            var label = new Label
            {
                IsEnabled = false,
                Text = Translate(key),
                TextColor = OptionTextColor,
                FontSize = 14d,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(35d, 0d, 0d, 0d)
            };
            AddTap(label, tapped);
            return label;
        }

        private static Label CreateValueLabel(BindingBase binding)
        {
            var label = new Label
            {
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 12d,
                TextColor = ValueTextColor,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            label.SetBinding(Label.TextProperty, binding);
            return label;
        }

        /// <summary>
        /// The button shrinks to 0.9 scale when pressed and returns to 1 otherwise; its caption is
        /// translated from the key.
        /// </summary>
        private static SubmitImage CreateSubmitImage(string source, string key, LayoutOptions horizontalOptions)
        {
            var button = new SubmitImage
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = horizontalOptions,
                WidthRequest = 100d,
                HeightRequest = 45d
            };
            button.SetValue(SubmitImage.RegularSourceProperty, ImageSource.FromFile(source));
            button.LabelText = Translate(key);
            button.SetValue(SubmitImage.RegularScaleProperty, 1d);
            button.SetValue(SubmitImage.PressedScaleProperty, 0.9);
            return button;
        }
    }
}
