/*
 * Builds a hand-replayer popup in code: date, game-type and hand-result filters, a search button
 * and a bound list of hands.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Diagnostics;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using System.Linq.Expressions;
using WelmeRa.Views.ActionButton;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class SelectHandForVisualizer : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// The transparent right column closes the popup when tapped; the calendar and game-type
        /// list start hidden over the filter rows.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            resources.Add("HHFaceCards", new WelmeRa.UtilityClasses.HandVisualizerWinCards());
            resources.Add("HHFaceCardsVisibility", new WelmeRa.UtilityClasses.HandVisualizerWinCardsVisibility());
            this.Resources = resources;

            this.HasKeyboardOffset = false;

            var animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Left,
                PositionOut = MoveAnimationOptions.Left,
                ScaleIn = 1,
                ScaleOut = 1,
                DurationIn = 200,
                DurationOut = 200,
                EasingIn = Easing.CubicIn,
                EasingOut = Easing.SinIn,
                HasBackgroundAnimation = true
            };
            this.Animation = animation;

            var MainLayout = new RelativeLayout();

            Grid root = new Grid { RowSpacing = 0, ColumnSpacing = 0 };

            root.SetValue(RelativeLayout.HeightConstraintProperty, Constraint.RelativeToParent((parent) => { return parent.Height - 0; }));
            root.SetValue(RelativeLayout.WidthConstraintProperty, Constraint.RelativeToParent((parent) => { return parent.Width - 0; }));

            #region Close Btn View

            root.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("80*") as GridLength? ?? default(GridLength) });
            root.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("20*") as GridLength? ?? default(GridLength) });
            root.RowDefinitions.Add(new RowDefinition { Height = new GridLengthTypeConverter().ConvertFromInvariantString("100*") as GridLength? ?? default(GridLength) });

            var CloseBtnBox = new BoxView
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = new CornerRadiusTypeConverter().ConvertFromInvariantString("0") as CornerRadius? ?? default(CornerRadius)
            };
            var CloseBtntapGestureRecognizer = new TapGestureRecognizer();
            CloseBtntapGestureRecognizer.Tapped += OnBtnClosePopup;
            CloseBtnBox.GestureRecognizers.Add(CloseBtntapGestureRecognizer);
            root.Children.Add(CloseBtnBox, 1, 0);

            #endregion

            #region Background View

            var BackGroundBox = new RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgba(29, 29, 29, 255),
                BorderColor = Color.Transparent,
                CornerRadius = 0,
                BorderThickness = 0
            };

            root.Children.Add(BackGroundBox, 0, 0);

            #endregion

            #region Content

            Grid ContentGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };

            #region Title

            ContentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLengthTypeConverter().ConvertFromInvariantString("6*") as GridLength? ?? default(GridLength) });
            ContentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLengthTypeConverter().ConvertFromInvariantString("94*") as GridLength? ?? default(GridLength) });

            ContentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("100*") as GridLength? ?? default(GridLength) });

            var TitleBackGroundBox = new RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgba(17, 17, 17, 255),
                BorderColor = Color.Transparent,
                CornerRadius = 0,
                BorderThickness = 0
            };

            ContentGrid.Children.Add(TitleBackGroundBox, 0, 0);

            var lblTitle = new Label { Text = "HAND REPLAYER", TextColor = Color.White, FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("19"), VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center };
            ContentGrid.Children.Add(lblTitle, 0, 0);

            #endregion

            #region Data

            Grid DataGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };

            DataGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("3*") as GridLength? ?? default(GridLength) });
            DataGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("24*") as GridLength? ?? default(GridLength) });
            DataGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("23*") as GridLength? ?? default(GridLength) });
            DataGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("23*") as GridLength? ?? default(GridLength) });
            DataGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("24*") as GridLength? ?? default(GridLength) });
            DataGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("3*") as GridLength? ?? default(GridLength) });

            DataGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLengthTypeConverter().ConvertFromInvariantString("6*") as GridLength? ?? default(GridLength) });
            DataGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLengthTypeConverter().ConvertFromInvariantString("6*") as GridLength? ?? default(GridLength) });
            DataGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLengthTypeConverter().ConvertFromInvariantString("6*") as GridLength? ?? default(GridLength) });
            DataGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLengthTypeConverter().ConvertFromInvariantString("8*") as GridLength? ?? default(GridLength) });
            DataGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLengthTypeConverter().ConvertFromInvariantString("5*") as GridLength? ?? default(GridLength) });
            DataGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLengthTypeConverter().ConvertFromInvariantString("69*") as GridLength? ?? default(GridLength) });

            #region [Hand Filters Child Grid]

            #region [Start Date]

            var imgStartDate = new Image
            {
                Source = "VisualizerDateBg.png",
                HeightRequest = 33,
                WidthRequest = 127,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand,
            };
            Grid.SetRow(imgStartDate, 0);
            Grid.SetColumn(imgStartDate, 1);
            Grid.SetColumnSpan(imgStartDate, 2);
            imgStartDate.Margin = new Thickness(3, 0, -3, 0);

            DataGrid.Children.Add(imgStartDate);

            lblFromDate = new Label();

            lblFromDate.SetBinding(Label.TextProperty, new Binding { Path = "V_StartDate" });
            lblFromDate.TextColor = Color.White;
            Grid.SetRow(lblFromDate, 0);
            Grid.SetColumn(lblFromDate, 1);
            Grid.SetColumnSpan(lblFromDate, 2);
            lblFromDate.HorizontalTextAlignment = new TextAlignmentConverter().ConvertFromInvariantString("Start") as TextAlignment? ?? default(TextAlignment);
            lblFromDate.VerticalTextAlignment = new TextAlignmentConverter().ConvertFromInvariantString("Center") as TextAlignment? ?? default(TextAlignment);

            lblFromDate.Margin = new Thickness(15, 0, 0, 0);

            DataGrid.Children.Add(lblFromDate);

            #endregion

            #region [To]
            var lblTo = new Label
            {
                Text = "To",
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
            };
            Grid.SetRow(lblTo, 0);
            Grid.SetColumn(lblTo, 0);
            Grid.SetColumnSpan(lblTo, 6);

            DataGrid.Children.Add(lblTo);

            #endregion

            #region [End Date]

            var imgEndDate = new Image
            {
                Source = "VisualizerDateBg.png",
                HeightRequest = 33,
                WidthRequest = 127,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand,
            };
            Grid.SetRow(imgEndDate, 0);
            Grid.SetColumn(imgEndDate, 3);
            Grid.SetColumnSpan(imgEndDate, 2);
            imgEndDate.Margin = new Thickness(-3, 0, 3, 0);

            DataGrid.Children.Add(imgEndDate);

            lblToDate = new Label();
            Grid.SetRow(lblToDate, 0);
            Grid.SetColumn(lblToDate, 3);
            Grid.SetColumnSpan(lblToDate, 2);
            lblToDate.SetBinding(Label.TextProperty, new Binding { Path = "V_EndDate" });
            lblToDate.TextColor = Color.White;
            lblToDate.HorizontalTextAlignment = new TextAlignmentConverter().ConvertFromInvariantString("Center") as TextAlignment? ?? default(TextAlignment);
            lblToDate.VerticalTextAlignment = new TextAlignmentConverter().ConvertFromInvariantString("Center") as TextAlignment? ?? default(TextAlignment);
            lblToDate.Margin = new Thickness(-3, 0, 3, 0);

            DataGrid.Children.Add(lblToDate);

            #endregion

            #region Start Date Is TAP

            var FromDate = new BoxView
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            Grid.SetRow(FromDate, 0);
            Grid.SetColumn(FromDate, 0);
            Grid.SetColumnSpan(FromDate, 3);
            FromDate.SetBinding(Label.IsEnabledProperty, new Binding { Path = "EnableVisualizerFilters" });
            var tapFromDateGestureRecognizer = new TapGestureRecognizer();
            tapFromDateGestureRecognizer.Tapped += OnShowCalendar;
            FromDate.GestureRecognizers.Add(tapFromDateGestureRecognizer);
            DataGrid.Children.Add(FromDate);

            #endregion

            #region EndDate Is TAP

            var EndDate = new BoxView
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            Grid.SetRow(EndDate, 0);
            Grid.SetColumn(EndDate, 3);
            Grid.SetColumnSpan(EndDate, 3);
            EndDate.SetBinding(Label.IsEnabledProperty, new Binding { Path = "EnableVisualizerFilters" });

            var tapEndDateGestureRecognizer = new TapGestureRecognizer();
            tapEndDateGestureRecognizer.Tapped += OnShowCalendarForEndDate;
            EndDate.GestureRecognizers.Add(tapEndDateGestureRecognizer);
            DataGrid.Children.Add(EndDate);

            #endregion

            #region  [GameType Filter]

            var imgGTBg = new Image
            {
                Source = "VisualizerCmbBg.png",
                WidthRequest = 420,
                HeightRequest = 50,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
            };
            Grid.SetRow(imgGTBg, 1);
            Grid.SetColumn(imgGTBg, 1);
            Grid.SetColumnSpan(imgGTBg, 4);
            imgGTBg.SetBinding(Label.IsEnabledProperty, new Binding { Path = "EnableVisualizerFilters" });
            var GTbtntapGestureRecognizer = new TapGestureRecognizer();
            GTbtntapGestureRecognizer.Tapped += OnShowGameTypeList;
            imgGTBg.GestureRecognizers.Add(GTbtntapGestureRecognizer);
            DataGrid.Children.Add(imgGTBg);

            lblGameType = new Label
            {
                TextColor = Color.White,
                HorizontalTextAlignment = new TextAlignmentConverter().ConvertFromInvariantString("Center") as TextAlignment? ?? default(TextAlignment),
                VerticalTextAlignment = new TextAlignmentConverter().ConvertFromInvariantString("Center") as TextAlignment? ?? default(TextAlignment),
            };
            Grid.SetRow(lblGameType, 1);
            Grid.SetColumn(lblGameType, 1);
            Grid.SetColumnSpan(lblGameType, 4);
            lblGameType.SetBinding(Label.TextProperty, new Binding { Path = "SelectedGameName" });
            lblGameType.SetBinding(Label.IsEnabledProperty, new Binding { Path = "EnableVisualizerFilters" });

            var lblGameTypeBtngestureRecognizer = new TapGestureRecognizer();
            lblGameTypeBtngestureRecognizer.Tapped += OnShowGameTypeList;
            lblGameType.GestureRecognizers.Add(lblGameTypeBtngestureRecognizer);
            DataGrid.Children.Add(lblGameType);

            #endregion

            #region  [Filter Hand]

            Grid HandDataGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
            };
            Grid.SetRow(HandDataGrid, 2);
            Grid.SetColumn(HandDataGrid, 1);
            Grid.SetColumnSpan(HandDataGrid, 4);
            HandDataGrid.Margin = new Thickness(0, 2, 0, -2);


            HandDataGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("33.33*") as GridLength? ?? default(GridLength) });
            HandDataGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("33.33*") as GridLength? ?? default(GridLength) });
            HandDataGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("33.33*") as GridLength? ?? default(GridLength) });
            HandDataGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLengthTypeConverter().ConvertFromInvariantString("100*") as GridLength? ?? default(GridLength) });

            #region  [Tic My Hand]
            var imgMyWonHand = new Image
            {
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            Grid.SetRow(imgMyWonHand, 0);
            Grid.SetColumn(imgMyWonHand, 0);
            imgMyWonHand.SetBinding(Image.SourceProperty, new Binding { Path = "MyWonHandImageSource" });
            imgMyWonHand.SetBinding(Label.IsEnabledProperty, new Binding { Path = "EnableVisualizerFilters" });

            var MWHbtntapGestureRecognizer = new TapGestureRecognizer();
            MWHbtntapGestureRecognizer.Tapped += OnWonHandsTap;
            imgMyWonHand.GestureRecognizers.Add(MWHbtntapGestureRecognizer);
            HandDataGrid.Children.Add(imgMyWonHand);
            #endregion

            #region  [Tic My Lost Hand]
            var imgMyLostHand = new Image
            {
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            Grid.SetRow(imgMyLostHand, 0);
            Grid.SetColumn(imgMyLostHand, 1);
            imgMyLostHand.SetBinding(Image.SourceProperty, new Binding { Path = "MyLostHandImageSource" });
            imgMyLostHand.SetBinding(Label.IsEnabledProperty, new Binding { Path = "EnableVisualizerFilters" });

            var MLHbtntapGestureRecognizer = new TapGestureRecognizer();
            MLHbtntapGestureRecognizer.Tapped += OnLostHandsTap;
            imgMyLostHand.GestureRecognizers.Add(MLHbtntapGestureRecognizer);
            HandDataGrid.Children.Add(imgMyLostHand);
            #endregion

            #region  [Tic All Hands]
            var imgAllHand = new Image
            {
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            Grid.SetRow(imgAllHand, 0);
            Grid.SetColumn(imgAllHand, 2);
            imgAllHand.SetBinding(Image.SourceProperty, new Binding { Path = "AllHandsImageSource" });
            imgAllHand.SetBinding(Label.IsEnabledProperty, new Binding { Path = "EnableVisualizerFilters" });

            var TrendbtntapGestureRecognizer = new TapGestureRecognizer();
            TrendbtntapGestureRecognizer.Tapped += OnAllHandsTap;
            imgAllHand.GestureRecognizers.Add(TrendbtntapGestureRecognizer);
            HandDataGrid.Children.Add(imgAllHand);
            #endregion

            DataGrid.Children.Add(HandDataGrid);

            #endregion

            #region [Search Button]

            btnSearch = new SubmitImage
            {
                WidthRequest = 420,
                HeightRequest = 50,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RegularSource = new ImageSourceConverter().ConvertFromInvariantString("VisualizerBtnSearch.png") as ImageSource ?? default(ImageSource),
                RegularScale = 1,
                PressedScale = 0.9,
            };
            Grid.SetRow(btnSearch, 3);
            Grid.SetColumn(btnSearch, 1);
            Grid.SetColumnSpan(btnSearch, 4);
            btnSearch.Completed += OnSearch_TouchCompleted;
            btnSearch.SetBinding(Label.IsEnabledProperty, new Binding { Path = "EnableVisualizerFilters" });
            DataGrid.Children.Add(btnSearch);
            #endregion

            #endregion


            #region [Hand Detail View]

            #region [Hand Detail Header View]

            var HandHeadLine = new BoxView
            {
                BackgroundColor = Color.FromRgba(0, 0, 0, 255),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            Grid.SetRow(HandHeadLine, 4);
            Grid.SetColumn(HandHeadLine, 1);
            Grid.SetColumnSpan(HandHeadLine, 4);

            DataGrid.Children.Add(HandHeadLine);

            var lblHeadHand = new Label
            {
                TextColor = Color.White,
                Text = "Hand",
                HorizontalTextAlignment = new TextAlignmentConverter().ConvertFromInvariantString("Start") as TextAlignment? ?? default(TextAlignment),
                VerticalTextAlignment = new TextAlignmentConverter().ConvertFromInvariantString("Center") as TextAlignment? ?? default(TextAlignment),
                LineBreakMode = LineBreakMode.NoWrap,
                Margin = new Thickness(4, 0, 0, 0),
            };
            Grid.SetRow(lblHeadHand, 4);
            Grid.SetColumn(lblHeadHand, 1);
            DataGrid.Children.Add(lblHeadHand);

            var lblWinner = new Label
            {
                TextColor = Color.White,
                Text = "Winner(s)",
                HorizontalTextAlignment = new TextAlignmentConverter().ConvertFromInvariantString("Start") as TextAlignment? ?? default(TextAlignment),
                VerticalTextAlignment = new TextAlignmentConverter().ConvertFromInvariantString("Center") as TextAlignment? ?? default(TextAlignment),
                LineBreakMode = LineBreakMode.NoWrap,
            };
            Grid.SetRow(lblWinner, 4);
            Grid.SetColumn(lblWinner, 2);
            DataGrid.Children.Add(lblWinner);

            var lblPot = new Label
            {
                TextColor = Color.White,
                Text = "Pot",
                HorizontalTextAlignment = new TextAlignmentConverter().ConvertFromInvariantString("Center") as TextAlignment? ?? default(TextAlignment),
                VerticalTextAlignment = new TextAlignmentConverter().ConvertFromInvariantString("Center") as TextAlignment? ?? default(TextAlignment),
                LineBreakMode = LineBreakMode.NoWrap,
            };
            Grid.SetRow(lblPot, 4);
            Grid.SetColumn(lblPot, 3);
            DataGrid.Children.Add(lblPot);

            var lblCards = new Label
            {
                TextColor = Color.White,
                Text = "Cards",
                HorizontalTextAlignment = new TextAlignmentConverter().ConvertFromInvariantString("Center") as TextAlignment? ?? default(TextAlignment),
                VerticalTextAlignment = new TextAlignmentConverter().ConvertFromInvariantString("Center") as TextAlignment? ?? default(TextAlignment),
                LineBreakMode = LineBreakMode.NoWrap,

                Margin = new Thickness(-2, 0, 2, 0),
            };
            Grid.SetRow(lblCards, 4);
            Grid.SetColumn(lblCards, 4);
            DataGrid.Children.Add(lblCards);

            #endregion

            #region [Hand List View]

            this.HandDetailList = new ListView
            {
                BackgroundColor = Color.FromHex("292D33"),
                Margin = new Thickness(0, 0, 0, 10),
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Start,
            };
            Grid.SetRow(HandDetailList, 5);
            Grid.SetColumn(HandDetailList, 1);
            Grid.SetColumnSpan(HandDetailList, 4);

            HandDetailList.ItemTapped += Handle_ItemTapped;

            HandDetailList.HasUnevenRows = true;
            HandDetailList.SeparatorVisibility = SeparatorVisibility.None;

            #region ItemTemplate

            HandDetailList.ItemTemplate = new DataTemplate(() =>
            {
                Grid HandItemGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0, };

                HandItemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("3*") as GridLength? ?? default(GridLength) });
                HandItemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("24*") as GridLength? ?? default(GridLength) });
                HandItemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("23*") as GridLength? ?? default(GridLength) });
                HandItemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("23*") as GridLength? ?? default(GridLength) });
                HandItemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("24*") as GridLength? ?? default(GridLength) });
                HandItemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("3*") as GridLength? ?? default(GridLength) });

                HandItemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLengthTypeConverter().ConvertFromInvariantString("6*") as GridLength? ?? default(GridLength) });
                HandItemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLengthTypeConverter().ConvertFromInvariantString("6*") as GridLength? ?? default(GridLength) });
                HandItemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLengthTypeConverter().ConvertFromInvariantString("6*") as GridLength? ?? default(GridLength) });
                HandItemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLengthTypeConverter().ConvertFromInvariantString("8*") as GridLength? ?? default(GridLength) });
                HandItemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLengthTypeConverter().ConvertFromInvariantString("5*") as GridLength? ?? default(GridLength) });
                HandItemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLengthTypeConverter().ConvertFromInvariantString("69*") as GridLength? ?? default(GridLength) });

                var BGImage = new Image
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    Source = "VisualizerDateBg.png",
                    HeightRequest = 33,
                };
                HandItemGrid.Children.Add(BGImage, 1, 6, 0, 4);

                var Startdate = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Margin = 0,
                    TextColor = Color.White,
                };
                Startdate.SetBinding(Label.TextProperty, new Binding { Path = "StartDate" });
                HandItemGrid.Children.Add(Startdate, 1, 6, 0, 4);

                var DotLbl = new Label
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.Center,

                    Text = "TO",
                    TextColor = Color.White,
                };
                HandItemGrid.Children.Add(DotLbl, 0, 6, 0, 4);

                var BGImage2 = new Image
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    Aspect = Aspect.Fill,
                    Source = "VisualizerDateBg.png",
                    HeightRequest = 33,
                };
                HandItemGrid.Children.Add(BGImage2, 3, 6, 0, 4);

                var lblEndDate = new Label
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Margin = 0,
                    TextColor = Color.White,
                };
                lblEndDate.SetBinding(Label.TextProperty, new Binding { Path = "EndDate" });
                HandItemGrid.Children.Add(lblEndDate, 3, 6, 0, 4);

                var GameType = new Label
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.White
                };
                GameType.SetBinding(Label.TextProperty, new Binding { Path = "GameTypeName" });

                HandItemGrid.Children.Add(GameType, 0, 6, 5, 6);

                #region [Ask Of Winner(W/L)]
                var imgWon = new Image
                {
                    WidthRequest = 20,
                    HeightRequest = 20,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,

                };
                imgWon.SetBinding(Image.SourceProperty, new Binding { Path = "WonImage" });
                HandItemGrid.Children.Add(imgWon, 1, 0);
                #endregion


                #region SKIAStackCards
                var SKIACard1 = new SkiaSharp.Views.Forms.SKCanvasView
                {
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Fill
                };

                SKIACard1.BindingContext = this.BindingContext;
                SKIACard1.Margin = new Thickness(0);
                SKIACard1.PaintSurface += OnCanvasView1PaintSurface;
                SKIACard1.SetDynamicResource(Image.StyleProperty, "MyHandPotBg");

                HandItemGrid.Children.Add(SKIACard1);

                var SKIACard2 = new SkiaSharp.Views.Forms.SKCanvasView
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                SKIACard2.BindingContext = this.BindingContext;
                SKIACard2.Margin = new Thickness(0);
                SKIACard2.PaintSurface += OnCanvasView2PaintSurface;
                SKIACard2.SetDynamicResource(Image.StyleProperty, "MyHandPotBg");

                HandItemGrid.Children.Add(SKIACard2);
                #endregion

                #region [Winner]

                var ImgPlayerPotFrame = new Image
                {
                    Source = new ImageSourceConverter().ConvertFromInvariantString("CardBg.png") as ImageSource ?? default(ImageSource),
                    WidthRequest = 50,
                    HeightRequest = 50,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Fill,
                };
                Grid.SetColumn(ImgPlayerPotFrame, 1);
                Grid.SetColumnSpan(ImgPlayerPotFrame, 3);
                Grid.SetRow(ImgPlayerPotFrame, 0);
                Grid.SetRowSpan(ImgPlayerPotFrame, 5);
                if (Device.RuntimePlatform == Device.Android)
                    ImgPlayerPotFrame.SetDynamicResource(Image.StyleProperty, "FirstWonPlayerCard");
                ImgPlayerPotFrame.SetBinding(Image.MarginProperty, new Binding { Path = "WinCardsWidthMarginLeftPotFrame" });
                Grid.SetRow(SKIACard1, 0);
                Grid.SetColumn(SKIACard1, 1);
                Grid.SetColumnSpan(SKIACard1, 3);
                Grid.SetRowSpan(SKIACard1, 5);
                Grid.SetRow(SKIACard2, 0);
                Grid.SetColumn(SKIACard2, 1);
                Grid.SetColumnSpan(SKIACard2, 3);
                Grid.SetRowSpan(SKIACard2, 5);
                HandItemGrid.Children.Add(ImgPlayerPotFrame);

                var Player1Name = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Scale = 0.8,
                    TextColor = Color.FromHex("#948763"),
                };
                Grid.SetRow(Player1Name, 0);
                Grid.SetColumn(Player1Name, 1);
                Grid.SetColumnSpan(Player1Name, 3);
                Grid.SetRowSpan(Player1Name, 3);
                Player1Name.SetBinding(Label.TextProperty, new Binding { Path = "Player1Name" });
                Player1Name.SetBinding(Label.FontSizeProperty, new Binding { Path = "FontSize" });

                Player1Name.SetBinding(Label.MarginProperty, new Binding { Path = "TopWinCardsWidthMargin" });
                HandItemGrid.Children.Add(Player1Name);

                var BackPlayerFrame = new Image
                {
                    Source = new ImageSourceConverter().ConvertFromInvariantString("CardBg.png") as ImageSource ?? default(ImageSource),
                    WidthRequest = 50,
                    HeightRequest = 50,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Fill,
                };
                Grid.SetColumn(BackPlayerFrame, 3);
                Grid.SetColumnSpan(BackPlayerFrame, 3);
                Grid.SetRow(BackPlayerFrame, 0);
                Grid.SetRowSpan(BackPlayerFrame, 5);
                if (Device.RuntimePlatform == Device.Android)
                    BackPlayerFrame.SetDynamicResource(Image.StyleProperty, "SecondWonPlayerCard");
                BackPlayerFrame.SetBinding(Image.MarginProperty, new Binding { Path = "WinCardsWidthMargin" });
                HandItemGrid.Children.Add(BackPlayerFrame);

                var Player2Name = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Scale = 0.8,
                    TextColor = Color.FromHex("#948763"),

                };
                Grid.SetRow(Player2Name, 4);
                Grid.SetColumn(Player2Name, 3);
                Grid.SetColumnSpan(Player2Name, 3);
                Grid.SetRowSpan(Player2Name, 3);
                Player2Name.SetBinding(Label.TextProperty, new Binding { Path = "Player2Name" });
                Player2Name.SetBinding(Label.FontSizeProperty, new Binding { Path = "FontSize" });

                Player2Name.SetBinding(Label.MarginProperty, new Binding { Path = "TopWinCardsWidthMargin" });
                HandItemGrid.Children.Add(Player2Name);

                #endregion

                #region AllCards

                var SKIACard3 = new SkiaSharp.Views.Forms.SKCanvasView
                {
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Fill
                };

                SKIACard3.BindingContext = this.BindingContext;
                SKIACard3.Margin = new Thickness(0);
                SKIACard3.PaintSurface += OnCanvasView3PaintSurface;
                SKIACard3.SetDynamicResource(Image.StyleProperty, "MyHandPotBg");

                HandItemGrid.Children.Add(SKIACard3);

                var SKIACard4 = new SkiaSharp.Views.Forms.SKCanvasView
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                SKIACard4.BindingContext = this.BindingContext;
                SKIACard4.Margin = new Thickness(0);
                SKIACard4.PaintSurface += OnCanvasView4PaintSurface;
                SKIACard4.SetDynamicResource(Image.StyleProperty, "MyHandPotBg");

                HandItemGrid.Children.Add(SKIACard4);

                #endregion

                #region [Player Card View]

                var ImgPlayerFrame = new Image
                {
                    Source = new ImageSourceConverter().ConvertFromInvariantString("CardBg.png") as ImageSource ?? default(ImageSource),
                    WidthRequest = 50,
                    HeightRequest = 50,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Fill,
                };
                Grid.SetColumn(ImgPlayerFrame, 1);
                Grid.SetColumnSpan(ImgPlayerFrame, 3);
                Grid.SetRow(ImgPlayerFrame, 0);
                Grid.SetRowSpan(ImgPlayerFrame, 5);
                if (Device.RuntimePlatform == Device.Android)
                    ImgPlayerFrame.SetDynamicResource(Image.StyleProperty, "FirstPlayerCard");

                ImgPlayerFrame.SetBinding(Image.MarginProperty, new Binding { Path = "WinCardsWidthMarginLeftPotFrame" });
                Grid.SetRow(SKIACard3, 0);
                Grid.SetColumn(SKIACard3, 1);
                Grid.SetColumnSpan(SKIACard3, 3);
                Grid.SetRowSpan(SKIACard3, 5);
                Grid.SetRow(SKIACard4, 0);
                Grid.SetColumn(SKIACard4, 1);
                Grid.SetColumnSpan(SKIACard4, 3);
                Grid.SetRowSpan(SKIACard4, 5);
                HandItemGrid.Children.Add(ImgPlayerFrame);

                var Player3Name = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Scale = 0.8,
                    TextColor = Color.FromHex("#948763"),

                };
                Grid.SetRow(Player3Name, 0);
                Grid.SetColumn(Player3Name, 1);
                Grid.SetColumnSpan(Player3Name, 3);
                Grid.SetRowSpan(Player3Name, 3);
                Player3Name.SetBinding(Label.TextProperty, new Binding { Path = "Player1Name" });
                Player3Name.SetBinding(Label.FontSizeProperty, new Binding { Path = "FontSize" });
                Player3Name.SetBinding(Label.MarginProperty, new Binding { Path = "TopWinCardsWidthMargin" });
                HandItemGrid.Children.Add(Player3Name);

                var BackPlayerBackFrame = new Image
                {
                    Source = new ImageSourceConverter().ConvertFromInvariantString("CardBg.png") as ImageSource ?? default(ImageSource),
                    WidthRequest = 50,
                    HeightRequest = 50,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Fill,
                };
                Grid.SetColumn(BackPlayerBackFrame, 3);
                Grid.SetColumnSpan(BackPlayerBackFrame, 3);
                Grid.SetRow(BackPlayerBackFrame, 0);
                Grid.SetRowSpan(BackPlayerBackFrame, 5);
                if (Device.RuntimePlatform == Device.Android)
                    BackPlayerBackFrame.SetDynamicResource(Image.StyleProperty, "SecondPlayerCard");
                BackPlayerBackFrame.SetBinding(Image.MarginProperty, new Binding { Path = "WinCardsWidthMargin" });
                HandItemGrid.Children.Add(BackPlayerBackFrame);

                var Player4Name = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Scale = 0.8,
                    TextColor = Color.FromHex("#948763"),

                };
                Grid.SetRow(Player4Name, 4);
                Grid.SetColumn(Player4Name, 3);
                Grid.SetColumnSpan(Player4Name, 3);
                Grid.SetRowSpan(Player4Name, 3);
                Player4Name.SetBinding(Label.TextProperty, new Binding { Path = "Player2Name" });
                Player4Name.SetBinding(Label.FontSizeProperty, new Binding { Path = "FontSize" });

                Player4Name.SetBinding(Label.MarginProperty, new Binding { Path = "TopWinCardsWidthMargin" });
                HandItemGrid.Children.Add(Player4Name);


                #endregion

                var v = new ViewCell
                {
                    View = HandItemGrid
                };

                return v;
            });
            #endregion

            DataGrid.Children.Add(HandDetailList);


            #endregion

            #endregion

            #region Game Type
            ObjGameTypeList = new WelmeRa.Views.Menu.GameTypeList
            {
                IsVisible = false,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,

            };
            Grid.SetRow(ObjGameTypeList, 2);
            Grid.SetRowSpan(ObjGameTypeList, 4);
            Grid.SetColumn(ObjGameTypeList, 1);
            Grid.SetColumnSpan(ObjGameTypeList, 4);
            ObjGameTypeList.OnSelectGameType += ObjGameTypeList_OnSelectGameType;

            DataGrid.Children.Add(ObjGameTypeList);
            #endregion

            #region Calendar
            CalendarCtrl = new XamForms.Controls.Calendar
            {
                IsVisible = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                BackgroundColor = Color.FromHex("#212029"),
                DatesBackgroundColor = Color.FromHex("#212029"),
                DatesTextColor = Color.White,
                DatesFontSize = 10,
                BorderWidth = 0,
                BorderColor = Color.FromHex("#212029"),
                WeekdaysTextColor = Color.White,
                WeekdaysBackgroundColor = Color.FromHex("#212029"),
                WeekdaysFontSize = 12,
                Padding = 0,
                DatesBackgroundColorOutsideMonth = Color.FromHex("#212029"),
                TitleLabelTextColor = Color.White,
                TitleLabelFontSize = 14,
                SelectedFontSize = 14,
                SelectedBorderWidth = 2,
                SelectedBorderColor = Color.FromHex("#10528F"),
                SelectedTextColor = Color.FromHex("#CEBE63"),
                TitleLeftArrowTextColor = Color.FromHex("#10528F"),
                TitleRightArrowTextColor = Color.FromHex("#10528F"),
                DisableDatesLimitToMaxMinRange = true,
                DisabledBackgroundColor = Color.Transparent,
                DisabledBorderWidth = 0,
                DisabledBorderColor = Color.Transparent,
                DisabledFontSize = 10,
                DisabledTextColor = Color.FromHex("#636563"),
                DatesTextColorOutsideMonth = Color.FromHex("#636563"),
            };
            Grid.SetRow(CalendarCtrl, 1);
            Grid.SetRowSpan(CalendarCtrl, 5);
            Grid.SetColumn(CalendarCtrl, 1);
            Grid.SetColumnSpan(CalendarCtrl, 4);
            CalendarCtrl.DateClicked += StartDate_DateClicked;

            DataGrid.Children.Add(CalendarCtrl);
            #endregion

            #region Activity

            ActPageLoder = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Color = Color.White,
            };
            Grid.SetRow(ActPageLoder, 5);
            Grid.SetColumn(ActPageLoder, 0);
            Grid.SetColumnSpan(ActPageLoder, 6);
            ActPageLoder.SetBinding(ActivityIndicator.IsRunningProperty, new Binding { Path = "IsShowLoader" });
            ActPageLoder.SetBinding(Label.IsVisibleProperty, new Binding { Path = "IsShowLoader" });
            DataGrid.Children.Add(ActPageLoder);

            #endregion

            ContentGrid.Children.Add(DataGrid, 0, 1);

            #endregion

            root.Children.Add(ContentGrid, 0, 0);

            #endregion

            ((ICollection<View>)MainLayout.Children).Add(root);

            this.Content = MainLayout;
        }
    }
}
