/*
 * Builds the profile popup's view tree in code: an animated dimmed overlay holding an avatar,
 * name, tag entry, six tappable colour boxes, stat labels, a mute checkbox, a report button and an
 * emoji list. Text and colours come from bindings, and taps go to this class's handlers.
 */
using System;
using System.Collections.Generic;
using Plugin.Settings;
using Plugin.Toast;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.Views.GameTables;
using WelmeRa.LanguageHelpers;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
	public partial class ShowOtherProfileData : PopupPage, IDisposable
    {
        /// <summary>
        /// Each tick starts at opacity 0 and sits in the same rating cell as its colour box. A tap
        /// on either one calls the same handler.
        /// </summary>
        private Image ImgClosePopup, BG_PlayerAvatar, ImgPlayerAvatar, Tick1, Tick2, Tick3, Tick4, Tick5, Tick6;
        private NativeControls.NativeEntry ColorNote;
        private Views.GameTables.SubViews.CSTCheckBox chkMutePlayer;
        private DLToolkit.Forms.Controls.FlowListView EmojiItemList;

        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            Resources.Add("SetProfileImage", new ProfileImageFromURL());

            this.HasKeyboardOffset = false;
            this.CloseWhenBackgroundIsClicked = false;
            this.BackgroundColor = Color.FromRgba(7, 8, 10, 153);
            ScaleAnimation scaleAnimation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Center,
                PositionOut = MoveAnimationOptions.Center,
                ScaleIn = 1,
                ScaleOut = 1,
                DurationIn = 200,
                DurationOut = 200,
                EasingIn = Easing.SinOut,
                EasingOut = Easing.SinIn,
                HasBackgroundAnimation = true
            };

            this.Animation = scaleAnimation;

            // Parent Grid
            Grid Main_Layout = new Grid()
            {
                RowSpacing = 0, ColumnSpacing = 0
            };

            RelativeLayout.SetHeightConstraint(Main_Layout, Constraint.RelativeToParent((parent) =>
            {
                return parent.Height * 1 / 1 + 0;
            }));
            RelativeLayout.SetWidthConstraint(Main_Layout, Constraint.RelativeToParent((parent) =>
            {
                return parent.Width * 1 / 1 + 0;
            }));

            Main_Layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
            Main_Layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(90, GridUnitType.Star) });
            Main_Layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });

            Main_Layout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
            Main_Layout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80, GridUnitType.Star) });
            Main_Layout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
            
            // Central Grid
            Grid ContentLayout = new Grid()
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                Padding = new Thickness(0)
            };
            Grid.SetRow(ContentLayout, 1);
            Grid.SetColumn(ContentLayout, 1);

            ContentLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            ContentLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(32, GridUnitType.Star) });
            ContentLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(32, GridUnitType.Star) });
            ContentLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(32, GridUnitType.Star) });
            ContentLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

            ContentLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            ContentLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
            ContentLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(12, GridUnitType.Star) });
            ContentLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(6, GridUnitType.Star) });
            ContentLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(8, GridUnitType.Star) });
            ContentLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
            ContentLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(11, GridUnitType.Star) });
            ContentLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(9, GridUnitType.Star) });
            ContentLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
            ContentLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30, GridUnitType.Star) });

            Image BG_PopUp = new Image() { Aspect = Aspect.Fill };
            BG_PopUp.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupBackground));
            Grid.SetRow(BG_PopUp, 0);
            Grid.SetRowSpan(BG_PopUp, 10);
            Grid.SetColumn(BG_PopUp, 0);
            Grid.SetColumnSpan(BG_PopUp, 5);
            ContentLayout.Children.Add(BG_PopUp);

            Image HeadRibbon = new Image() { Aspect = Aspect.Fill };
            HeadRibbon.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupHeader));
            Grid.SetRow(HeadRibbon, 0);
            Grid.SetColumn(HeadRibbon, 0);
            Grid.SetColumnSpan(HeadRibbon, 5);
            ContentLayout.Children.Add(HeadRibbon);

            Label LabelHello = new Label() { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.Center, TextColor = Color.FromRgba(185, 185, 185, 255), Text = "Profile", FontSize = 20 };
            Grid.SetRow(LabelHello, 0);
            Grid.SetColumn(LabelHello, 1);
            Grid.SetColumnSpan(LabelHello, 3);
            ContentLayout.Children.Add(LabelHello);

            ImgClosePopup = new Image() { WidthRequest = 40, HeightRequest = 40, HorizontalOptions=LayoutOptions.End, VerticalOptions = LayoutOptions.StartAndExpand, Margin=new Thickness(5,5,5,9) };
            ImgClosePopup.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupPageClose));
            TapGestureRecognizer tapImgClosePopup = new TapGestureRecognizer();
            tapImgClosePopup.Tapped += OnBtnClosePopup;
            Grid.SetRow(ImgClosePopup, 0);
            Grid.SetColumn(ImgClosePopup, 3);
            Grid.SetColumnSpan(ImgClosePopup, 2);
            ImgClosePopup.GestureRecognizers.Add(tapImgClosePopup);
            ContentLayout.Children.Add(ImgClosePopup);

            BG_PlayerAvatar = new Image()
            {
                Source = "AvatarBlack",                
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
            };
            Grid.SetRow(BG_PlayerAvatar, 1);
            Grid.SetRowSpan(BG_PlayerAvatar, 2);
            Grid.SetColumn(BG_PlayerAvatar, 1);
            Grid.SetColumnSpan(BG_PlayerAvatar, 3);
            ContentLayout.Children.Add(BG_PlayerAvatar);

            ImgPlayerAvatar = new Image();
            ImgPlayerAvatar.SetBinding(Image.SourceProperty, "PlayerImageURL", converter: (Resources["SetProfileImage"] as ProfileImageFromURL));

            Grid.SetRow(ImgPlayerAvatar, 1);
            Grid.SetRowSpan(ImgPlayerAvatar, 2);
            Grid.SetColumn(ImgPlayerAvatar, 1);
            Grid.SetColumnSpan(ImgPlayerAvatar, 3);
            ImgPlayerAvatar.Margin = new Thickness(0, 0, 0, -1);
            ImgPlayerAvatar.HeightRequest = 60;
            ImgPlayerAvatar.WidthRequest = 60;
            ImgPlayerAvatar.HorizontalOptions = LayoutOptions.Center;
            ImgPlayerAvatar.VerticalOptions = LayoutOptions.Center;
            ContentLayout.Children.Add(ImgPlayerAvatar);

            Label LabelName = new Label() { FontSize = 16, TextColor = Color.White, VerticalOptions = LayoutOptions.StartAndExpand, HorizontalOptions = LayoutOptions.Center };
            LabelName.SetBinding(Label.TextProperty, "lblUserName");
            Grid.SetRow(LabelName, 3);
            Grid.SetColumn(LabelName, 1);
            Grid.SetColumnSpan(LabelName, 3);
            ContentLayout.Children.Add(LabelName);

            Label lblID = new Label() { FontSize=12, TextColor = Color.White, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.Center,Margin = new Thickness(-15, 15, 0, -10),Opacity=0 };
            lblID.SetBinding(Label.TextProperty, new Binding("lblUserId", stringFormat: "User ID : {0}"));
            Grid.SetRow(lblID, 2);
            Grid.SetColumn(lblID, 2);
            Grid.SetColumnSpan(lblID, 3);
            ContentLayout.Children.Add(lblID);

            ColorNote = new NativeControls.NativeEntry()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            ColorNote.SetBinding(Entry.TextProperty, "TagText");
            ColorNote.Placeholder = (string)new TranslateExtension() { Text = "lblTagText" }.ProvideValue(null);

            ColorNote.SetDynamicResource(VisualElement.StyleProperty, "CommonEntryPlaceholder");
            ColorNote.FontSize = 14;
            ColorNote.TextColor = Color.FromRgb(173, 175, 174);
            ColorNote.IsPlayerEntry = true;
            ColorNote.VerticalOptions = LayoutOptions.FillAndExpand;
            Grid.SetRow(ColorNote, 4);
            Grid.SetColumn(ColorNote, 1);
            Grid.SetColumnSpan(ColorNote, 3);
            ContentLayout.Children.Add(ColorNote);

            Grid RatingTickLayout = new Grid() {
                BackgroundColor = Color.Transparent,
                ColumnSpacing = 0,
                RowSpacing = 0,
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(RatingTickLayout, 5);
            Grid.SetColumn(RatingTickLayout, 1);
            Grid.SetColumnSpan(RatingTickLayout, 3);
            RatingTickLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            RatingTickLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(16.33, GridUnitType.Star) });
            RatingTickLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(16.33, GridUnitType.Star) });
            RatingTickLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(16.33, GridUnitType.Star) });
            RatingTickLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(16.33, GridUnitType.Star) });
            RatingTickLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(16.33, GridUnitType.Star) });
            RatingTickLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(16.33, GridUnitType.Star) });
            RatingTickLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            RatingTickLayout.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(100, GridUnitType.Star) });

            //First

            RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView BoxviewFirst = new RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView()
            {
                HeightRequest = 35,
                WidthRequest = 35,
                CornerRadius = 2,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,

            };
            BoxviewFirst.SetBinding(Label.BackgroundColorProperty,"FNoteColor");
            Grid.SetRow(BoxviewFirst, 0);
            Grid.SetColumn(BoxviewFirst, 1);
            TapGestureRecognizer tapFirst = new TapGestureRecognizer();
            tapFirst.Tapped += FirstTap;
            BoxviewFirst.GestureRecognizers.Add(tapFirst);
            RatingTickLayout.Children.Add(BoxviewFirst);

            Tick1 = new Image()
            {
                Source = new ImageSourceConverter().ConvertFromInvariantString("IconTick3") as ImageSource,
                WidthRequest = 20,
                HeightRequest = 20,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Opacity = 0
            };
            TapGestureRecognizer Tick1tap = new TapGestureRecognizer();
            Tick1tap.Tapped += FirstTap;
            Tick1.GestureRecognizers.Add(Tick1tap);
            Grid.SetRow(Tick1, 0);
            Grid.SetColumn(Tick1, 1);
            RatingTickLayout.Children.Add(Tick1);


            //Second

            RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView BoxViewSecond = new RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView()
            {
                HeightRequest = 35,
                WidthRequest = 35,
                CornerRadius = 2,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
            };
            BoxViewSecond.SetBinding(Label.BackgroundColorProperty, "SNoteColor");

            Grid.SetRow(BoxViewSecond, 0);
            Grid.SetColumn(BoxViewSecond, 2);
            TapGestureRecognizer tapSecond = new TapGestureRecognizer();
            tapSecond.Tapped += SecondTap;
            BoxViewSecond.GestureRecognizers.Add(tapSecond);
            RatingTickLayout.Children.Add(BoxViewSecond);

            Tick2 = new Image()
            {
                WidthRequest = 20,
                HeightRequest = 20,
                Source = new ImageSourceConverter().ConvertFromInvariantString("IconTick3") as ImageSource,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Opacity = 0
            };
            TapGestureRecognizer Tick2tap = new TapGestureRecognizer();
            Tick2tap.Tapped += SecondTap;
            Tick2.GestureRecognizers.Add(Tick2tap);
            Grid.SetRow(Tick2, 0);
            Grid.SetColumn(Tick2, 2);
            RatingTickLayout.Children.Add(Tick2);

            //Third

            RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView BoxViewThird = new RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView()
            {
                HeightRequest = 35,
                WidthRequest = 35,
                CornerRadius = 2,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
            };
            BoxViewThird.SetBinding(Label.BackgroundColorProperty, "TNoteColor");

            Grid.SetRow(BoxViewThird, 0);
            Grid.SetColumn(BoxViewThird, 3);
            TapGestureRecognizer tapThird = new TapGestureRecognizer();
            tapThird.Tapped += ThirdTap;
            BoxViewThird.GestureRecognizers.Add(tapThird);
            RatingTickLayout.Children.Add(BoxViewThird);

            Tick3 = new Image()
            {
                WidthRequest = 20,
                HeightRequest = 20,
                Source = new ImageSourceConverter().ConvertFromInvariantString("IconTick3") as ImageSource,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Opacity = 0
            };
            TapGestureRecognizer Tick3tap = new TapGestureRecognizer();
            Tick3tap.Tapped += ThirdTap;
            Tick3.GestureRecognizers.Add(Tick3tap);
            Grid.SetRow(Tick3, 0);
            Grid.SetColumn(Tick3, 3);
            RatingTickLayout.Children.Add(Tick3);

            //Fourth

            RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView FourthBoxView = new RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView()
            {
                HeightRequest = 35,
                WidthRequest = 35,
                CornerRadius = 2,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
            };
            FourthBoxView.SetBinding(Label.BackgroundColorProperty, "FourNoteColor");

            Grid.SetRow(FourthBoxView, 0);
            Grid.SetColumn(FourthBoxView, 4);
            TapGestureRecognizer tapFourth = new TapGestureRecognizer();
            tapFourth.Tapped += FourthTap;
            FourthBoxView.GestureRecognizers.Add(tapFourth);
            RatingTickLayout.Children.Add(FourthBoxView);

            Tick4 = new Image()
            {
                WidthRequest = 20,
                HeightRequest = 20,
                Source = new ImageSourceConverter().ConvertFromInvariantString("IconTick3") as ImageSource,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Opacity = 0
            };
            TapGestureRecognizer Tick4tap = new TapGestureRecognizer();
            Tick4tap.Tapped += FourthTap;
            Tick4.GestureRecognizers.Add(Tick4tap);
            Grid.SetRow(Tick4, 0);
            Grid.SetColumn(Tick4, 4);
            RatingTickLayout.Children.Add(Tick4);

            //Fifth

            RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView FifthBoxView = new RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView()
            {
                HeightRequest = 35,
                WidthRequest = 35,
                CornerRadius = 2,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
            };
            FifthBoxView.SetBinding(Label.BackgroundColorProperty, "FifthNoteColor");

            Grid.SetRow(FifthBoxView, 0);
            Grid.SetColumn(FifthBoxView, 5);
            TapGestureRecognizer tapFifth = new TapGestureRecognizer();
            tapFifth.Tapped +=FifthTap;
            FifthBoxView.GestureRecognizers.Add(tapFifth);
            RatingTickLayout.Children.Add(FifthBoxView);

            Tick5 = new Image()
            {
                WidthRequest = 20,
                HeightRequest = 20,
                Source = new ImageSourceConverter().ConvertFromInvariantString("IconTick3") as ImageSource,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Opacity = 0
            };
            TapGestureRecognizer Tick5tap = new TapGestureRecognizer();
            Tick5tap.Tapped += FifthTap;
            Tick5.GestureRecognizers.Add(Tick5tap);
            Grid.SetRow(Tick5, 0);
            Grid.SetColumn(Tick5, 5);
            RatingTickLayout.Children.Add(Tick5);

            //Six

            RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView SixBoxView = new RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView()
            {
                HeightRequest = 35,
                WidthRequest = 35,
                CornerRadius = 2,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
            };
            SixBoxView.SetBinding(Label.BackgroundColorProperty, "SixNoteColor");

            Grid.SetRow(SixBoxView, 0);
            Grid.SetColumn(SixBoxView, 6);
            TapGestureRecognizer tapSix = new TapGestureRecognizer();
            tapSix.Tapped += SixthTap;
            SixBoxView.GestureRecognizers.Add(tapSix);
            RatingTickLayout.Children.Add(SixBoxView);

            Tick6 = new Image()
            {
                WidthRequest = 20,
                HeightRequest = 20,
                Source = new ImageSourceConverter().ConvertFromInvariantString("IconTick3") as ImageSource,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Opacity = 0
            };
            TapGestureRecognizer Tick6tap = new TapGestureRecognizer();
            Tick6tap.Tapped += SixthTap;
            Tick6.GestureRecognizers.Add(Tick6tap);
            Grid.SetRow(Tick6, 0);
            Grid.SetColumn(Tick6, 6);
            RatingTickLayout.Children.Add(Tick6);

            ContentLayout.Children.Add(RatingTickLayout);

           Image LineImg1 = new Image() { Source = new ImageSourceConverter().ConvertFromInvariantString("line") as ImageSource};
            Grid.SetColumn(LineImg1, 0);
            Grid.SetColumnSpan(LineImg1, 5);
            Grid.SetRow(LineImg1, 6);
            LineImg1.HorizontalOptions = LayoutOptions.FillAndExpand;
            LineImg1.VerticalOptions = LayoutOptions.Start;

            ContentLayout.Children.Add(LineImg1);

            Label lblVPIPNum = new Label()
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 10)
            };
            lblVPIPNum.SetBinding(Label.TextProperty, new Binding("Career_VIPI", stringFormat: "{0} %"));
            Grid.SetRow(lblVPIPNum, 6);
            Grid.SetColumn(lblVPIPNum, 1);
            ContentLayout.Children.Add(lblVPIPNum);

            Label VPIP = new Label()
            {
                Text = "VPIP",
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 0, 5)
            };
            Grid.SetRow(VPIP, 6);
            Grid.SetColumn(VPIP, 1);
            ContentLayout.Children.Add(VPIP);

            Image ImageDivider1 = new Image()
            {
                Source = new ImageSourceConverter().ConvertFromInvariantString("ImageDivider") as ImageSource,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumn(ImageDivider1, 1);
            Grid.SetRow(ImageDivider1, 6);

            ContentLayout.Children.Add(ImageDivider1);

            Label lblHandsNum = new Label()
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 10)
            };
            lblHandsNum.SetBinding(Label.TextProperty, "Career_TotalHands");
            Grid.SetRow(lblHandsNum, 6);
            Grid.SetColumn(lblHandsNum, 2);
            ContentLayout.Children.Add(lblHandsNum);

            Label lblHands = new Label()
            {
                Text = "Hands",
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 0, 5)
            };
            Grid.SetRow(lblHands, 6);
            Grid.SetColumn(lblHands, 2);
            ContentLayout.Children.Add(lblHands);

            Image ImageDivider2 = new Image()
            {
                Source = new ImageSourceConverter().ConvertFromInvariantString("ImageDivider") as ImageSource,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumn(ImageDivider2, 2);
            Grid.SetRow(ImageDivider2, 6);

            ContentLayout.Children.Add(ImageDivider2);

            Label lblTotalGamesNum = new Label()
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 10)
            };
            lblTotalGamesNum.SetBinding(Label.TextProperty, "Career_TotalGames");
            Grid.SetRow(lblTotalGamesNum, 6);
            Grid.SetColumn(lblTotalGamesNum, 3);
            ContentLayout.Children.Add(lblTotalGamesNum);

            Label lblGames = new Label()
            {
                Text = "Games",
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 0, 5)
            };
            Grid.SetRow(lblGames, 6);
            Grid.SetColumn(lblGames, 3);
            ContentLayout.Children.Add(lblGames);

            Image LineImg2 = new Image() { Source = new ImageSourceConverter().ConvertFromInvariantString("line") as ImageSource };
            Grid.SetColumn(LineImg2, 0);
            Grid.SetColumnSpan(LineImg2, 5);
            Grid.SetRow(LineImg2, 6);
            LineImg2.HorizontalOptions = LayoutOptions.FillAndExpand;
            LineImg2.VerticalOptions = LayoutOptions.End;

            ContentLayout.Children.Add(LineImg2);

            chkMutePlayer = new Views.GameTables.SubViews.CSTCheckBox();
            chkMutePlayer.SetValue(Grid.RowProperty, 7);
            chkMutePlayer.SetValue(Grid.ColumnProperty, 1);
            chkMutePlayer.SetValue(Grid.ColumnSpanProperty, 2);
            chkMutePlayer.SetValue(Views.GameTables.SubViews.CSTCheckBox.CheckIDProperty, "MutePlayer");
            chkMutePlayer.OnCheckedChanged += CSTCheckBox_OnCheckedChanged;
            chkMutePlayer.CheckText = (string)new TranslateExtension() { Text = "lblMutePlayer" }.ProvideValue(null);
            chkMutePlayer.VerticalOptions = LayoutOptions.Start;
            chkMutePlayer.HorizontalOptions = LayoutOptions.Start;
            ContentLayout.Children.Add(chkMutePlayer);


            Image ImgReport = new Image() { Source = ImageSource.FromFile("btnreportplayer"), HorizontalOptions= LayoutOptions.End, VerticalOptions=LayoutOptions.Center };
            TapGestureRecognizer ImgReportTap = new TapGestureRecognizer();
            ImgReportTap.Tapped += OnReportAbuse;
            ImgReport.GestureRecognizers.Add(ImgReportTap);
            ImgReport.Margin = new Thickness(0, 0, 0, 0);
            Grid.SetRow(ImgReport, 7);
            Grid.SetColumn(ImgReport, 3);
            ContentLayout.Children.Add(ImgReport);


            EmojiItemList = new DLToolkit.Forms.Controls.FlowListView()
            {
                BackgroundColor = Color.Transparent,
                HasUnevenRows = true,
                FlowColumnCount = 4,
                SeparatorVisibility = SeparatorVisibility.Default,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 10, 0, 10)
            };
            EmojiItemList.FlowColumnTemplate = new DataTemplate(() =>
            {
                Image image = new Image()
                {
                    HeightRequest = 20,
                    WidthRequest = 20,
                };
                image.SetBinding(Image.SourceProperty, "Value");
                return image;
            });
            Grid.SetRow(EmojiItemList, 8);
            Grid.SetRowSpan(EmojiItemList, 2);
            Grid.SetColumn(EmojiItemList, 1);
            Grid.SetColumnSpan(EmojiItemList, 3);
            EmojiItemList.FlowItemTapped += Handle_EmojiItemTapped;
            ContentLayout.Children.Add(EmojiItemList);

            Main_Layout.Children.Add(ContentLayout);

            RelativeLayout relativeLayout = new RelativeLayout();
            ((ICollection<View>)relativeLayout.Children).Add(Main_Layout);

            ScrollView scrollView = new ScrollView() { Content = relativeLayout };
            Content = scrollView;
        }
    }
}
