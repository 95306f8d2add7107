/*
 * Shows a bounty tournament's details in a popup page whose layout is built in code. The
 * constructor builds the controls first, then copies entries of the given string array into the
 * value labels by BountyInfo_Constants index. The close icon and the OK button both finish the
 * same way: they play the shared tap sound and pop every open popup on the main thread. The close
 * icon also sets an accessibility message when TalkBack is on. ShowToast separately shows a
 * translated toast.
 */
using System;
using Plugin.Toast;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using TouchEffect.EventArgs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.LanguageHelpers;
using WelmeRa.Controllers;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.ActionButton;

namespace WelmeRa.Views.GlobalTournaments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BountyTournamentInfo : PopupPage
    {
        private Label LblBountyInfo;
        private Image ImgClosePopup;
        private Label LblBountyType;
        private Label LblBountyTypeTxt;
        private Label LblBountyFees;
        private Label LblBountyFeesTxt;
        private Label LblBountyPlayer;
        private Label LblBountyPlayerTxt;
        private Label LblBountyPool;
        private Label LblBountyPoolTxt;
        private Label LblBountyDescription;
        private Label LblBountyDescriptionTxt;
        private Image ImgFooterBG;
        private SubmitImage lblOK;

        /// <summary>
        /// The constructor reads this array once, so later changes to it don't update the labels.
        /// </summary>
        public string[] BountyInfo;
        public BountyTournamentInfo(string[] arrBountyInfo)
        {
            // Must run first, because the labels assigned below are created there and are null
            // until it returns.
            InitializeComponent();
            BountyInfo = arrBountyInfo;

            // Every index used here must fall inside the array: a shorter array throws
            // IndexOutOfRangeException and a null one throws NullReferenceException. This line
            // replaces the translated heading that LblBountyInfo got during layout.
            LblBountyInfo.Text = BountyInfo[(int)BountyInfo_Constants.Event_Name];
            LblBountyTypeTxt.Text = BountyInfo[(int)BountyInfo_Constants.Event_Type];
            LblBountyFeesTxt.Text = BountyInfo[(int)BountyInfo_Constants.Fees];
            LblBountyPlayerTxt.Text = BountyInfo[(int)BountyInfo_Constants.Bounty_Amount];
            LblBountyPoolTxt.Text = BountyInfo[(int)BountyInfo_Constants.Add_On_Bounty];
            LblBountyDescriptionTxt.Text = BountyInfo[(int)BountyInfo_Constants.Bounty_Description];
        }

        /// <summary>
        /// A background tap does not close the popup, and it scales in and out at the centre over
        /// 200 ms. It sits in the middle cell of a 5/90/5 by 25/50/25 star grid, so it takes 90% of
        /// the width and 50% of the height. Fixed 50-unit header and footer rows surround a
        /// scrolling details grid whose eight star columns add up to 100. A caption at column 1
        /// spanning 3 columns therefore gets 10+19+19 = 48 of them. The player and pool rows share
        /// row 2 and start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            CloseWhenBackgroundIsClicked = false;
            HasKeyboardOffset = false;
            Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Center,
                PositionOut = MoveAnimationOptions.Center,
                ScaleIn = 1,
                ScaleOut = 1,
                DurationIn = 200,
                DurationOut = 200,
                EasingIn = Easing.CubicIn,
                EasingOut = Easing.SpringOut,
                HasBackgroundAnimation = true
            };

            var outerGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(5) });
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(90) });
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(5) });
            outerGrid.RowDefinitions.Add(new RowDefinition { Height = Star(25) });
            outerGrid.RowDefinitions.Add(new RowDefinition { Height = Star(50) });
            outerGrid.RowDefinitions.Add(new RowDefinition { Height = Star(25) });

            var popupGrid = new Grid { RowSpacing = 0, Padding = new Thickness(0) };
            Grid.SetRow(popupGrid, 1);
            Grid.SetColumn(popupGrid, 1);
            popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(20) });
            popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(60) });
            popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(20) });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = Star(100) });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });

            var backgroundImage = new Image { Aspect = Aspect.Fill };
            Grid.SetRow(backgroundImage, 0);
            Grid.SetRowSpan(backgroundImage, 3);
            Grid.SetColumn(backgroundImage, 0);
            Grid.SetColumnSpan(backgroundImage, 3);
            backgroundImage.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupBackground));
            popupGrid.Children.Add(backgroundImage);

            var headerImage = new Image { Aspect = Aspect.Fill };
            Grid.SetRow(headerImage, 0);
            Grid.SetColumn(headerImage, 0);
            Grid.SetColumnSpan(headerImage, 3);
            headerImage.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupHeader));
            popupGrid.Children.Add(headerImage);

            LblBountyInfo = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Color.FromRgb(185, 185, 185),
                Text = Translate("LblBountyInfo"),
                FontSize = 20
            };
            Grid.SetRow(LblBountyInfo, 0);
            Grid.SetColumn(LblBountyInfo, 1);
            popupGrid.Children.Add(LblBountyInfo);

            ImgClosePopup = new Image
            {
                WidthRequest = 40,
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(5, 5, 5, 9)
            };
            Grid.SetRow(ImgClosePopup, 0);
            Grid.SetColumn(ImgClosePopup, 1);
            Grid.SetColumnSpan(ImgClosePopup, 2);
            ImgClosePopup.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupPageClose));
            var closeTap = new TapGestureRecognizer();
            closeTap.Tapped += OnBtnClosePopup;
            ImgClosePopup.GestureRecognizers.Add(closeTap);
            popupGrid.Children.Add(ImgClosePopup);

            var detailsScroll = new ScrollView();
            Grid.SetRow(detailsScroll, 1);
            Grid.SetColumn(detailsScroll, 0);
            Grid.SetColumnSpan(detailsScroll, 3);

            var detailsGrid = new Grid { RowSpacing = 0, Padding = new Thickness(0) };
            Grid.SetRow(detailsGrid, 1);
            Grid.SetColumn(detailsGrid, 1);
            foreach (var width in new double[] { 2, 10, 19, 19, 10, 19, 19, 2 })
                detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = Star(width) });
            foreach (var height in new double[] { 30, 30, 30, 30, 150 })
                detailsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(height) });

            LblBountyType = CreateCaption("LblBountyType", 0, 1, 3, true);
            detailsGrid.Children.Add(LblBountyType);
            LblBountyTypeTxt = CreateValue("BountyType", 0, 3, 4, true);
            detailsGrid.Children.Add(LblBountyTypeTxt);

            LblBountyFees = CreateCaption("LblBountyFees", 1, 1, 3, true);
            detailsGrid.Children.Add(LblBountyFees);
            LblBountyFeesTxt = CreateValue("BountyFees", 1, 3, 4, true);
            detailsGrid.Children.Add(LblBountyFeesTxt);

            LblBountyPlayer = CreateCaption("LblBountyPlayer", 2, 1, 3, false);
            detailsGrid.Children.Add(LblBountyPlayer);
            LblBountyPlayerTxt = CreateValue("BountyPlayer", 2, 3, 4, false);
            detailsGrid.Children.Add(LblBountyPlayerTxt);

            LblBountyPool = CreateCaption("LblBountyPool", 2, 1, 3, false);
            detailsGrid.Children.Add(LblBountyPool);
            LblBountyPoolTxt = CreateValue("BountyPool", 2, 3, 4, false);
            detailsGrid.Children.Add(LblBountyPoolTxt);

            LblBountyDescription = CreateCaption("LblBountyDescription", 3, 1, 4, true);
            detailsGrid.Children.Add(LblBountyDescription);

            LblBountyDescriptionTxt = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                FontSize = 15
            };
            Grid.SetRow(LblBountyDescriptionTxt, 4);
            Grid.SetColumn(LblBountyDescriptionTxt, 1);
            Grid.SetColumnSpan(LblBountyDescriptionTxt, 6);
            LblBountyDescriptionTxt.SetDynamicResource(VisualElement.StyleProperty, "CommonLabelColor");
            LblBountyDescriptionTxt.SetBinding(Label.TextProperty, "BountyDesc");
            detailsGrid.Children.Add(LblBountyDescriptionTxt);

            detailsScroll.Content = detailsGrid;
            popupGrid.Children.Add(detailsScroll);

            ImgFooterBG = new Image { Aspect = Aspect.Fill, Margin = new Thickness(1) };
            Grid.SetRow(ImgFooterBG, 2);
            Grid.SetColumn(ImgFooterBG, 0);
            Grid.SetColumnSpan(ImgFooterBG, 3);
            ImgFooterBG.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupFooter));
            popupGrid.Children.Add(ImgFooterBG);

            lblOK = new SubmitImage
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 164,
                HeightRequest = 40
            };
            Grid.SetRow(lblOK, 2);
            Grid.SetColumn(lblOK, 1);
            lblOK.SetValue(SubmitImage.RegularSourceProperty, ImageSource.FromFile("BtnBlank"));
            lblOK.LabelText = Translate("lblOK");
            lblOK.SetValue(SubmitImage.RegularScaleProperty, 1d);
            lblOK.SetValue(SubmitImage.PressedScaleProperty, 0.9);
            lblOK.Completed += Handle_TouchCompleted;
            popupGrid.Children.Add(lblOK);

            outerGrid.Children.Add(popupGrid);

            var relativeLayout = new RelativeLayout();
            relativeLayout.Children.Add(outerGrid,
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                heightConstraint: Constraint.RelativeToParent(parent => parent.Height));

            Content = new ScrollView { Content = relativeLayout };
        }

        static GridLength Star(double value) => new GridLength(value, GridUnitType.Star);

        /// <summary>
        /// Calls the markup extension directly with no service provider and casts its result to
        /// string.
        /// </summary>
        static string Translate(string key) => (string)new TranslateExtension { Text = key }.ProvideValue(null);

        /// <summary>
        /// Returns a translated, styled caption placed in the given cell; the caller still has to
        /// add it to the grid.
        /// </summary>
        static Label CreateCaption(string key, int row, int column, int columnSpan, bool isVisible)
        {
            var label = new Label
            {
                IsVisible = isVisible,
                Text = Translate(key),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 15
            };
            Grid.SetRow(label, row);
            Grid.SetColumn(label, column);
            Grid.SetColumnSpan(label, columnSpan);
            label.SetDynamicResource(VisualElement.StyleProperty, "CommonLabelColor");
            return label;
        }

        /// <summary>
        /// Works like CreateCaption, but the text comes from a binding to path on the binding
        /// context, and a 5-unit left margin sets it apart from its caption.
        /// </summary>
        static Label CreateValue(string path, int row, int column, int columnSpan, bool isVisible)
        {
            var label = new Label
            {
                IsVisible = isVisible,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 15,
                Margin = new Thickness(5, 0, 0, 0)
            };
            Grid.SetRow(label, row);
            Grid.SetColumn(label, column);
            Grid.SetColumnSpan(label, columnSpan);
            label.SetDynamicResource(VisualElement.StyleProperty, "CommonLabelColor");
            label.SetBinding(Label.TextProperty, path);
            return label;
        }

        /// <summary>
        /// Adapts the tap gesture's EventArgs to the touch handler's signature, so a tap on the
        /// icon runs the same close path.
        /// </summary>
        void OnBtnClosePopup(object sender, EventArgs e) => ImgClosePopup_TouchCompleted(sender, new TouchCompletedEventArgs(null));

        void Handle_TouchCompleted(object sender, TouchCompletedEventArgs e)
        {
            try
            {
                // The try block covers only the queuing of this work. An exception thrown inside
                // the lambda happens later on the main thread and is not caught here, and the task
                // from PopAllPopUpAsync is not awaited.
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => {
                    SController.PlayCommonButtonTapAudio();

                    SController.PopAllPopUpAsync();
                });
            }
            catch (Exception ex)
            {
                // Tags the exception with context keys and writes it to the console; it is not
                // rethrown.
                ex.Data["Method Name"] = "Handle_TouchCompleted";
                ex.Data["Parameters"] = "object sender, TouchCompletedEventArgs e";
                ex.Data["Class Name"] = "BountyTournamentInfo";
                ex.Data["File Name"] = "BountyTournamentInfo.xaml.cs";
                Console.WriteLine(ex.ToString());
            }
        }

        void ImgClosePopup_TouchCompleted(object sender, TouchCompletedEventArgs e)
        {
            try
            {
                //Check is better, 1 is Talk Back ON, 0 is OFF
                if (WelmeRa.App.sharedModel.GeneralSettingForTalkBack == 1)
                {
                    // Both steps happen before the close is queued below, so the message and the
                    // effect are in place when the popup is popped.
                    Global.AccessibilityText = Translation.Getvalue("CloseMsg");
                    ImgClosePopup.Effects.Add(new AccessibilityEffect());
                }

                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => {
                    SController.PlayCommonButtonTapAudio();

                    SController.PopAllPopUpAsync();
                });
            }
            catch (Exception ex)
            {
                ex.Data["Method Name"] = "ImgClosePopup_TouchCompleted";
                ex.Data["Parameters"] = "object sender, TouchCompletedEventArgs e";
                ex.Data["Class Name"] = "BountyTournamentinfo";
                ex.Data["File Name"] = "BountyTournamentInfo.xaml.cs";
                Console.WriteLine(ex.ToString());
            }
        }

        public void ShowToast()
        {
            CrossToastPopUp.Current.ShowToastMessage(Translation.Getvalue("Hud_Bounty_Toast_msg"));
        }
    }
}
