/*
 * Builds a table-info popup page in code rather than from markup, showing one caption/value row
 * per table setting. InitializeComponent creates the named fields, registers them in the page's
 * name scope, and sets a non-dismissible, centered scale animation. It then nests grids: a 5/90/5
 * outer grid centers a popup grid with a header, a nine-row info grid and a footer over bound
 * background images. Value labels bind to property paths on the page's BindingContext. The close
 * tap and the confirm button's Completed event go to OnBtnClosePopup and OnBtnOkPopup.
 */
namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
	[global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	[global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views\\CocossharpGameTable\\POPUPPAGES\\GameTableInfoPopup.xaml")]
	public partial class GameTableInfoPopup : global::Rg.Plugins.Popup.Pages.PopupPage, global::System.IDisposable
	{
		private global::Xamarin.Forms.Image ImgClosePopup;
		private global::Xamarin.Forms.Label lblTable;
		private global::Xamarin.Forms.Label lblTableName;
		private global::Xamarin.Forms.Label lblMinLimit;
		private global::Xamarin.Forms.Label lblMaxLimit;
		private global::Xamarin.Forms.Label lblRake;
		private global::Xamarin.Forms.Label lblRakeCap;
		private global::Xamarin.Forms.Label lblLimit;
		private global::Xamarin.Forms.Label lblGameType;
		private global::Xamarin.Forms.Label lblIsRIT;
		private global::Xamarin.Forms.Image ImgFooterBG;
		private global::WelmeRa.Views.ActionButton.SubmitImage ImgConfirm;

		private void InitializeComponent() {
			ImgClosePopup = new global::Xamarin.Forms.Image();
			lblTable = CreateCaptionLabel(Translate("lblTableId"));
			lblTableName = CreateCaptionLabel(Translate("lblTableName"));
			lblMinLimit = CreateCaptionLabel(Translate("lblMinLimit"));
			lblMaxLimit = CreateCaptionLabel(Translate("lblMaxLimit"));
			lblRake = CreateCaptionLabel(Translate("lblRake"));
			lblRakeCap = CreateCaptionLabel(Translate("lblRakeCap"));
			lblLimit = CreateCaptionLabel(Translate("lblLimit"));
			lblGameType = CreateCaptionLabel(Translate("lblGameType"));
			lblIsRIT = CreateCaptionLabel("RunItTwice:");
			ImgFooterBG = new global::Xamarin.Forms.Image();
			ImgConfirm = new global::WelmeRa.Views.ActionButton.SubmitImage();

			var nameScope = global::Xamarin.Forms.Internals.NameScope.GetNameScope(this) ?? new global::Xamarin.Forms.Internals.NameScope();
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);
			RegisterElement(nameScope, "ImgClosePopup", ImgClosePopup);
			RegisterElement(nameScope, "lblTable", lblTable);
			RegisterElement(nameScope, "lblTableName", lblTableName);
			RegisterElement(nameScope, "lblMinLimit", lblMinLimit);
			RegisterElement(nameScope, "lblMaxLimit", lblMaxLimit);
			RegisterElement(nameScope, "lblRake", lblRake);
			RegisterElement(nameScope, "lblRakeCap", lblRakeCap);
			RegisterElement(nameScope, "lblLimit", lblLimit);
			RegisterElement(nameScope, "lblGameType", lblGameType);
			RegisterElement(nameScope, "lblIsRIT", lblIsRIT);
			RegisterElement(nameScope, "ImgFooterBG", ImgFooterBG);
			RegisterElement(nameScope, "ImgConfirm", ImgConfirm);

			CloseWhenBackgroundIsClicked = false;
			HasKeyboardOffset = false;
			Animation = new global::Rg.Plugins.Popup.Animations.ScaleAnimation {
				PositionIn = global::Rg.Plugins.Popup.Enums.MoveAnimationOptions.Center,
				PositionOut = global::Rg.Plugins.Popup.Enums.MoveAnimationOptions.Center,
				ScaleIn = 1d,
				ScaleOut = 1d,
				DurationIn = 200,
				DurationOut = 200,
				EasingIn = global::Xamarin.Forms.Easing.SinOut,
				EasingOut = global::Xamarin.Forms.Easing.SinIn,
				HasBackgroundAnimation = true
			};

			var tableGrid = new global::Xamarin.Forms.Grid { RowSpacing = 0d, ColumnSpacing = 0d };
			AddColumns(tableGrid, Star(5), Star(90), Star(5));
			AddRows(tableGrid, Star(20), Star(60), Star(20));

			var popupGrid = new global::Xamarin.Forms.Grid();
			AddColumns(popupGrid, Star(20), Star(60), Star(20));
			AddRows(popupGrid, new global::Xamarin.Forms.GridLength(50), Star(100), new global::Xamarin.Forms.GridLength(50));

			var backgroundImage = new global::Xamarin.Forms.Image { Aspect = global::Xamarin.Forms.Aspect.Fill };
			backgroundImage.SetBinding(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.Binding(".", source: global::WelmeRa.UtilityClasses.AnimationCLS.Icon_PopupBackground));
			Place(popupGrid, backgroundImage, 0, 0, 3, 3);

			var headerImage = new global::Xamarin.Forms.Image { Aspect = global::Xamarin.Forms.Aspect.Fill };
			headerImage.SetBinding(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.Binding(".", source: global::WelmeRa.UtilityClasses.AnimationCLS.Icon_PopupHeader));
			Place(popupGrid, headerImage, 0, 0, 3);

			var titleLabel = new global::Xamarin.Forms.Label {
				HorizontalOptions = global::Xamarin.Forms.LayoutOptions.CenterAndExpand,
				VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center,
				TextColor = global::Xamarin.Forms.Color.FromRgb(185, 185, 185),
				Text = "Table Info",
				FontSize = 20d
			};
			Place(popupGrid, titleLabel, 0, 0, 3);

			ImgClosePopup.SetBinding(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.Binding(".", source: global::WelmeRa.UtilityClasses.AnimationCLS.Icon_PopupPageClose));
			ImgClosePopup.WidthRequest = 40d;
			ImgClosePopup.HeightRequest = 40d;
			ImgClosePopup.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.End;
			ImgClosePopup.VerticalOptions = global::Xamarin.Forms.LayoutOptions.StartAndExpand;
			ImgClosePopup.Margin = new global::Xamarin.Forms.Thickness(5d, 5d, 5d, 9d);
			var closeTap = new global::Xamarin.Forms.TapGestureRecognizer();
			closeTap.Tapped += OnBtnClosePopup;
			ImgClosePopup.GestureRecognizers.Add(closeTap);
			Place(popupGrid, ImgClosePopup, 0, 1, 2);

			var infoGrid = new global::Xamarin.Forms.Grid { RowSpacing = 0d, Padding = new global::Xamarin.Forms.Thickness(0d) };
			AddColumns(infoGrid, Star(2), Star(24), Star(10), Star(38), Star(24), Star(2));
			AddRows(infoGrid, new global::Xamarin.Forms.GridLength(0),
				Star(11.11), Star(11.11), Star(11.11), Star(11.11), Star(11.11),
				Star(11.11), Star(11.11), Star(11.11), Star(11.11));
			AddInfoRow(infoGrid, 1, lblTable, "tableid");
			AddInfoRow(infoGrid, 2, lblTableName, "TableName");
			AddInfoRow(infoGrid, 3, lblMinLimit, "Min_Limit");
			AddInfoRow(infoGrid, 4, lblMaxLimit, "Max_Limit");
			AddInfoRow(infoGrid, 5, lblRake, "Rake", "{0}%");
			AddInfoRow(infoGrid, 6, lblRakeCap, "RakeCap");
			AddInfoRow(infoGrid, 7, lblLimit, "ShowGameLimit");
			AddInfoRow(infoGrid, 8, lblGameType, "ShowGameType");
			AddInfoRow(infoGrid, 9, lblIsRIT, "RITStatus");
			Place(popupGrid, infoGrid, 1, 0, 3);

			ImgFooterBG.SetBinding(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.Binding(".", source: global::WelmeRa.UtilityClasses.AnimationCLS.Icon_PopupFooter));
			ImgFooterBG.Aspect = global::Xamarin.Forms.Aspect.Fill;
			ImgFooterBG.Margin = new global::Xamarin.Forms.Thickness(1d);
			Place(popupGrid, ImgFooterBG, 2, 0, 3);

			ImgConfirm.VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center;
			ImgConfirm.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Center;
			ImgConfirm.SetValue(global::WelmeRa.Views.ActionButton.SubmitImage.RegularSourceProperty, global::Xamarin.Forms.ImageSource.FromFile("BtnBlank2"));
			ImgConfirm.WidthRequest = 164d;
			ImgConfirm.HeightRequest = 40d;
			ImgConfirm.LabelText = Translate("lblOK");
			ImgConfirm.SetValue(global::WelmeRa.Views.ActionButton.SubmitImage.RegularScaleProperty, 1d);
			ImgConfirm.SetValue(global::WelmeRa.Views.ActionButton.SubmitImage.PressedScaleProperty, 0.9);
			ImgConfirm.Completed += OnBtnOkPopup;
			Place(popupGrid, ImgConfirm, 2, 1, 1);

			Place(tableGrid, popupGrid, 1, 1, 1);

			var relativeLayout = new global::Xamarin.Forms.RelativeLayout();
			relativeLayout.Children.Add(tableGrid,
				widthConstraint: global::Xamarin.Forms.Constraint.RelativeToParent(parent => parent.Width),
				heightConstraint: global::Xamarin.Forms.Constraint.RelativeToParent(parent => parent.Height));

			Content = new global::Xamarin.Forms.ScrollView { Content = relativeLayout };
		}

		/// <summary>
		/// Gets a localized string by running the translate markup extension directly, passing a
		/// null service provider because there is no XAML parse context.
		/// </summary>
		private static string Translate(string key) {
			var extension = new global::WelmeRa.LanguageHelpers.TranslateExtension { Text = key };
			return (string)((global::Xamarin.Forms.Xaml.IMarkupExtension)extension).ProvideValue(null);
		}

		/// <summary>
		/// Registration lets the element be found by name. StyleId is set only when it is still
		/// null, so an existing value is kept.
		/// </summary>
		private static void RegisterElement(global::Xamarin.Forms.Internals.INameScope nameScope, string name, global::Xamarin.Forms.Element element) {
			nameScope.RegisterName(name, element);
			if (element.StyleId == null) {
				element.StyleId = name;
			}
		}

		/// <summary>
		/// Star lengths split the space in proportion to their weights. For example, 5/90/5 gives
		/// the middle column 90% of the width.
		/// </summary>
		private static global::Xamarin.Forms.GridLength Star(double value) {
			return new global::Xamarin.Forms.GridLength(value, global::Xamarin.Forms.GridUnitType.Star);
		}

		private static void AddColumns(global::Xamarin.Forms.Grid grid, params global::Xamarin.Forms.GridLength[] widths) {
			foreach (var width in widths) {
				grid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = width });
			}
		}

		private static void AddRows(global::Xamarin.Forms.Grid grid, params global::Xamarin.Forms.GridLength[] heights) {
			foreach (var height in heights) {
				grid.RowDefinitions.Add(new global::Xamarin.Forms.RowDefinition { Height = height });
			}
		}

		/// <summary>
		/// Row span defaults to 1. For example, Place(popupGrid, backgroundImage, 0, 0, 3, 3)
		/// covers all nine cells of the 3x3 grid.
		/// </summary>
		private static void Place(global::Xamarin.Forms.Grid grid, global::Xamarin.Forms.View view, int row, int column, int columnSpan, int rowSpan = 1) {
			global::Xamarin.Forms.Grid.SetRow(view, row);
			global::Xamarin.Forms.Grid.SetColumn(view, column);
			global::Xamarin.Forms.Grid.SetColumnSpan(view, columnSpan);
			global::Xamarin.Forms.Grid.SetRowSpan(view, rowSpan);
			grid.Children.Add(view);
		}

		private static global::Xamarin.Forms.Label CreateCaptionLabel(string text) {
			return new global::Xamarin.Forms.Label {
				TextColor = global::Xamarin.Forms.Color.WhiteSmoke,
				Text = text,
				FontSize = 16d,
				HorizontalOptions = global::Xamarin.Forms.LayoutOptions.StartAndExpand,
				VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center
			};
		}

		/// <summary>
		/// The caption spans columns 1–2 and the value spans columns 3–4. An optional format wraps
		/// the bound value, so a Rake of 2 with "{0}%" shows "2%".
		/// </summary>
		private static void AddInfoRow(global::Xamarin.Forms.Grid grid, int row, global::Xamarin.Forms.Label caption, string valuePath, string stringFormat = null) {
			Place(grid, caption, row, 1, 2);

			var valueLabel = new global::Xamarin.Forms.Label {
				TextColor = global::Xamarin.Forms.Color.WhiteSmoke,
				FontSize = 15d,
				HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Start,
				VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center
			};
			valueLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding(valuePath, stringFormat: stringFormat));
			Place(grid, valueLabel, row, 3, 2);
		}
	}
}
