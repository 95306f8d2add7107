namespace WelmeRa.Views.Profile
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using Rg.Plugins.Popup.Animations;
	using Rg.Plugins.Popup.Enums;
	using Rg.Plugins.Popup.Pages;
	using RoundedBoxView.Forms.Plugin.Abstractions;
	using Xamarin.Forms;
	using Xamarin.Forms.Internals;
	using Xamarin.Forms.Xaml;
	using WelmeRa.LanguageHelpers;
	using WelmeRa.UtilityClasses;
	using WelmeRa.Views.ActionButton;
	using WelmeRa.Views.Menu;

	public partial class ChatSettingPopup : PopupPage
	{
		private void InitializeComponent()
		{
			var resourceLoadingQuery = new ResourceLoader.ResourceLoadingQuery
			{
				AssemblyName = typeof(ChatSettingPopup).GetTypeInfo().Assembly.GetName(),
				ResourcePath = "Views/Profile/ChatSettingPopup.xaml",
				Instance = this
			};
			if (ResourceLoader.CanProvideContentFor(resourceLoadingQuery))
			{
				__InitComponentRuntime();
				return;
			}
			if (Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null && Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(GetType()) != null)
			{
				__InitComponentRuntime();
				return;
			}

			INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
			NameScope.SetNameScope(this, nameScope);

			void Register(string name, Element element)
			{
				nameScope.RegisterName(name, element);
				if (element.StyleId == null)
				{
					element.StyleId = name;
				}
			}

			string Translate(string key)
			{
				return (string)new TranslateExtension { Text = key }.ProvideValue(null);
			}

			void AddTap(View view, EventHandler handler)
			{
				var tap = new TapGestureRecognizer();
				tap.Tapped += handler;
				view.GestureRecognizers.Add(tap);
			}

			// Page
			CloseWhenBackgroundIsClicked = false;
			HasKeyboardOffset = false;
			BackgroundColor = new Color(0.027450980618596077D, 0.0313725508749485D, 0.03921568766236305D, 0.6000000238418579D);
			Animation = new ScaleAnimation
			{
				PositionIn = MoveAnimationOptions.Center,
				PositionOut = MoveAnimationOptions.Center,
				ScaleIn = 1D,
				ScaleOut = 1D,
				DurationIn = 200,
				DurationOut = 200,
				EasingIn = Easing.SinOut,
				EasingOut = Easing.SinIn,
				HasBackgroundAnimation = true
			};

			// Outer grid filling the relative layout
			var mainGrid = new Grid { RowSpacing = 0D, ColumnSpacing = 0D };
			RelativeLayout.SetHeightConstraint(mainGrid, Constraint.RelativeToParent(parent => parent.Height));
			RelativeLayout.SetWidthConstraint(mainGrid, Constraint.RelativeToParent(parent => parent.Width));
			mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
			mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(94, GridUnitType.Star) });
			mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20, GridUnitType.Star) });
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60, GridUnitType.Star) });
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20, GridUnitType.Star) });

			// Popup frame
			var popupGrid = new Grid();
			Grid.SetRow(popupGrid, 1);
			Grid.SetColumn(popupGrid, 1);
			popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
			popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45, GridUnitType.Star) });
			popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45, GridUnitType.Star) });
			popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
			popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
			popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
			popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
			popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
			popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
			popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });

			var backgroundImage = new Image { Aspect = Aspect.Fill };
			Grid.SetRow(backgroundImage, 0);
			Grid.SetRowSpan(backgroundImage, 6);
			Grid.SetColumn(backgroundImage, 0);
			Grid.SetColumnSpan(backgroundImage, 4);
			backgroundImage.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupBackground));
			popupGrid.Children.Add(backgroundImage);

			var headerImage = new Image { Aspect = Aspect.Fill };
			Grid.SetRow(headerImage, 0);
			Grid.SetColumn(headerImage, 0);
			Grid.SetColumnSpan(headerImage, 4);
			headerImage.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupHeader));
			popupGrid.Children.Add(headerImage);

			lblchatheader = new Label();
			Register("lblchatheader", lblchatheader);
			Grid.SetRow(lblchatheader, 0);
			Grid.SetColumn(lblchatheader, 0);
			Grid.SetColumnSpan(lblchatheader, 4);
			lblchatheader.SetDynamicResource(VisualElement.StyleProperty, "CommonLabelColor");
			lblchatheader.HorizontalOptions = LayoutOptions.CenterAndExpand;
			lblchatheader.VerticalOptions = LayoutOptions.Center;
			lblchatheader.Text = Translate("чатын тохиргоо");
			lblchatheader.FontSize = 20D;
			popupGrid.Children.Add(lblchatheader);

			ImgClosePopup = new Image
			{
				WidthRequest = 40D,
				HeightRequest = 40D,
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.StartAndExpand,
				Margin = new Thickness(5D, 5D, 5D, 9D)
			};
			Register("ImgClosePopup", ImgClosePopup);
			Grid.SetRow(ImgClosePopup, 0);
			Grid.SetColumn(ImgClosePopup, 1);
			Grid.SetColumnSpan(ImgClosePopup, 3);
			ImgClosePopup.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupPageClose));
			AddTap(ImgClosePopup, OnBtnClosePopup);
			popupGrid.Children.Add(ImgClosePopup);

			// Scrollable settings area
			var settingsScroll = new ScrollView
			{
				BackgroundColor = Color.Transparent,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(10D, 0D, 10D, 0D)
			};
			Grid.SetRow(settingsScroll, 1);
			Grid.SetRowSpan(settingsScroll, 4);
			Grid.SetColumn(settingsScroll, 0);
			Grid.SetColumnSpan(settingsScroll, 4);

			var settingsGrid = new Grid { RowSpacing = 0D, ColumnSpacing = 0D };
			AddTap(settingsGrid, HideAllSlides);
			settingsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
			settingsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
			settingsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
			settingsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
			settingsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
			settingsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
			settingsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
			settingsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
			settingsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
			settingsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
			settingsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
			settingsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40, GridUnitType.Star) });
			settingsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });

			var resetImage = new Image
			{
				Source = "IconReset",
				WidthRequest = 30D,
				HeightRequest = 30D,
				HorizontalOptions = LayoutOptions.EndAndExpand,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetRow(resetImage, 0);
			Grid.SetColumn(resetImage, 1);
			Grid.SetColumnSpan(resetImage, 2);
			AddTap(resetImage, ResetSetting);
			settingsGrid.Children.Add(resetImage);

			// Dealer chat colour
			lblDealerchat = new Label();
			Register("lblDealerchat", lblDealerchat);
			Grid.SetRow(lblDealerchat, 1);
			Grid.SetColumn(lblDealerchat, 0);
			lblDealerchat.Text = Translate("Дилерийн чатны");
			lblDealerchat.FontSize = 15D;
			lblDealerchat.SetDynamicResource(VisualElement.StyleProperty, "CommonLabelColor");
			lblDealerchat.HorizontalOptions = LayoutOptions.Start;
			lblDealerchat.VerticalOptions = LayoutOptions.Center;
			settingsGrid.Children.Add(lblDealerchat);

			DealerChatPicker = new RoundedBoxView { Margin = new Thickness(0D, 10D, 0D, 10D) };
			Register("DealerChatPicker", DealerChatPicker);
			Grid.SetRow(DealerChatPicker, 1);
			Grid.SetColumn(DealerChatPicker, 1);
			Grid.SetColumnSpan(DealerChatPicker, 2);
			DealerChatPicker.SetBinding(VisualElement.BackgroundColorProperty, new Binding("SelectedDealerColor"));
			DealerChatPicker.SetValue(RoundedBoxView.CornerRadiusProperty, 1D);
			AddTap(DealerChatPicker, OnDealerChatPicker);
			settingsGrid.Children.Add(DealerChatPicker);

			var dealerMoreImage = new Image
			{
				Source = "iconmore",
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 25D,
				HeightRequest = 25D,
				HorizontalOptions = LayoutOptions.End
			};
			Grid.SetRow(dealerMoreImage, 1);
			Grid.SetColumn(dealerMoreImage, 2);
			AddTap(dealerMoreImage, OnDealerChatPicker);
			settingsGrid.Children.Add(dealerMoreImage);

			// Player chat colour
			lblPlayerchat = new Label();
			Register("lblPlayerchat", lblPlayerchat);
			Grid.SetRow(lblPlayerchat, 2);
			Grid.SetColumn(lblPlayerchat, 0);
			lblPlayerchat.Text = Translate("Тоглогчийн чатны");
			lblPlayerchat.FontSize = 15D;
			lblPlayerchat.SetDynamicResource(VisualElement.StyleProperty, "CommonLabelColor");
			lblPlayerchat.HorizontalOptions = LayoutOptions.Start;
			lblPlayerchat.VerticalOptions = LayoutOptions.Center;
			settingsGrid.Children.Add(lblPlayerchat);

			PlayerChatPicker = new RoundedBoxView { Margin = new Thickness(0D, 10D, 0D, 10D) };
			Register("PlayerChatPicker", PlayerChatPicker);
			PlayerChatPicker.SetValue(RoundedBoxView.CornerRadiusProperty, 1D);
			Grid.SetRow(PlayerChatPicker, 2);
			Grid.SetColumn(PlayerChatPicker, 1);
			Grid.SetColumnSpan(PlayerChatPicker, 2);
			PlayerChatPicker.SetBinding(VisualElement.BackgroundColorProperty, new Binding("SelectedPlayerColor"));
			AddTap(PlayerChatPicker, OnPlayerChatPicker);
			settingsGrid.Children.Add(PlayerChatPicker);

			var playerMoreImage = new Image
			{
				Source = "iconmore",
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 25D,
				HeightRequest = 25D,
				HorizontalOptions = LayoutOptions.End
			};
			Grid.SetRow(playerMoreImage, 2);
			Grid.SetColumn(playerMoreImage, 2);
			AddTap(playerMoreImage, OnPlayerChatPicker);
			settingsGrid.Children.Add(playerMoreImage);

			// Winning text colour
			lblWinText = new Label();
			Register("lblWinText", lblWinText);
			Grid.SetRow(lblWinText, 3);
			Grid.SetColumn(lblWinText, 0);
			lblWinText.Text = Translate("Хожих үеийн текст");
			lblWinText.FontSize = 15D;
			lblWinText.SetDynamicResource(VisualElement.StyleProperty, "CommonLabelColor");
			lblWinText.HorizontalOptions = LayoutOptions.Start;
			lblWinText.VerticalOptions = LayoutOptions.Center;
			settingsGrid.Children.Add(lblWinText);

			WinningTextPicker = new RoundedBoxView { Margin = new Thickness(0D, 10D, 0D, 10D) };
			Register("WinningTextPicker", WinningTextPicker);
			WinningTextPicker.SetValue(RoundedBoxView.CornerRadiusProperty, 1D);
			Grid.SetRow(WinningTextPicker, 3);
			Grid.SetColumn(WinningTextPicker, 1);
			Grid.SetColumnSpan(WinningTextPicker, 2);
			WinningTextPicker.SetBinding(VisualElement.BackgroundColorProperty, new Binding("SelectedWinningTextColor"));
			AddTap(WinningTextPicker, OnWinningTextPicker);
			settingsGrid.Children.Add(WinningTextPicker);

			var winningMoreImage = new Image
			{
				Source = "iconmore",
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 25D,
				HeightRequest = 25D,
				HorizontalOptions = LayoutOptions.End
			};
			Grid.SetRow(winningMoreImage, 3);
			Grid.SetColumn(winningMoreImage, 2);
			AddTap(winningMoreImage, OnWinningTextPicker);
			settingsGrid.Children.Add(winningMoreImage);

			// Font size
			lblfontsize = new Label();
			Register("lblfontsize", lblfontsize);
			Grid.SetRow(lblfontsize, 4);
			Grid.SetColumn(lblfontsize, 0);
			lblfontsize.Text = Translate("Үсгийн фонт");
			lblfontsize.FontSize = 15D;
			lblfontsize.SetDynamicResource(VisualElement.StyleProperty, "CommonLabelColor");
			lblfontsize.HorizontalOptions = LayoutOptions.Start;
			lblfontsize.VerticalOptions = LayoutOptions.Center;
			settingsGrid.Children.Add(lblfontsize);

			FontSizePicker = new RoundedBoxView
			{
				BackgroundColor = Color.White,
				Margin = new Thickness(0D, 10D, 0D, 10D)
			};
			Register("FontSizePicker", FontSizePicker);
			FontSizePicker.SetValue(RoundedBoxView.CornerRadiusProperty, 1D);
			Grid.SetRow(FontSizePicker, 4);
			Grid.SetColumn(FontSizePicker, 1);
			Grid.SetColumnSpan(FontSizePicker, 2);
			AddTap(FontSizePicker, OnFontSizePicker);
			settingsGrid.Children.Add(FontSizePicker);

			var fontSizeValueLabel = new Label
			{
				FontSize = 15D,
				TextColor = Color.Black,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				Margin = new Thickness(0D, 0D, 15D, 0D)
			};
			Grid.SetRow(fontSizeValueLabel, 4);
			Grid.SetColumn(fontSizeValueLabel, 1);
			fontSizeValueLabel.SetBinding(Label.TextProperty, new Binding("ChatFontSizeText"));
			AddTap(fontSizeValueLabel, OnFontSizePicker);
			settingsGrid.Children.Add(fontSizeValueLabel);

			var fontSizeMoreImage = new Image
			{
				Source = "iconmore",
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 25D,
				HeightRequest = 25D,
				HorizontalOptions = LayoutOptions.End
			};
			Grid.SetRow(fontSizeMoreImage, 4);
			Grid.SetColumn(fontSizeMoreImage, 2);
			AddTap(fontSizeMoreImage, OnFontSizePicker);
			settingsGrid.Children.Add(fontSizeMoreImage);

			// Disable emoticons
			Uncheck = new Image
			{
				Margin = new Thickness(2D),
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Center,
				Source = "CheckBox1",
				Opacity = 1D,
				WidthRequest = 35D,
				HeightRequest = 35D
			};
			Register("Uncheck", Uncheck);
			Grid.SetRow(Uncheck, 5);
			Grid.SetColumn(Uncheck, 0);
			AddTap(Uncheck, OnDisableEmo);
			settingsGrid.Children.Add(Uncheck);

			Check = new Image
			{
				Margin = new Thickness(2D),
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Center,
				Source = "CheckBox2",
				Opacity = 1D,
				WidthRequest = 35D,
				HeightRequest = 35D
			};
			Register("Check", Check);
			Grid.SetRow(Check, 5);
			Grid.SetColumn(Check, 0);
			AddTap(Check, OnDisableEmo);
			settingsGrid.Children.Add(Check);

			lblDisableEmo = new Label();
			Register("lblDisableEmo", lblDisableEmo);
			Grid.SetRow(lblDisableEmo, 5);
			Grid.SetColumn(lblDisableEmo, 0);
			Grid.SetColumnSpan(lblDisableEmo, 2);
			lblDisableEmo.Text = Translate("Эмотиконыг идэвхгүй болгох");
			lblDisableEmo.FontSize = 13D;
			lblDisableEmo.SetDynamicResource(VisualElement.StyleProperty, "CommonLabelColor");
			lblDisableEmo.HorizontalOptions = LayoutOptions.StartAndExpand;
			lblDisableEmo.VerticalOptions = LayoutOptions.Center;
			lblDisableEmo.Margin = new Thickness(40D, 0D, 0D, 0D);
			AddTap(lblDisableEmo, OnDisableEmo);
			settingsGrid.Children.Add(lblDisableEmo);

			// Slide-out pickers
			ColorPickerSlide1 = new DealerColorPicker
			{
				WidthRequest = 150D,
				HeightRequest = 170D,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Start
			};
			Register("ColorPickerSlide1", ColorPickerSlide1);
			Grid.SetRow(ColorPickerSlide1, 2);
			Grid.SetRowSpan(ColorPickerSlide1, 4);
			Grid.SetColumn(ColorPickerSlide1, 1);
			Grid.SetColumnSpan(ColorPickerSlide1, 2);
			settingsGrid.Children.Add(ColorPickerSlide1);

			ColorPickerSlide2 = new PlayerColorPicker
			{
				WidthRequest = 150D,
				HeightRequest = 170D,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Start
			};
			Register("ColorPickerSlide2", ColorPickerSlide2);
			Grid.SetRow(ColorPickerSlide2, 3);
			Grid.SetRowSpan(ColorPickerSlide2, 5);
			Grid.SetColumn(ColorPickerSlide2, 1);
			Grid.SetColumnSpan(ColorPickerSlide2, 2);
			settingsGrid.Children.Add(ColorPickerSlide2);

			ColorPickerSlide3 = new WinningTextColorPicker
			{
				WidthRequest = 150D,
				HeightRequest = 170D,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Start
			};
			Register("ColorPickerSlide3", ColorPickerSlide3);
			Grid.SetRow(ColorPickerSlide3, 4);
			Grid.SetRowSpan(ColorPickerSlide3, 5);
			Grid.SetColumn(ColorPickerSlide3, 1);
			Grid.SetColumnSpan(ColorPickerSlide3, 2);
			settingsGrid.Children.Add(ColorPickerSlide3);

			FontSizeSLide = new FontSizeSlide
			{
				WidthRequest = 150D,
				HeightRequest = 90D,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Start
			};
			Register("FontSizeSLide", FontSizeSLide);
			Grid.SetRow(FontSizeSLide, 5);
			Grid.SetRowSpan(FontSizeSLide, 4);
			Grid.SetColumn(FontSizeSLide, 1);
			Grid.SetColumnSpan(FontSizeSLide, 2);
			FontSizeSLide.FontSizeCommand += FontSizeCommand;
			settingsGrid.Children.Add(FontSizeSLide);

			settingsScroll.Content = settingsGrid;
			popupGrid.Children.Add(settingsScroll);

			// Footer
			ImgFooterBG = new Image
			{
				Aspect = Aspect.Fill,
				Margin = new Thickness(1D)
			};
			Register("ImgFooterBG", ImgFooterBG);
			Grid.SetRow(ImgFooterBG, 5);
			Grid.SetColumn(ImgFooterBG, 0);
			Grid.SetColumnSpan(ImgFooterBG, 4);
			ImgFooterBG.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupFooter));
			popupGrid.Children.Add(ImgFooterBG);

			LblBack = new SubmitImage
			{
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center,
				WidthRequest = 164D,
				HeightRequest = 40D
			};
			Register("LblBack", LblBack);
			Grid.SetRow(LblBack, 5);
			Grid.SetColumn(LblBack, 1);
			LblBack.SetValue(SubmitImage.RegularSourceProperty, ImageSource.FromFile("BtnBlank"));
			LblBack.LabelText = Translate("LblBack");
			LblBack.SetValue(SubmitImage.RegularScaleProperty, 1D);
			LblBack.SetValue(SubmitImage.PressedScaleProperty, 0.9D);
			LblBack.Completed += CancelHandle_TouchCompleted;
			popupGrid.Children.Add(LblBack);

			lblSaveButton = new SubmitImage
			{
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center,
				WidthRequest = 164D,
				HeightRequest = 40D
			};
			Register("lblSaveButton", lblSaveButton);
			Grid.SetRow(lblSaveButton, 5);
			Grid.SetColumn(lblSaveButton, 2);
			lblSaveButton.SetValue(SubmitImage.RegularSourceProperty, ImageSource.FromFile("BtnBlank"));
			lblSaveButton.LabelText = Translate("lblSaveButton");
			lblSaveButton.SetValue(SubmitImage.RegularScaleProperty, 1D);
			lblSaveButton.SetValue(SubmitImage.PressedScaleProperty, 0.9D);
			lblSaveButton.Completed += Handle_TouchCompleted;
			popupGrid.Children.Add(lblSaveButton);

			mainGrid.Children.Add(popupGrid);

			var layout = new RelativeLayout();
			((ICollection<View>)layout.Children).Add(mainGrid);
			Content = layout;
		}
	}
}
