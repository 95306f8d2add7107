/*
 * Builds the KYC upload popup in code, binding its fields to the binding context and disabling the
 * form while IsShowLoadrPage shows the loader.
 */
namespace WelmeRa.Views.Cashier {
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Rg.Plugins.Popup.Animations;
    using Rg.Plugins.Popup.Enums;
    using Rg.Plugins.Popup.Pages;
    using WelmeRa.LanguageHelpers;
    using WelmeRa.NativeControls;
    using WelmeRa.UtilityClasses;
    
    
    public partial class UploadKYCDocument : PopupPage {
        
        private void InitializeComponent() {
            var objBoolConvert = new InverseBooleanConverter();
            Resources = new ResourceDictionary();
            Resources.Add("ObjBoolConvert", objBoolConvert);

            CloseWhenBackgroundIsClicked = false;
            HasKeyboardOffset = false;

            var scaleAnimation = new ScaleAnimation();
            scaleAnimation.PositionIn = MoveAnimationOptions.Center;
            scaleAnimation.PositionOut = MoveAnimationOptions.Center;
            scaleAnimation.ScaleIn = 1d;
            scaleAnimation.ScaleOut = 1d;
            scaleAnimation.DurationIn = 200;
            scaleAnimation.DurationOut = 200;
            scaleAnimation.EasingIn = Easing.CubicIn;
            scaleAnimation.EasingOut = Easing.SpringOut;
            scaleAnimation.HasBackgroundAnimation = true;
            Animation = scaleAnimation;

            var mainLayout = new RelativeLayout();

            MainGrid = new Grid();
            MainGrid.RowSpacing = 0d;
            MainGrid.ColumnSpacing = 0d;
            MainGrid.SetValue(RelativeLayout.HeightConstraintProperty, Constraint.RelativeToParent(parent => parent.Height * 1d + 0d));
            MainGrid.SetValue(RelativeLayout.WidthConstraintProperty, Constraint.RelativeToParent(parent => parent.Width * 1d + 0d));
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(96, GridUnitType.Star) });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(8, GridUnitType.Star) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(84, GridUnitType.Star) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(8, GridUnitType.Star) });

            var rboxMainKYCPopup = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView();
            Grid.SetRow(rboxMainKYCPopup, 1);
            Grid.SetColumn(rboxMainKYCPopup, 1);
            rboxMainKYCPopup.HorizontalOptions = LayoutOptions.FillAndExpand;
            rboxMainKYCPopup.VerticalOptions = LayoutOptions.FillAndExpand;
            rboxMainKYCPopup.SetDynamicResource(VisualElement.StyleProperty, "CashierCommonPopupStyle");
            rboxMainKYCPopup.SetValue(global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView.CornerRadiusProperty, 5d);
            MainGrid.Children.Add(rboxMainKYCPopup);

            var innerGrid = new Grid();
            Grid.SetRow(innerGrid, 1);
            Grid.SetColumn(innerGrid, 1);
            innerGrid.RowSpacing = 0d;
            innerGrid.Padding = new Thickness(0d);
            innerGrid.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsShowLoadrPage", converter: objBoolConvert));
            innerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100, GridUnitType.Star) });
            innerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50, GridUnitType.Absolute) });
            innerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100, GridUnitType.Star) });

            var rboxSecondaryKYCPopup = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView();
            Grid.SetRow(rboxSecondaryKYCPopup, 0);
            Grid.SetColumn(rboxSecondaryKYCPopup, 0);
            rboxSecondaryKYCPopup.HorizontalOptions = LayoutOptions.FillAndExpand;
            rboxSecondaryKYCPopup.VerticalOptions = LayoutOptions.FillAndExpand;
            rboxSecondaryKYCPopup.BackgroundColor = Color.FromHex("#ABAAA9");
            rboxSecondaryKYCPopup.SetValue(global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView.BorderColorProperty, Color.FromHex("#ABAAA9"));
            rboxSecondaryKYCPopup.SetValue(global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView.BorderThicknessProperty, 2);
            rboxSecondaryKYCPopup.SetValue(global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView.CornerRadiusProperty, 0d);
            rboxSecondaryKYCPopup.Margin = new Thickness(2d, 2d, 2d, 0d);
            innerGrid.Children.Add(rboxSecondaryKYCPopup);

            lblKycPopup = new Label();
            Grid.SetRow(lblKycPopup, 0);
            Grid.SetColumn(lblKycPopup, 0);
            lblKycPopup.HorizontalOptions = LayoutOptions.CenterAndExpand;
            lblKycPopup.VerticalOptions = LayoutOptions.Center;
            lblKycPopup.TextColor = Color.White;
            lblKycPopup.Text = Translate("lblKycPopup");
            lblKycPopup.FontSize = 22d;
            innerGrid.Children.Add(lblKycPopup);

            ImgClosePopup = new Image();
            Grid.SetRow(ImgClosePopup, 0);
            Grid.SetColumn(ImgClosePopup, 0);
            ImgClosePopup.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.IconCircle_PopupPageClose));
            ImgClosePopup.WidthRequest = 32d;
            ImgClosePopup.HeightRequest = 32d;
            ImgClosePopup.HorizontalOptions = LayoutOptions.End;
            ImgClosePopup.VerticalOptions = LayoutOptions.Center;
            ImgClosePopup.Margin = new Thickness(5d);
            var closeTap = new TapGestureRecognizer();
            closeTap.Tapped += OnBtnClosePopup;
            ImgClosePopup.GestureRecognizers.Add(closeTap);
            innerGrid.Children.Add(ImgClosePopup);

            var subMainGrid = new Grid();
            subMainGrid.RowSpacing = 0d;
            subMainGrid.ColumnSpacing = 0d;
            subMainGrid.Margin = new Thickness(5d, 5d, 5d, 10d);
            Grid.SetRow(subMainGrid, 1);
            Grid.SetColumn(subMainGrid, 0);
            subMainGrid.Padding = new Thickness(0d);
            subMainGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
            subMainGrid.VerticalOptions = LayoutOptions.FillAndExpand;
            subMainGrid.BackgroundColor = Color.Transparent;
            subMainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(120, GridUnitType.Absolute) });
            subMainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40, GridUnitType.Absolute) });
            subMainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Absolute) });
            subMainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(55, GridUnitType.Absolute) });
            subMainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(55, GridUnitType.Absolute) });
            subMainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(55, GridUnitType.Absolute) });
            subMainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(55, GridUnitType.Absolute) });
            subMainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50, GridUnitType.Absolute) });
            subMainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20, GridUnitType.Absolute) });
            subMainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(110, GridUnitType.Absolute) });
            subMainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            subMainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            subMainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            subMainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });

            KYCDocument1 = new Image();
            KYCDocument1.Aspect = Aspect.Fill;
            KYCDocument1.Source = ImageSource.FromFile("AddFiles");
            Grid.SetRow(KYCDocument1, 0);
            Grid.SetColumn(KYCDocument1, 0);
            Grid.SetColumnSpan(KYCDocument1, 2);
            KYCDocument1.VerticalOptions = LayoutOptions.Center;
            KYCDocument1.HorizontalOptions = LayoutOptions.Center;
            KYCDocument1.HeightRequest = 120d;
            KYCDocument1.WidthRequest = 120d;
            KYCDocument1.Margin = new Thickness(0d, 0d, 5d, 0d);
            var document1Tap = new TapGestureRecognizer();
            document1Tap.Tapped += OnImageClick;
            KYCDocument1.GestureRecognizers.Add(document1Tap);
            subMainGrid.Children.Add(KYCDocument1);

            var lblPanCard = new Label();
            Grid.SetRow(lblPanCard, 1);
            Grid.SetColumn(lblPanCard, 0);
            Grid.SetColumnSpan(lblPanCard, 2);
            lblPanCard.FontSize = 14d;
            lblPanCard.Text = "Pan Card";
            lblPanCard.LineBreakMode = LineBreakMode.NoWrap;
            lblPanCard.TextColor = Color.Black;
            lblPanCard.VerticalOptions = LayoutOptions.Center;
            lblPanCard.HorizontalOptions = LayoutOptions.Center;
            lblPanCard.Margin = new Thickness(5d);
            subMainGrid.Children.Add(lblPanCard);

            var cmdRemove1File = new Image();
            Grid.SetRow(cmdRemove1File, 1);
            Grid.SetColumn(cmdRemove1File, 1);
            cmdRemove1File.Source = ImageSource.FromFile("delete");
            cmdRemove1File.HeightRequest = 30d;
            cmdRemove1File.WidthRequest = 30d;
            cmdRemove1File.VerticalOptions = LayoutOptions.Center;
            cmdRemove1File.HorizontalOptions = LayoutOptions.End;
            var delete1Tap = new TapGestureRecognizer();
            delete1Tap.Tapped += OnDelete1Click;
            cmdRemove1File.GestureRecognizers.Add(delete1Tap);
            subMainGrid.Children.Add(cmdRemove1File);

            KYCDocument2 = new Image();
            KYCDocument2.Aspect = Aspect.Fill;
            KYCDocument2.Source = ImageSource.FromFile("AddFiles");
            Grid.SetRow(KYCDocument2, 0);
            Grid.SetColumn(KYCDocument2, 2);
            Grid.SetColumnSpan(KYCDocument2, 2);
            KYCDocument2.VerticalOptions = LayoutOptions.Center;
            KYCDocument2.HorizontalOptions = LayoutOptions.Center;
            KYCDocument2.HeightRequest = 120d;
            KYCDocument2.WidthRequest = 120d;
            KYCDocument2.Margin = new Thickness(5d, 0d, 0d, 0d);
            var document2Tap = new TapGestureRecognizer();
            document2Tap.Tapped += OnKYCDocument2;
            KYCDocument2.GestureRecognizers.Add(document2Tap);
            subMainGrid.Children.Add(KYCDocument2);

            var lblAadharCard = new Label();
            Grid.SetRow(lblAadharCard, 1);
            Grid.SetColumn(lblAadharCard, 2);
            Grid.SetColumnSpan(lblAadharCard, 2);
            lblAadharCard.FontSize = 14d;
            lblAadharCard.Text = "Aadhar Card";
            lblAadharCard.LineBreakMode = LineBreakMode.NoWrap;
            lblAadharCard.TextColor = Color.Black;
            lblAadharCard.VerticalOptions = LayoutOptions.Center;
            lblAadharCard.HorizontalOptions = LayoutOptions.Center;
            lblAadharCard.Margin = new Thickness(5d);
            subMainGrid.Children.Add(lblAadharCard);

            var cmdRemove2File = new Image();
            Grid.SetRow(cmdRemove2File, 1);
            Grid.SetColumn(cmdRemove2File, 3);
            cmdRemove2File.Source = ImageSource.FromFile("delete");
            cmdRemove2File.HeightRequest = 30d;
            cmdRemove2File.WidthRequest = 30d;
            cmdRemove2File.VerticalOptions = LayoutOptions.Center;
            cmdRemove2File.HorizontalOptions = LayoutOptions.End;
            var delete2Tap = new TapGestureRecognizer();
            delete2Tap.Tapped += OnDelete2Click;
            cmdRemove2File.GestureRecognizers.Add(delete2Tap);
            subMainGrid.Children.Add(cmdRemove2File);

            lblPanNo = new NativeEntry();
            lblPanNo.IsPlaneTextBG = true;
            Grid.SetRow(lblPanNo, 3);
            Grid.SetColumn(lblPanNo, 0);
            Grid.SetColumnSpan(lblPanNo, 4);
            lblPanNo.SetBinding(Entry.TextProperty, new Binding("PANCardNumber"));
            lblPanNo.Placeholder = Translate("lblPanNo");
            lblPanNo.VerticalOptions = LayoutOptions.CenterAndExpand;
            lblPanNo.HorizontalOptions = LayoutOptions.FillAndExpand;
            lblPanNo.SetDynamicResource(VisualElement.StyleProperty, "CommonEntryPlaceholder");
            lblPanNo.FontSize = 16d;
            lblPanNo.TextColor = Color.Black;
            lblPanNo.IsBorderless = true;
            lblPanNo.Margin = new Thickness(10d, 0d, 10d, 0d);
            subMainGrid.Children.Add(lblPanNo);

            lblAdharNo = new NativeEntry();
            lblAdharNo.IsPlaneTextBG = true;
            Grid.SetRow(lblAdharNo, 4);
            Grid.SetColumn(lblAdharNo, 0);
            Grid.SetColumnSpan(lblAdharNo, 4);
            lblAdharNo.SetBinding(Entry.TextProperty, new Binding("AdharCardNumber"));
            lblAdharNo.Placeholder = Translate("lblAdharNo");
            lblAdharNo.VerticalOptions = LayoutOptions.CenterAndExpand;
            lblAdharNo.HorizontalOptions = LayoutOptions.FillAndExpand;
            lblAdharNo.SetDynamicResource(VisualElement.StyleProperty, "CommonEntryPlaceholder");
            lblAdharNo.FontSize = 16d;
            lblAdharNo.TextColor = Color.Black;
            lblAdharNo.SetValue(NativeEntry.IsOnlyNumbersProperty, true);
            lblAdharNo.IsBorderless = true;
            lblAdharNo.Margin = new Thickness(10d, 0d, 10d, 0d);
            subMainGrid.Children.Add(lblAdharNo);

            txt_FirstName = new NativeEntry();
            txt_FirstName.IsPlaneTextBG = true;
            Grid.SetRow(txt_FirstName, 5);
            Grid.SetColumn(txt_FirstName, 0);
            Grid.SetColumnSpan(txt_FirstName, 4);
            txt_FirstName.SetBinding(Entry.TextProperty, new Binding("PlayerFirstName"));
            txt_FirstName.Placeholder = Translate("lblFirstName");
            txt_FirstName.VerticalOptions = LayoutOptions.CenterAndExpand;
            txt_FirstName.HorizontalOptions = LayoutOptions.FillAndExpand;
            txt_FirstName.SetDynamicResource(VisualElement.StyleProperty, "CommonEntryPlaceholder");
            txt_FirstName.FontSize = 16d;
            txt_FirstName.TextColor = Color.Black;
            txt_FirstName.IsBorderless = true;
            txt_FirstName.Margin = new Thickness(10d, 0d, 10d, 0d);
            subMainGrid.Children.Add(txt_FirstName);

            txt_LastName = new NativeEntry();
            txt_LastName.IsPlaneTextBG = true;
            Grid.SetRow(txt_LastName, 6);
            Grid.SetColumn(txt_LastName, 0);
            Grid.SetColumnSpan(txt_LastName, 4);
            txt_LastName.SetBinding(Entry.TextProperty, new Binding("PlayerLastName"));
            txt_LastName.Placeholder = Translate("lblLastName");
            txt_LastName.VerticalOptions = LayoutOptions.CenterAndExpand;
            txt_LastName.HorizontalOptions = LayoutOptions.FillAndExpand;
            txt_LastName.SetDynamicResource(VisualElement.StyleProperty, "CommonEntryPlaceholder");
            txt_LastName.FontSize = 16d;
            txt_LastName.TextColor = Color.Black;
            txt_LastName.IsBorderless = true;
            txt_LastName.Margin = new Thickness(10d, 0d, 10d, 0d);
            subMainGrid.Children.Add(txt_LastName);

            SubmitButton = new Image();
            Grid.SetRow(SubmitButton, 7);
            Grid.SetColumn(SubmitButton, 0);
            Grid.SetColumnSpan(SubmitButton, 4);
            SubmitButton.Source = ImageSource.FromFile("BtnBlankCashier");
            SubmitButton.BackgroundColor = Color.Transparent;
            SubmitButton.WidthRequest = 164d;
            SubmitButton.HeightRequest = 40d;
            SubmitButton.VerticalOptions = LayoutOptions.Center;
            SubmitButton.HorizontalOptions = LayoutOptions.Center;
            var submitTap = new TapGestureRecognizer();
            submitTap.Tapped += OnSubmitButton;
            SubmitButton.GestureRecognizers.Add(submitTap);
            subMainGrid.Children.Add(SubmitButton);

            LblSubmitButton = new Label();
            Grid.SetRow(LblSubmitButton, 7);
            Grid.SetColumn(LblSubmitButton, 0);
            Grid.SetColumnSpan(LblSubmitButton, 4);
            LblSubmitButton.FontSize = 20d;
            LblSubmitButton.TextColor = Color.FromHex("#2C2D2E");
            LblSubmitButton.Text = Translate("LblSubmitButton");
            LblSubmitButton.VerticalOptions = LayoutOptions.Center;
            LblSubmitButton.HorizontalOptions = LayoutOptions.Center;
            var submitLabelTap = new TapGestureRecognizer();
            submitLabelTap.Tapped += OnSubmitButton;
            LblSubmitButton.GestureRecognizers.Add(submitLabelTap);
            subMainGrid.Children.Add(LblSubmitButton);

            var lblNote = new Label();
            Grid.SetRow(lblNote, 8);
            Grid.SetColumn(lblNote, 0);
            Grid.SetColumnSpan(lblNote, 4);
            lblNote.TextColor = Color.Black;
            lblNote.Text = "Note:";
            lblNote.VerticalOptions = LayoutOptions.Center;
            lblNote.HorizontalOptions = LayoutOptions.Start;
            lblNote.Margin = new Thickness(3d, 0d, 0d, 0d);
            if (Device.RuntimePlatform == Device.iOS) {
                lblNote.FontSize = 13d;
            }
            subMainGrid.Children.Add(lblNote);

            var kycNotesScroll = new ScrollView();
            Grid.SetRow(kycNotesScroll, 9);
            Grid.SetColumn(kycNotesScroll, 0);
            Grid.SetColumnSpan(kycNotesScroll, 4);
            kycNotesScroll.HorizontalOptions = LayoutOptions.FillAndExpand;
            kycNotesScroll.VerticalOptions = LayoutOptions.FillAndExpand;
            kycNotesScroll.Margin = new Thickness(0d, 0d, 0d, 5d);

            KycNote1 = new Label();
            KycNote1.TextColor = Color.Black;
            KycNote1.SetBinding(Label.TextProperty, new Binding("KYCNote"));
            KycNote1.VerticalOptions = LayoutOptions.Center;
            KycNote1.HorizontalOptions = LayoutOptions.Start;
            KycNote1.Margin = new Thickness(5d, 0d, 0d, 0d);
            if (Device.RuntimePlatform == Device.iOS) {
                KycNote1.FontSize = 12d;
            }
            kycNotesScroll.Content = KycNote1;
            subMainGrid.Children.Add(kycNotesScroll);

            innerGrid.Children.Add(subMainGrid);

            LoginPageLoder = new ActivityIndicator();
            Grid.SetRow(LoginPageLoder, 1);
            Grid.SetColumn(LoginPageLoder, 0);
            LoginPageLoder.HorizontalOptions = LayoutOptions.CenterAndExpand;
            LoginPageLoder.VerticalOptions = LayoutOptions.CenterAndExpand;
            LoginPageLoder.Color = Color.FromHex("#1777CE");
            LoginPageLoder.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsShowLoadrPage"));
            LoginPageLoder.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsShowLoadrPage"));
            innerGrid.Children.Add(LoginPageLoder);

            MainGrid.Children.Add(innerGrid);
            ((System.Collections.Generic.ICollection<View>)mainLayout.Children).Add(MainGrid);
            Content = mainLayout;
        }

        /// <summary>
        /// Resolves a key through TranslateExtension directly, passing no service provider.
        /// </summary>
        private static string Translate(string key) {
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }
    }
}
