/*
 * Builds the theme-settings popup in code: a header with a close image, three two-column tile
 * lists each with a reset icon, and back and save buttons wired to the page's handlers.
 */
namespace WelmeRa.Views.Profile {
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using System;
    using System.Reflection;
    using Rg.Plugins.Popup.Animations;
    using Rg.Plugins.Popup.Enums;
    using Rg.Plugins.Popup.Pages;
    using DLToolkit.Forms.Controls;
    using WelmeRa.Views.ActionButton;
    using TouchEffect;
    using WelmeRa.LanguageHelpers;
    using WelmeRa.UtilityClasses;
    
    
    public partial class ThemeSettingPopupPage : Rg.Plugins.Popup.Pages.PopupPage {
        
        /// <summary>
        /// When the resource loader or a XAML file provider can supply this page's content, the
        /// runtime loader runs instead and the tree built below is skipped.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery resourceLoadingQuery = new global::Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery();
            resourceLoadingQuery.AssemblyName = typeof(ThemeSettingPopupPage).GetTypeInfo().Assembly.GetName();
            resourceLoadingQuery.ResourcePath = "Views/Profile/ThemeSettingPopupPage.xaml";
            resourceLoadingQuery.Instance = this;
            if (global::Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor(resourceLoadingQuery)) {
                this.__InitComponentRuntime();
                return;
            }
            if (((global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null) && (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(this.GetType()) != null))) {
                this.__InitComponentRuntime();
                return;
            }
            global::Rg.Plugins.Popup.Animations.ScaleAnimation scaleAnimation = new global::Rg.Plugins.Popup.Animations.ScaleAnimation();
            global::Rg.Plugins.Popup.Animations.ScaleAnimation __ScaleAnimation15 = scaleAnimation;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(scaleAnimation, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 15, 10);
            global::Xamarin.Forms.ConstraintExpression constraintExpression = new global::Xamarin.Forms.ConstraintExpression();
            global::Xamarin.Forms.ConstraintExpression __ConstraintExpression28 = constraintExpression;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(constraintExpression, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 28, 52);
            global::Xamarin.Forms.ConstraintExpression constraintExpression1 = new global::Xamarin.Forms.ConstraintExpression();
            global::Xamarin.Forms.ConstraintExpression __ConstraintExpression29 = constraintExpression1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(constraintExpression1, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 29, 21);
            global::Xamarin.Forms.ColumnDefinition columnDefinition = new global::Xamarin.Forms.ColumnDefinition();
            global::Xamarin.Forms.ColumnDefinition __ColumnDefinition31 = columnDefinition;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(columnDefinition, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 31, 22);
            global::Xamarin.Forms.ColumnDefinition columnDefinition1 = new global::Xamarin.Forms.ColumnDefinition();
            global::Xamarin.Forms.ColumnDefinition __ColumnDefinition32 = columnDefinition1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(columnDefinition1, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 32, 22);
            global::Xamarin.Forms.ColumnDefinition columnDefinition2 = new global::Xamarin.Forms.ColumnDefinition();
            global::Xamarin.Forms.ColumnDefinition __ColumnDefinition33 = columnDefinition2;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(columnDefinition2, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 33, 22);
            global::Xamarin.Forms.RowDefinition rowDefinition = new global::Xamarin.Forms.RowDefinition();
            global::Xamarin.Forms.RowDefinition __RowDefinition36 = rowDefinition;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(rowDefinition, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 36, 22);
            global::Xamarin.Forms.RowDefinition rowDefinition1 = new global::Xamarin.Forms.RowDefinition();
            global::Xamarin.Forms.RowDefinition __RowDefinition37 = rowDefinition1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(rowDefinition1, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 37, 22);
            global::Xamarin.Forms.RowDefinition rowDefinition2 = new global::Xamarin.Forms.RowDefinition();
            global::Xamarin.Forms.RowDefinition __RowDefinition38 = rowDefinition2;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(rowDefinition2, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 38, 22);
            global::Xamarin.Forms.ColumnDefinition columnDefinition3 = new global::Xamarin.Forms.ColumnDefinition();
            global::Xamarin.Forms.ColumnDefinition __ColumnDefinition42 = columnDefinition3;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(columnDefinition3, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 42, 26);
            global::Xamarin.Forms.ColumnDefinition columnDefinition4 = new global::Xamarin.Forms.ColumnDefinition();
            global::Xamarin.Forms.ColumnDefinition __ColumnDefinition43 = columnDefinition4;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(columnDefinition4, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 43, 26);
            global::Xamarin.Forms.ColumnDefinition columnDefinition5 = new global::Xamarin.Forms.ColumnDefinition();
            global::Xamarin.Forms.ColumnDefinition __ColumnDefinition44 = columnDefinition5;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(columnDefinition5, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 44, 26);
            global::Xamarin.Forms.ColumnDefinition columnDefinition6 = new global::Xamarin.Forms.ColumnDefinition();
            global::Xamarin.Forms.ColumnDefinition __ColumnDefinition45 = columnDefinition6;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(columnDefinition6, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 45, 26);
            global::Xamarin.Forms.RowDefinition rowDefinition3 = new global::Xamarin.Forms.RowDefinition();
            global::Xamarin.Forms.RowDefinition __RowDefinition48 = rowDefinition3;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(rowDefinition3, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 48, 26);
            global::Xamarin.Forms.RowDefinition rowDefinition4 = new global::Xamarin.Forms.RowDefinition();
            global::Xamarin.Forms.RowDefinition __RowDefinition49 = rowDefinition4;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(rowDefinition4, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 49, 26);
            global::Xamarin.Forms.RowDefinition rowDefinition5 = new global::Xamarin.Forms.RowDefinition();
            global::Xamarin.Forms.RowDefinition __RowDefinition50 = rowDefinition5;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(rowDefinition5, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 50, 26);
            global::Xamarin.Forms.ImageSource imageSource = global::WelmeRa.UtilityClasses.AnimationCLS.Icon_PopupBackground;
            global::Xamarin.Forms.ImageSource __Image53_Source = imageSource;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(imageSource, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 53, 94);
            global::Xamarin.Forms.Xaml.BindingExtension bindingExtension = new global::Xamarin.Forms.Xaml.BindingExtension();
            global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension53 = bindingExtension;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(bindingExtension, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 53, 94);
            global::Xamarin.Forms.Image image = new global::Xamarin.Forms.Image();
            global::Xamarin.Forms.Image __Image53 = image;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(image, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 53, 22);
            global::Xamarin.Forms.ImageSource imageSource1 = global::WelmeRa.UtilityClasses.AnimationCLS.Icon_PopupHeader;
            global::Xamarin.Forms.ImageSource __Image54_Source = imageSource1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(imageSource1, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 54, 77);
            global::Xamarin.Forms.Xaml.BindingExtension bindingExtension1 = new global::Xamarin.Forms.Xaml.BindingExtension();
            global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension54 = bindingExtension1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(bindingExtension1, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 54, 77);
            global::Xamarin.Forms.Image image1 = new global::Xamarin.Forms.Image();
            global::Xamarin.Forms.Image __Image54 = image1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(image1, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 54, 22);
            global::Xamarin.Forms.Xaml.DynamicResourceExtension dynamicResourceExtension = new global::Xamarin.Forms.Xaml.DynamicResourceExtension();
            global::Xamarin.Forms.Xaml.DynamicResourceExtension __DynamicResourceExtension57 = dynamicResourceExtension;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(dynamicResourceExtension, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 56, 102);
            global::WelmeRa.LanguageHelpers.TranslateExtension translateExtension = new global::WelmeRa.LanguageHelpers.TranslateExtension();
            global::WelmeRa.LanguageHelpers.TranslateExtension __TranslateExtension57 = translateExtension;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(translateExtension, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 56, 206);
            global::Xamarin.Forms.Label label = new global::Xamarin.Forms.Label();
            global::Xamarin.Forms.Label __Label56 = label;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(label, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 56, 22);
            global::Xamarin.Forms.ImageSource imageSource2 = global::WelmeRa.UtilityClasses.AnimationCLS.Icon_PopupPageClose;
            global::Xamarin.Forms.ImageSource __Image57_Source = imageSource2;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(imageSource2, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 57, 100);
            global::Xamarin.Forms.Xaml.BindingExtension bindingExtension2 = new global::Xamarin.Forms.Xaml.BindingExtension();
            global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension57 = bindingExtension2;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(bindingExtension2, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 57, 100);
            global::Xamarin.Forms.TapGestureRecognizer tapGestureRecognizer = new global::Xamarin.Forms.TapGestureRecognizer();
            global::Xamarin.Forms.TapGestureRecognizer __TapGestureRecognizer57 = tapGestureRecognizer;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(tapGestureRecognizer, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 59, 30);
            global::Xamarin.Forms.Image image2 = new global::Xamarin.Forms.Image();
            global::Xamarin.Forms.Image __Image58 = image2;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(image2, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 57, 22);
            global::Xamarin.Forms.ColumnDefinition columnDefinition7 = new global::Xamarin.Forms.ColumnDefinition();
            global::Xamarin.Forms.ColumnDefinition __ColumnDefinition47 = columnDefinition7;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(columnDefinition7, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 66, 34);
            global::Xamarin.Forms.ColumnDefinition columnDefinition8 = new global::Xamarin.Forms.ColumnDefinition();
            global::Xamarin.Forms.ColumnDefinition __ColumnDefinition48 = columnDefinition8;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(columnDefinition8, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 67, 34);
            global::Xamarin.Forms.RowDefinition rowDefinition6 = new global::Xamarin.Forms.RowDefinition();
            global::Xamarin.Forms.RowDefinition __RowDefinition53 = rowDefinition6;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(rowDefinition6, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 70, 34);
            global::Xamarin.Forms.RowDefinition rowDefinition7 = new global::Xamarin.Forms.RowDefinition();
            global::Xamarin.Forms.RowDefinition __RowDefinition54 = rowDefinition7;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(rowDefinition7, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 71, 34);
            global::Xamarin.Forms.RowDefinition rowDefinition8 = new global::Xamarin.Forms.RowDefinition();
            global::Xamarin.Forms.RowDefinition __RowDefinition55 = rowDefinition8;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(rowDefinition8, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 72, 34);
            global::Xamarin.Forms.RowDefinition rowDefinition9 = new global::Xamarin.Forms.RowDefinition();
            global::Xamarin.Forms.RowDefinition __RowDefinition56 = rowDefinition9;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(rowDefinition9, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 73, 34);
            global::Xamarin.Forms.RowDefinition rowDefinition10 = new global::Xamarin.Forms.RowDefinition();
            global::Xamarin.Forms.RowDefinition __RowDefinition57 = rowDefinition10;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(rowDefinition10, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 74, 34);
            global::Xamarin.Forms.RowDefinition rowDefinition11 = new global::Xamarin.Forms.RowDefinition();
            global::Xamarin.Forms.RowDefinition __RowDefinition58 = rowDefinition11;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(rowDefinition11, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 75, 34);
            global::Xamarin.Forms.RowDefinition rowDefinition12 = new global::Xamarin.Forms.RowDefinition();
            global::Xamarin.Forms.RowDefinition __RowDefinition59 = rowDefinition12;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(rowDefinition12, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 76, 34);
            global::Xamarin.Forms.TapGestureRecognizer tapGestureRecognizer1 = new global::Xamarin.Forms.TapGestureRecognizer();
            global::Xamarin.Forms.TapGestureRecognizer __TapGestureRecognizer58 = tapGestureRecognizer1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(tapGestureRecognizer1, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 80, 38);
            global::Xamarin.Forms.Image image3 = new global::Xamarin.Forms.Image();
            global::Xamarin.Forms.Image __Image69 = image3;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(image3, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 78, 30);
            global::Xamarin.Forms.Image image4 = new global::Xamarin.Forms.Image();
            global::Xamarin.Forms.Image __Image70 = image4;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(image4, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 83, 30);
            global::WelmeRa.LanguageHelpers.TranslateExtension translateExtension1 = new global::WelmeRa.LanguageHelpers.TranslateExtension();
            global::WelmeRa.LanguageHelpers.TranslateExtension __TranslateExtension58 = translateExtension1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(translateExtension1, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 84, 54);
            global::Xamarin.Forms.Label label1 = new global::Xamarin.Forms.Label();
            global::Xamarin.Forms.Label __Label57 = label1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(label1, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 84, 30);
            global::Xamarin.Forms.TapGestureRecognizer tapGestureRecognizer2 = new global::Xamarin.Forms.TapGestureRecognizer();
            global::Xamarin.Forms.TapGestureRecognizer __TapGestureRecognizer62 = tapGestureRecognizer2;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(tapGestureRecognizer2, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 87, 38);
            global::Xamarin.Forms.Image image5 = new global::Xamarin.Forms.Image();
            global::Xamarin.Forms.Image __Image63 = image5;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(image5, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 85, 30);
            global::Xamarin.Forms.DataTemplate dataTemplate = new global::Xamarin.Forms.DataTemplate();
            global::Xamarin.Forms.DataTemplate __DataTemplate68 = dataTemplate;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(dataTemplate, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 93, 38);
            global::DLToolkit.Forms.Controls.FlowListView flowListView = new global::DLToolkit.Forms.Controls.FlowListView();
            global::DLToolkit.Forms.Controls.FlowListView __FlowListView68 = flowListView;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(flowListView, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 91, 30);
            global::Xamarin.Forms.Image image6 = new global::Xamarin.Forms.Image();
            global::Xamarin.Forms.Image __Image74 = image6;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(image6, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 116, 30);
            global::WelmeRa.LanguageHelpers.TranslateExtension translateExtension2 = new global::WelmeRa.LanguageHelpers.TranslateExtension();
            global::WelmeRa.LanguageHelpers.TranslateExtension __TranslateExtension62 = translateExtension2;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(translateExtension2, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 117, 57);
            global::Xamarin.Forms.Label label2 = new global::Xamarin.Forms.Label();
            global::Xamarin.Forms.Label __Label68 = label2;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(label2, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 117, 30);
            global::Xamarin.Forms.TapGestureRecognizer tapGestureRecognizer3 = new global::Xamarin.Forms.TapGestureRecognizer();
            global::Xamarin.Forms.TapGestureRecognizer __TapGestureRecognizer70 = tapGestureRecognizer3;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(tapGestureRecognizer3, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 121, 38);
            global::Xamarin.Forms.Image image7 = new global::Xamarin.Forms.Image();
            global::Xamarin.Forms.Image __Image75 = image7;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(image7, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 119, 30);
            global::Xamarin.Forms.DataTemplate dataTemplate1 = new global::Xamarin.Forms.DataTemplate();
            global::Xamarin.Forms.DataTemplate __DataTemplate70 = dataTemplate1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(dataTemplate1, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 127, 38);
            global::DLToolkit.Forms.Controls.FlowListView flowListView1 = new global::DLToolkit.Forms.Controls.FlowListView();
            global::DLToolkit.Forms.Controls.FlowListView __FlowListView70 = flowListView1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(flowListView1, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 125, 30);
            global::Xamarin.Forms.Image image8 = new global::Xamarin.Forms.Image();
            global::Xamarin.Forms.Image __Image86 = image8;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(image8, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 149, 30);
            global::WelmeRa.LanguageHelpers.TranslateExtension translateExtension3 = new global::WelmeRa.LanguageHelpers.TranslateExtension();
            global::WelmeRa.LanguageHelpers.TranslateExtension __TranslateExtension66 = translateExtension3;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(translateExtension3, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 150, 57);
            global::Xamarin.Forms.Label label3 = new global::Xamarin.Forms.Label();
            global::Xamarin.Forms.Label __Label73 = label3;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(label3, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 150, 30);
            global::Xamarin.Forms.TapGestureRecognizer tapGestureRecognizer4 = new global::Xamarin.Forms.TapGestureRecognizer();
            global::Xamarin.Forms.TapGestureRecognizer __TapGestureRecognizer72 = tapGestureRecognizer4;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(tapGestureRecognizer4, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 154, 38);
            global::Xamarin.Forms.Image image9 = new global::Xamarin.Forms.Image();
            global::Xamarin.Forms.Image __Image77 = image9;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(image9, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 152, 30);
            global::Xamarin.Forms.DataTemplate dataTemplate2 = new global::Xamarin.Forms.DataTemplate();
            global::Xamarin.Forms.DataTemplate __DataTemplate71 = dataTemplate2;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(dataTemplate2, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 160, 38);
            global::DLToolkit.Forms.Controls.FlowListView flowListView2 = new global::DLToolkit.Forms.Controls.FlowListView();
            global::DLToolkit.Forms.Controls.FlowListView __FlowListView71 = flowListView2;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(flowListView2, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 158, 30);
            global::Xamarin.Forms.Grid grid = new global::Xamarin.Forms.Grid();
            global::Xamarin.Forms.Grid __Grid54 = grid;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(grid, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 64, 26);
            global::Xamarin.Forms.ScrollView scrollView = new global::Xamarin.Forms.ScrollView();
            global::Xamarin.Forms.ScrollView __ScrollView54 = scrollView;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(scrollView, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 63, 22);
            global::Xamarin.Forms.ImageSource imageSource3 = global::WelmeRa.UtilityClasses.AnimationCLS.Icon_PopupFooter;
            global::Xamarin.Forms.ImageSource __Image101_Source = imageSource3;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(imageSource3, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 185, 98);
            global::Xamarin.Forms.Xaml.BindingExtension bindingExtension3 = new global::Xamarin.Forms.Xaml.BindingExtension();
            global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension101 = bindingExtension3;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(bindingExtension3, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 185, 98);
            global::Xamarin.Forms.Image image10 = new global::Xamarin.Forms.Image();
            global::Xamarin.Forms.Image __Image101 = image10;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(image10, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 185, 22);
            global::WelmeRa.LanguageHelpers.TranslateExtension translateExtension4 = new global::WelmeRa.LanguageHelpers.TranslateExtension();
            global::WelmeRa.LanguageHelpers.TranslateExtension __TranslateExtension101 = translateExtension4;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(translateExtension4, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 188, 26);
            global::WelmeRa.Views.ActionButton.SubmitImage submitImage = new global::WelmeRa.Views.ActionButton.SubmitImage();
            global::WelmeRa.Views.ActionButton.SubmitImage __SubmitImage101 = submitImage;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(submitImage, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 187, 22);
            global::WelmeRa.LanguageHelpers.TranslateExtension translateExtension5 = new global::WelmeRa.LanguageHelpers.TranslateExtension();
            global::WelmeRa.LanguageHelpers.TranslateExtension __TranslateExtension102 = translateExtension5;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(translateExtension5, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 191, 26);
            global::WelmeRa.Views.ActionButton.SubmitImage submitImage1 = new global::WelmeRa.Views.ActionButton.SubmitImage();
            global::WelmeRa.Views.ActionButton.SubmitImage __SubmitImage102 = submitImage1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(submitImage1, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 190, 22);
            global::Xamarin.Forms.Grid grid1 = new global::Xamarin.Forms.Grid();
            global::Xamarin.Forms.Grid __Grid55 = grid1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(grid1, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 40, 18);
            global::Xamarin.Forms.Grid grid2 = new global::Xamarin.Forms.Grid();
            global::Xamarin.Forms.Grid __Grid56 = grid2;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(grid2, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 28, 14);
            global::Xamarin.Forms.RelativeLayout relativeLayout = new global::Xamarin.Forms.RelativeLayout();
            global::Xamarin.Forms.RelativeLayout __RelativeLayout56 = relativeLayout;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(relativeLayout, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 27, 10);
            global::Xamarin.Forms.ScrollView scrollView1 = new global::Xamarin.Forms.ScrollView();
            global::Xamarin.Forms.ScrollView __ScrollView56 = scrollView1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(scrollView1, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 26, 6);
            global::WelmeRa.Views.Profile.ThemeSettingPopupPage __ThemeSettingPopupPage = this;
            global::WelmeRa.Views.Profile.ThemeSettingPopupPage __ContentPage101 = __ThemeSettingPopupPage;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__ThemeSettingPopupPage, new System.Uri(@"Views\Profile\ThemeSettingPopupPage.xaml;assembly=WelmeRa.Android", UriKind.RelativeOrAbsolute), 2, 2);
            global::Xamarin.Forms.Internals.INameScope nameScope = ((global::Xamarin.Forms.Internals.INameScope)(global::Xamarin.Forms.Internals.NameScope.GetNameScope(__ContentPage101)));
            if ((nameScope == null)) {
                nameScope = new global::Xamarin.Forms.Internals.NameScope();
            }
            global::Xamarin.Forms.Internals.NameScope namescope = ((global::Xamarin.Forms.Internals.NameScope)(nameScope));
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(__ContentPage101, namescope);
            nameScope.RegisterName("lblThemeSettHdr", __Label56);
            if ((__Label56.StyleId == null)) {
                __Label56.StyleId = "lblThemeSettHdr";
            }
            nameScope.RegisterName("ImgClosePopup", __Image58);
            if ((__Image58.StyleId == null)) {
                __Image58.StyleId = "ImgClosePopup";
            }
            nameScope.RegisterName("lbltable", __Label57);
            if ((__Label57.StyleId == null)) {
                __Label57.StyleId = "lbltable";
            }
            nameScope.RegisterName("TableItemList", __FlowListView68);
            if ((__FlowListView68.StyleId == null)) {
                __FlowListView68.StyleId = "TableItemList";
            }
            nameScope.RegisterName("lblFacecard", __Label68);
            if ((__Label68.StyleId == null)) {
                __Label68.StyleId = "lblFacecard";
            }
            nameScope.RegisterName("FaceCardItemList", __FlowListView70);
            if ((__FlowListView70.StyleId == null)) {
                __FlowListView70.StyleId = "FaceCardItemList";
            }
            nameScope.RegisterName("lblBackcard", __Label73);
            if ((__Label73.StyleId == null)) {
                __Label73.StyleId = "lblBackcard";
            }
            nameScope.RegisterName("BackCardItemList", __FlowListView71);
            if ((__FlowListView71.StyleId == null)) {
                __FlowListView71.StyleId = "BackCardItemList";
            }
            nameScope.RegisterName("ImgFooterBG", __Image101);
            if ((__Image101.StyleId == null)) {
                __Image101.StyleId = "ImgFooterBG";
            }
            nameScope.RegisterName("LblBack", __SubmitImage101);
            if ((__SubmitImage101.StyleId == null)) {
                __SubmitImage101.StyleId = "LblBack";
            }
            nameScope.RegisterName("lblSaveButton", __SubmitImage102);
            if ((__SubmitImage102.StyleId == null)) {
                __SubmitImage102.StyleId = "lblSaveButton";
            }
            this.lblThemeSettHdr = __Label56;
            this.ImgClosePopup = __Image58;
            this.lbltable = __Label57;
            this.TableItemList = __FlowListView68;
            this.lblFacecard = __Label68;
            this.FaceCardItemList = __FlowListView70;
            this.lblBackcard = __Label73;
            this.BackCardItemList = __FlowListView71;
            this.ImgFooterBG = __Image101;
            this.LblBack = __SubmitImage101;
            this.lblSaveButton = __SubmitImage102;
            __ContentPage101.SetValue(Rg.Plugins.Popup.Pages.PopupPage.CloseWhenBackgroundIsClickedProperty, false);
            __ContentPage101.SetValue(Rg.Plugins.Popup.Pages.PopupPage.HasKeyboardOffsetProperty, false);
            __ContentPage101.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color(0.027450980618596077D, 0.0313725508749485D, 0.03921568766236305D, 0.6000000238418579D));
            __ScaleAnimation15.PositionIn = global::Rg.Plugins.Popup.Enums.MoveAnimationOptions.Center;
            __ScaleAnimation15.PositionOut = global::Rg.Plugins.Popup.Enums.MoveAnimationOptions.Center;
            __ScaleAnimation15.ScaleIn = 1D;
            __ScaleAnimation15.ScaleOut = 1D;
            __ScaleAnimation15.DurationIn = 200;
            __ScaleAnimation15.DurationOut = 200;
            __ScaleAnimation15.EasingIn = global::Xamarin.Forms.Easing.SinOut;
            __ScaleAnimation15.EasingOut = global::Xamarin.Forms.Easing.SinIn;
            __ScaleAnimation15.HasBackgroundAnimation = true;
            __ContentPage101.SetValue(Rg.Plugins.Popup.Pages.PopupPage.AnimationProperty, __ScaleAnimation15);
            __RowDefinition36.Height = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("8*")));
            __RowDefinition37.Height = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("84*")));
            __RowDefinition38.Height = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("8*")));
            __ColumnDefinition31.Width = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("3*")));
            __ColumnDefinition32.Width = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("94*")));
            __ColumnDefinition33.Width = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("3*")));
            __ColumnDefinition42.Width = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("5*")));
            __ColumnDefinition43.Width = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("45*")));
            __ColumnDefinition44.Width = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("45*")));
            __ColumnDefinition45.Width = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("5*")));
            __RowDefinition48.Height = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("50")));
            __RowDefinition49.Height = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("100*")));
            __RowDefinition50.Height = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("50")));
            __ConstraintExpression28.Type = global::Xamarin.Forms.ConstraintType.RelativeToParent;
            __ConstraintExpression28.ElementName = "MainLayout";
            __ConstraintExpression28.Property = "Height";
            __ConstraintExpression28.Factor = 1D;
            __ConstraintExpression28.Constant = 0D;
            global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider simpleValueTargetProvider37 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[] {
                        __Grid56,
                        __RelativeLayout56,
                        __ScrollView56,
                        __ContentPage101}, global::Xamarin.Forms.RelativeLayout.HeightConstraintProperty, namescope);
            global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider xamlServiceProvider42 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
            xamlServiceProvider42.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), simpleValueTargetProvider37);
            xamlServiceProvider42.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), simpleValueTargetProvider37);
            global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver xmlNamespaceResolver42 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
            xmlNamespaceResolver42.Add("", "http://xamarin.com/schemas/2014/forms");
            xmlNamespaceResolver42.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
            xmlNamespaceResolver42.Add("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
            xmlNamespaceResolver42.Add("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
            xmlNamespaceResolver42.Add("flv", "clr-namespace:DLToolkit.Forms.Controls;assembly=DLToolkit.Forms.Controls.FlowListView");
            xmlNamespaceResolver42.Add("EffectSubmit", "clr-namespace:WelmeRa.Views.ActionButton");
            xmlNamespaceResolver42.Add("i18n", "clr-namespace:WelmeRa.LanguageHelpers");
            xmlNamespaceResolver42.Add("local11", "clr-namespace:WelmeRa.UtilityClasses");
            xamlServiceProvider42.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(xmlNamespaceResolver42, typeof(ThemeSettingPopupPage).GetTypeInfo().Assembly));
            xamlServiceProvider42.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(28, 52)));
            global::Xamarin.Forms.Constraint constraint = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.Constraint>)(__ConstraintExpression28)).ProvideValue(xamlServiceProvider42);
            __Grid56.SetValue(global::Xamarin.Forms.RelativeLayout.HeightConstraintProperty, constraint);
            __ConstraintExpression29.Type = global::Xamarin.Forms.ConstraintType.RelativeToParent;
            __ConstraintExpression29.ElementName = "MainLayout";
            __ConstraintExpression29.Property = "Width";
            __ConstraintExpression29.Factor = 1D;
            __ConstraintExpression29.Constant = 0D;
            global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider simpleValueTargetProvider38 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[] {
                        __Grid56,
                        __RelativeLayout56,
                        __ScrollView56,
                        __ContentPage101}, global::Xamarin.Forms.RelativeLayout.WidthConstraintProperty, namescope);
            global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider xamlServiceProvider43 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
            xamlServiceProvider43.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), simpleValueTargetProvider38);
            xamlServiceProvider43.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), simpleValueTargetProvider38);
            global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver xmlNamespaceResolver43 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
            xmlNamespaceResolver43.Add("", "http://xamarin.com/schemas/2014/forms");
            xmlNamespaceResolver43.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
            xmlNamespaceResolver43.Add("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
            xmlNamespaceResolver43.Add("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
            xmlNamespaceResolver43.Add("flv", "clr-namespace:DLToolkit.Forms.Controls;assembly=DLToolkit.Forms.Controls.FlowListView");
            xmlNamespaceResolver43.Add("EffectSubmit", "clr-namespace:WelmeRa.Views.ActionButton");
            xmlNamespaceResolver43.Add("i18n", "clr-namespace:WelmeRa.LanguageHelpers");
            xmlNamespaceResolver43.Add("local11", "clr-namespace:WelmeRa.UtilityClasses");
            xamlServiceProvider43.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(xmlNamespaceResolver43, typeof(ThemeSettingPopupPage).GetTypeInfo().Assembly));
            xamlServiceProvider43.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(29, 21)));
            global::Xamarin.Forms.Constraint constraint1 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.Constraint>)(__ConstraintExpression29)).ProvideValue(xamlServiceProvider43);
            __Grid56.SetValue(global::Xamarin.Forms.RelativeLayout.WidthConstraintProperty, constraint1);
            __Grid56.ColumnDefinitions.Add(__ColumnDefinition31);
            __Grid56.ColumnDefinitions.Add(__ColumnDefinition32);
            __Grid56.ColumnDefinitions.Add(__ColumnDefinition33);
            __Grid56.RowDefinitions.Add(__RowDefinition36);
            __Grid56.RowDefinitions.Add(__RowDefinition37);
            __Grid56.RowDefinitions.Add(__RowDefinition38);
            __Grid55.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            __Grid55.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            __Grid55.ColumnDefinitions.Add(__ColumnDefinition42);
            __Grid55.ColumnDefinitions.Add(__ColumnDefinition43);
            __Grid55.ColumnDefinitions.Add(__ColumnDefinition44);
            __Grid55.ColumnDefinitions.Add(__ColumnDefinition45);
            __Grid55.RowDefinitions.Add(__RowDefinition48);
            __Grid55.RowDefinitions.Add(__RowDefinition49);
            __Grid55.RowDefinitions.Add(__RowDefinition50);
            __Grid56.SetValue(global::Xamarin.Forms.Grid.RowSpacingProperty, 0D);
            __Grid56.SetValue(global::Xamarin.Forms.Grid.ColumnSpacingProperty, 0D);
            __Image53.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            __Image53.SetValue(global::Xamarin.Forms.Grid.RowSpanProperty, 3);
            __Image53.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            __Image53.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 4);
            bindingExtension.Source = __Image53_Source;
            global::Xamarin.Forms.BindingBase bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(bindingExtension)).ProvideValue(null);
            __Image53.SetBinding(global::Xamarin.Forms.Image.SourceProperty, bindingBase);
            __Image53.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            __Grid55.Children.Add(__Image53);
            __Image54.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            __Image54.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            __Image54.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 4);
            bindingExtension1.Source = __Image54_Source;
            global::Xamarin.Forms.BindingBase bindingBase1 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(bindingExtension1)).ProvideValue(null);
            __Image54.SetBinding(global::Xamarin.Forms.Image.SourceProperty, bindingBase1);
            __Image54.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            __Grid55.Children.Add(__Image54);
            __Label56.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            __Label56.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            __Label56.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 4);
            dynamicResourceExtension.Key = "CommonLabelColor";
            global::Xamarin.Forms.Xaml.DynamicResourceExtension dynamicResourceExtension19 = __DynamicResourceExtension57;
            global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider simpleValueTargetProvider39 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[] {
                        __Label56,
                        grid1,
                        __Grid56,
                        relativeLayout,
                        scrollView1,
                        __ContentPage101}, global::Xamarin.Forms.VisualElement.StyleProperty, namescope);
            global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider xamlServiceProvider44 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
            xamlServiceProvider44.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), simpleValueTargetProvider39);
            xamlServiceProvider44.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), simpleValueTargetProvider39);
            global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver xmlNamespaceResolver44 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
            xmlNamespaceResolver44.Add("", "http://xamarin.com/schemas/2014/forms");
            xmlNamespaceResolver44.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
            xmlNamespaceResolver44.Add("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
            xmlNamespaceResolver44.Add("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
            xmlNamespaceResolver44.Add("flv", "clr-namespace:DLToolkit.Forms.Controls;assembly=DLToolkit.Forms.Controls.FlowListView");
            xmlNamespaceResolver44.Add("EffectSubmit", "clr-namespace:WelmeRa.Views.ActionButton");
            xmlNamespaceResolver44.Add("i18n", "clr-namespace:WelmeRa.LanguageHelpers");
            xmlNamespaceResolver44.Add("local11", "clr-namespace:WelmeRa.UtilityClasses");
            xamlServiceProvider44.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(xmlNamespaceResolver44, typeof(ThemeSettingPopupPage).GetTypeInfo().Assembly));
            xamlServiceProvider44.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(56, 102)));
            global::Xamarin.Forms.Internals.DynamicResource dynamicResource3 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.Internals.DynamicResource>)(dynamicResourceExtension19)).ProvideValue(xamlServiceProvider44);
            __Label56.SetDynamicResource(global::Xamarin.Forms.VisualElement.StyleProperty, dynamicResource3.Key);
            __Label56.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            __Label56.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            translateExtension.Text = "сэдвийн тохиргоо";
            global::WelmeRa.LanguageHelpers.TranslateExtension translateExtension15 = __TranslateExtension57;
            global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider simpleValueTargetProvider40 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[] {
                        __Label56,
                        grid1,
                        __Grid56,
                        relativeLayout,
                        scrollView1,
                        __ContentPage101}, global::Xamarin.Forms.Label.TextProperty, namescope);
            global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider xamlServiceProvider45 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
            xamlServiceProvider45.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), simpleValueTargetProvider40);
            xamlServiceProvider45.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), simpleValueTargetProvider40);
            global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver xmlNamespaceResolver45 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
            xmlNamespaceResolver45.Add("", "http://xamarin.com/schemas/2014/forms");
            xmlNamespaceResolver45.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
            xmlNamespaceResolver45.Add("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
            xmlNamespaceResolver45.Add("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
            xmlNamespaceResolver45.Add("flv", "clr-namespace:DLToolkit.Forms.Controls;assembly=DLToolkit.Forms.Controls.FlowListView");
            xmlNamespaceResolver45.Add("EffectSubmit", "clr-namespace:WelmeRa.Views.ActionButton");
            xmlNamespaceResolver45.Add("i18n", "clr-namespace:WelmeRa.LanguageHelpers");
            xmlNamespaceResolver45.Add("local11", "clr-namespace:WelmeRa.UtilityClasses");
            xamlServiceProvider45.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(xmlNamespaceResolver45, typeof(ThemeSettingPopupPage).GetTypeInfo().Assembly));
            xamlServiceProvider45.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(56, 206)));
            object obj17 = ((global::Xamarin.Forms.Xaml.IMarkupExtension)(translateExtension15)).ProvideValue(xamlServiceProvider45);
            __Label56.Text = ((string)(obj17));
            __Label56.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("20"));
            __Grid55.Children.Add(__Label56);
            __Image58.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            __Image58.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            __Image58.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 3);
            bindingExtension2.Source = __Image57_Source;
            global::Xamarin.Forms.BindingBase bindingBase2 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(bindingExtension2)).ProvideValue(null);
            __Image58.SetBinding(global::Xamarin.Forms.Image.SourceProperty, bindingBase2);
            __Image58.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 40D);
            __Image58.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 40D);
            __Image58.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
            __Image58.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            __Image58.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(5D, 5D, 5D, 9D));
            tapGestureRecognizer.Tapped += new System.EventHandler(this.OnBtnClosePopup);
            __Image58.GestureRecognizers.Add(tapGestureRecognizer);
            __Grid55.Children.Add(__Image58);
            __ScrollView54.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            __ScrollView54.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            __ScrollView54.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            __Grid54.ColumnSpacing = 0D;
            __Grid54.RowSpacing = 0D;
            __ColumnDefinition47.Width = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("50*")));
            __ColumnDefinition48.Width = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("50*")));
            __RowDefinition53.Height = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("25")));
            __RowDefinition54.Height = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("30")));
            __RowDefinition55.Height = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("460")));
            __RowDefinition56.Height = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("30")));
            __RowDefinition57.Height = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("250")));
            __RowDefinition58.Height = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("30")));
            __RowDefinition59.Height = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("240")));
            __Grid54.ColumnDefinitions.Add(__ColumnDefinition47);
            __Grid54.ColumnDefinitions.Add(__ColumnDefinition48);
            __Grid54.RowDefinitions.Add(__RowDefinition53);
            __Grid54.RowDefinitions.Add(__RowDefinition54);
            __Grid54.RowDefinitions.Add(__RowDefinition55);
            __Grid54.RowDefinitions.Add(__RowDefinition56);
            __Grid54.RowDefinitions.Add(__RowDefinition57);
            __Grid54.RowDefinitions.Add(__RowDefinition58);
            __Grid54.RowDefinitions.Add(__RowDefinition59);
            __Image69.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            __Image69.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            __Image69.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            __Image69.SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("IconResetAll"));
            __Image69.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 40D);
            __Image69.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 40D);
            __Image69.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            __Image69.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.EndAndExpand);
            tapGestureRecognizer1.Tapped += new System.EventHandler(this.OnResetTapClick);
            __Image69.GestureRecognizers.Add(tapGestureRecognizer1);
            __Grid54.Children.Add(__Image69);
            __Image70.SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("label_bg"));
            __Image70.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            __Image70.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            __Image70.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            __Image70.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            __Image70.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            __Grid54.Children.Add(__Image70);
            translateExtension1.Text = "Ширээ";
            global::WelmeRa.LanguageHelpers.TranslateExtension translateExtension16 = __TranslateExtension58;
            global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider simpleValueTargetProvider41 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[] {
                        __Label57,
                        __Grid54,
                        __ScrollView54,
                        __Grid55,
                        __Grid56,
                        __RelativeLayout56,
                        __ScrollView56,
                        __ContentPage101}, global::Xamarin.Forms.Label.TextProperty, namescope);
            global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider xamlServiceProvider46 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
            xamlServiceProvider46.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), simpleValueTargetProvider41);
            xamlServiceProvider46.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), simpleValueTargetProvider41);
            global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver xmlNamespaceResolver46 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
            xmlNamespaceResolver46.Add("", "http://xamarin.com/schemas/2014/forms");
            xmlNamespaceResolver46.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
            xmlNamespaceResolver46.Add("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
            xmlNamespaceResolver46.Add("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
            xmlNamespaceResolver46.Add("flv", "clr-namespace:DLToolkit.Forms.Controls;assembly=DLToolkit.Forms.Controls.FlowListView");
            xmlNamespaceResolver46.Add("EffectSubmit", "clr-namespace:WelmeRa.Views.ActionButton");
            xmlNamespaceResolver46.Add("i18n", "clr-namespace:WelmeRa.LanguageHelpers");
            xmlNamespaceResolver46.Add("local11", "clr-namespace:WelmeRa.UtilityClasses");
            xamlServiceProvider46.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(xmlNamespaceResolver46, typeof(ThemeSettingPopupPage).GetTypeInfo().Assembly));
            xamlServiceProvider46.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(84, 54)));
            object obj21 = ((global::Xamarin.Forms.Xaml.IMarkupExtension)(translateExtension16)).ProvideValue(xamlServiceProvider46);
            __Label57.Text = ((string)(obj21));
            __Label57.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            __Label57.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            __Label57.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            __Label57.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            __Label57.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            __Label57.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("14"));
            __Label57.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            __Label57.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(10D, 0D, 0D, 0D));
            __Grid54.Children.Add(__Label57);
            __Image63.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            __Image63.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            __Image63.SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("IconReset"));
            __Image63.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 25D);
            __Image63.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 25D);
            __Image63.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            __Image63.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            __Image63.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(18D, 0D, -18D, 0D));
            tapGestureRecognizer2.Tapped += new System.EventHandler(this.OnTableResetClick);
            __Image63.GestureRecognizers.Add(tapGestureRecognizer2);
            __Grid54.Children.Add(__Image63);
            __FlowListView68.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
            __FlowListView68.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            __FlowListView68.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            __FlowListView68.FlowItemTapped += new System.EventHandler<Xamarin.Forms.ItemTappedEventArgs>(this.ItemTapped);
            __FlowListView68.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
            __FlowListView68.SetValue(global::Xamarin.Forms.ListView.SeparatorVisibilityProperty, global::Xamarin.Forms.SeparatorVisibility.Default);
            __FlowListView68.SetValue(global::Xamarin.Forms.ListView.HasUnevenRowsProperty, true);
            __FlowListView68.SetValue(global::DLToolkit.Forms.Controls.FlowListView.FlowColumnCountProperty, 2);
            __FlowListView68.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            __FlowListView68.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            global::Xamarin.Forms.DataTemplate dataTemplate7 = __DataTemplate68;
            global::WelmeRa.Views.Profile.ThemeSettingPopupPage.TableTileLoader tableTileLoader = new global::WelmeRa.Views.Profile.ThemeSettingPopupPage.TableTileLoader();
            tableTileLoader.parentValues = new object[] {
                    __DataTemplate68,
                    __FlowListView68,
                    __Grid54,
                    __ScrollView54,
                    __Grid55,
                    __Grid56,
                    __RelativeLayout56,
                    __ScrollView56,
                    __ContentPage101};
            tableTileLoader.root = __ThemeSettingPopupPage;
            ((global::Xamarin.Forms.Internals.IDataTemplate)(dataTemplate7)).LoadTemplate = new System.Func<object>(tableTileLoader.LoadDataTemplate);
            __FlowListView68.SetValue(global::DLToolkit.Forms.Controls.FlowListView.FlowColumnTemplateProperty, __DataTemplate68);
            __Grid54.Children.Add(__FlowListView68);
            __Image74.SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("label_bg"));
            __Image74.SetValue(global::Xamarin.Forms.Grid.RowProperty, 3);
            __Image74.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            __Image74.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            __Image74.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            __Grid54.Children.Add(__Image74);
            translateExtension2.Text = "Хөзрийн нүүр";
            global::WelmeRa.LanguageHelpers.TranslateExtension translateExtension17 = __TranslateExtension62;
            global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider simpleValueTargetProvider42 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[] {
                        __Label68,
                        __Grid54,
                        __ScrollView54,
                        __Grid55,
                        __Grid56,
                        __RelativeLayout56,
                        __ScrollView56,
                        __ContentPage101}, global::Xamarin.Forms.Label.TextProperty, namescope);
            global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider xamlServiceProvider47 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
            xamlServiceProvider47.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), simpleValueTargetProvider42);
            xamlServiceProvider47.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), simpleValueTargetProvider42);
            global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver xmlNamespaceResolver47 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
            xmlNamespaceResolver47.Add("", "http://xamarin.com/schemas/2014/forms");
            xmlNamespaceResolver47.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
            xmlNamespaceResolver47.Add("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
            xmlNamespaceResolver47.Add("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
            xmlNamespaceResolver47.Add("flv", "clr-namespace:DLToolkit.Forms.Controls;assembly=DLToolkit.Forms.Controls.FlowListView");
            xmlNamespaceResolver47.Add("EffectSubmit", "clr-namespace:WelmeRa.Views.ActionButton");
            xmlNamespaceResolver47.Add("i18n", "clr-namespace:WelmeRa.LanguageHelpers");
            xmlNamespaceResolver47.Add("local11", "clr-namespace:WelmeRa.UtilityClasses");
            xamlServiceProvider47.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(xmlNamespaceResolver47, typeof(ThemeSettingPopupPage).GetTypeInfo().Assembly));
            xamlServiceProvider47.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(117, 57)));
            object obj25 = ((global::Xamarin.Forms.Xaml.IMarkupExtension)(translateExtension17)).ProvideValue(xamlServiceProvider47);
            __Label68.Text = ((string)(obj25));
            __Label68.SetValue(global::Xamarin.Forms.Grid.RowProperty, 3);
            __Label68.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            __Label68.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            __Label68.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            __Label68.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            __Label68.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("14"));
            __Label68.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            __Label68.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(10D, 0D, 0D, 0D));
            __Grid54.Children.Add(__Label68);
            __Image75.SetValue(global::Xamarin.Forms.Grid.RowProperty, 3);
            __Image75.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            __Image75.SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("IconReset"));
            __Image75.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 25D);
            __Image75.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 25D);
            __Image75.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            __Image75.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            __Image75.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(18D, 0D, -18D, 0D));
            tapGestureRecognizer3.Tapped += new System.EventHandler(this.OnFaceCardResetClick);
            __Image75.GestureRecognizers.Add(tapGestureRecognizer3);
            __Grid54.Children.Add(__Image75);
            __FlowListView70.SetValue(global::Xamarin.Forms.Grid.RowProperty, 4);
            __FlowListView70.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            __FlowListView70.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            __FlowListView70.FlowItemTapped += new System.EventHandler<Xamarin.Forms.ItemTappedEventArgs>(this.FaceCardTapped);
            __FlowListView70.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
            __FlowListView70.SetValue(global::Xamarin.Forms.ListView.SeparatorVisibilityProperty, global::Xamarin.Forms.SeparatorVisibility.Default);
            __FlowListView70.SetValue(global::Xamarin.Forms.ListView.HasUnevenRowsProperty, true);
            __FlowListView70.SetValue(global::DLToolkit.Forms.Controls.FlowListView.FlowColumnCountProperty, 2);
            __FlowListView70.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            global::Xamarin.Forms.DataTemplate dataTemplate8 = __DataTemplate70;
            global::WelmeRa.Views.Profile.ThemeSettingPopupPage.FaceCardTileLoader faceCardTileLoader = new global::WelmeRa.Views.Profile.ThemeSettingPopupPage.FaceCardTileLoader();
            faceCardTileLoader.parentValues = new object[] {
                    __DataTemplate70,
                    __FlowListView70,
                    __Grid54,
                    __ScrollView54,
                    __Grid55,
                    __Grid56,
                    __RelativeLayout56,
                    __ScrollView56,
                    __ContentPage101};
            faceCardTileLoader.root = __ThemeSettingPopupPage;
            ((global::Xamarin.Forms.Internals.IDataTemplate)(dataTemplate8)).LoadTemplate = new System.Func<object>(faceCardTileLoader.LoadDataTemplate);
            __FlowListView70.SetValue(global::DLToolkit.Forms.Controls.FlowListView.FlowColumnTemplateProperty, __DataTemplate70);
            __Grid54.Children.Add(__FlowListView70);
            __Image86.SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("label_bg"));
            __Image86.SetValue(global::Xamarin.Forms.Grid.RowProperty, 5);
            __Image86.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            __Image86.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            __Image86.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            __Grid54.Children.Add(__Image86);
            translateExtension3.Text = "Буцах картууд";
            global::WelmeRa.LanguageHelpers.TranslateExtension translateExtension18 = __TranslateExtension66;
            global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider simpleValueTargetProvider43 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[] {
                        __Label73,
                        __Grid54,
                        __ScrollView54,
                        __Grid55,
                        __Grid56,
                        __RelativeLayout56,
                        __ScrollView56,
                        __ContentPage101}, global::Xamarin.Forms.Label.TextProperty, namescope);
            global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider xamlServiceProvider48 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
            xamlServiceProvider48.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), simpleValueTargetProvider43);
            xamlServiceProvider48.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), simpleValueTargetProvider43);
            global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver xmlNamespaceResolver48 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
            xmlNamespaceResolver48.Add("", "http://xamarin.com/schemas/2014/forms");
            xmlNamespaceResolver48.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
            xmlNamespaceResolver48.Add("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
            xmlNamespaceResolver48.Add("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
            xmlNamespaceResolver48.Add("flv", "clr-namespace:DLToolkit.Forms.Controls;assembly=DLToolkit.Forms.Controls.FlowListView");
            xmlNamespaceResolver48.Add("EffectSubmit", "clr-namespace:WelmeRa.Views.ActionButton");
            xmlNamespaceResolver48.Add("i18n", "clr-namespace:WelmeRa.LanguageHelpers");
            xmlNamespaceResolver48.Add("local11", "clr-namespace:WelmeRa.UtilityClasses");
            xamlServiceProvider48.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(xmlNamespaceResolver48, typeof(ThemeSettingPopupPage).GetTypeInfo().Assembly));
            xamlServiceProvider48.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(150, 57)));
            object obj26 = ((global::Xamarin.Forms.Xaml.IMarkupExtension)(translateExtension18)).ProvideValue(xamlServiceProvider48);
            __Label73.Text = ((string)(obj26));
            __Label73.SetValue(global::Xamarin.Forms.Grid.RowProperty, 5);
            __Label73.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            __Label73.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            __Label73.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            __Label73.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            __Label73.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("14"));
            __Label73.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            __Label73.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(10D, 0D, 0D, 0D));
            __Grid54.Children.Add(__Label73);
            __Image77.SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("IconReset"));
            __Image77.SetValue(global::Xamarin.Forms.Grid.RowProperty, 5);
            __Image77.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            __Image77.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            __Image77.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            __Image77.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 25D);
            __Image77.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 25D);
            __Image77.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(18D, 0D, -18D, 0D));
            tapGestureRecognizer4.Tapped += new System.EventHandler(this.OnBackCardResetClick);
            __Image77.GestureRecognizers.Add(tapGestureRecognizer4);
            __Grid54.Children.Add(__Image77);
            __FlowListView71.SetValue(global::Xamarin.Forms.Grid.RowProperty, 6);
            __FlowListView71.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            __FlowListView71.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            __FlowListView71.FlowItemTapped += new System.EventHandler<Xamarin.Forms.ItemTappedEventArgs>(this.BackCardTapped);
            __FlowListView71.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
            __FlowListView71.SetValue(global::Xamarin.Forms.ListView.SeparatorVisibilityProperty, global::Xamarin.Forms.SeparatorVisibility.Default);
            __FlowListView71.SetValue(global::Xamarin.Forms.ListView.HasUnevenRowsProperty, true);
            __FlowListView71.SetValue(global::DLToolkit.Forms.Controls.FlowListView.FlowColumnCountProperty, 2);
            __FlowListView71.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            global::Xamarin.Forms.DataTemplate dataTemplate9 = __DataTemplate71;
            global::WelmeRa.Views.Profile.ThemeSettingPopupPage.BackCardTileLoader backCardTileLoader = new global::WelmeRa.Views.Profile.ThemeSettingPopupPage.BackCardTileLoader();
            backCardTileLoader.parentValues = new object[] {
                    __DataTemplate71,
                    __FlowListView71,
                    __Grid54,
                    __ScrollView54,
                    __Grid55,
                    __Grid56,
                    __RelativeLayout56,
                    __ScrollView56,
                    __ContentPage101};
            backCardTileLoader.root = __ThemeSettingPopupPage;
            ((global::Xamarin.Forms.Internals.IDataTemplate)(dataTemplate9)).LoadTemplate = new System.Func<object>(backCardTileLoader.LoadDataTemplate);
            __FlowListView71.SetValue(global::DLToolkit.Forms.Controls.FlowListView.FlowColumnTemplateProperty, __DataTemplate71);
            __Grid54.Children.Add(__FlowListView71);
            __ScrollView54.Content = __Grid54;
            __Grid55.Children.Add(__ScrollView54);
            __Image101.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
            __Image101.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            __Image101.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 4);
            bindingExtension3.Source = __Image101_Source;
            global::Xamarin.Forms.BindingBase bindingBase3 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(bindingExtension3)).ProvideValue(null);
            __Image101.SetBinding(global::Xamarin.Forms.Image.SourceProperty, bindingBase3);
            __Image101.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            __Image101.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(1D));
            __Grid55.Children.Add(__Image101);
            __SubmitImage101.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
            __SubmitImage101.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            __SubmitImage101.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            __SubmitImage101.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            __SubmitImage101.SetValue(global::WelmeRa.Views.ActionButton.SubmitImage.RegularSourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("BtnBlank"));
            __SubmitImage101.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 164D);
            __SubmitImage101.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 40D);
            translateExtension4.Text = "LblBack";
            global::WelmeRa.LanguageHelpers.TranslateExtension translateExtension19 = __TranslateExtension101;
            global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider simpleValueTargetProvider44 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[] {
                        __SubmitImage101,
                        __Grid55,
                        __Grid56,
                        __RelativeLayout56,
                        __ScrollView56,
                        __ContentPage101}, global::WelmeRa.Views.ActionButton.SubmitImage.LabelTextProperty, namescope);
            global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider xamlServiceProvider49 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
            xamlServiceProvider49.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), simpleValueTargetProvider44);
            xamlServiceProvider49.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), simpleValueTargetProvider44);
            global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver xmlNamespaceResolver49 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
            xmlNamespaceResolver49.Add("", "http://xamarin.com/schemas/2014/forms");
            xmlNamespaceResolver49.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
            xmlNamespaceResolver49.Add("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
            xmlNamespaceResolver49.Add("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
            xmlNamespaceResolver49.Add("flv", "clr-namespace:DLToolkit.Forms.Controls;assembly=DLToolkit.Forms.Controls.FlowListView");
            xmlNamespaceResolver49.Add("EffectSubmit", "clr-namespace:WelmeRa.Views.ActionButton");
            xmlNamespaceResolver49.Add("i18n", "clr-namespace:WelmeRa.LanguageHelpers");
            xmlNamespaceResolver49.Add("local11", "clr-namespace:WelmeRa.UtilityClasses");
            xamlServiceProvider49.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(xmlNamespaceResolver49, typeof(ThemeSettingPopupPage).GetTypeInfo().Assembly));
            xamlServiceProvider49.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(188, 26)));
            object obj31 = ((global::Xamarin.Forms.Xaml.IMarkupExtension)(translateExtension19)).ProvideValue(xamlServiceProvider49);
            __SubmitImage101.LabelText = ((string)(obj31));
            __SubmitImage101.SetValue(global::WelmeRa.Views.ActionButton.SubmitImage.RegularScaleProperty, 1D);
            __SubmitImage101.SetValue(global::WelmeRa.Views.ActionButton.SubmitImage.PressedScaleProperty, 0.9D);
            __SubmitImage101.Completed += new TouchViewCompletedHandler(this.CancelHandle_TouchCompleted);
            __Grid55.Children.Add(__SubmitImage101);
            __SubmitImage102.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
            __SubmitImage102.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
            __SubmitImage102.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            __SubmitImage102.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            __SubmitImage102.SetValue(global::WelmeRa.Views.ActionButton.SubmitImage.RegularSourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("BtnBlank"));
            __SubmitImage102.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 164D);
            __SubmitImage102.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 40D);
            translateExtension5.Text = "lblSaveButton";
            global::WelmeRa.LanguageHelpers.TranslateExtension translateExtension20 = __TranslateExtension102;
            global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider simpleValueTargetProvider45 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[] {
                        __SubmitImage102,
                        __Grid55,
                        __Grid56,
                        __RelativeLayout56,
                        __ScrollView56,
                        __ContentPage101}, global::WelmeRa.Views.ActionButton.SubmitImage.LabelTextProperty, namescope);
            global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider xamlServiceProvider50 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
            xamlServiceProvider50.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), simpleValueTargetProvider45);
            xamlServiceProvider50.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), simpleValueTargetProvider45);
            global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver xmlNamespaceResolver50 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
            xmlNamespaceResolver50.Add("", "http://xamarin.com/schemas/2014/forms");
            xmlNamespaceResolver50.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
            xmlNamespaceResolver50.Add("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
            xmlNamespaceResolver50.Add("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
            xmlNamespaceResolver50.Add("flv", "clr-namespace:DLToolkit.Forms.Controls;assembly=DLToolkit.Forms.Controls.FlowListView");
            xmlNamespaceResolver50.Add("EffectSubmit", "clr-namespace:WelmeRa.Views.ActionButton");
            xmlNamespaceResolver50.Add("i18n", "clr-namespace:WelmeRa.LanguageHelpers");
            xmlNamespaceResolver50.Add("local11", "clr-namespace:WelmeRa.UtilityClasses");
            xamlServiceProvider50.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(xmlNamespaceResolver50, typeof(ThemeSettingPopupPage).GetTypeInfo().Assembly));
            xamlServiceProvider50.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(191, 26)));
            object obj32 = ((global::Xamarin.Forms.Xaml.IMarkupExtension)(translateExtension20)).ProvideValue(xamlServiceProvider50);
            __SubmitImage102.LabelText = ((string)(obj32));
            __SubmitImage102.SetValue(global::WelmeRa.Views.ActionButton.SubmitImage.RegularScaleProperty, 1D);
            __SubmitImage102.SetValue(global::WelmeRa.Views.ActionButton.SubmitImage.PressedScaleProperty, 0.9D);
            __SubmitImage102.Completed += new TouchViewCompletedHandler(this.Handle_TouchCompleted);
            __Grid55.Children.Add(__SubmitImage102);
            __Grid56.Children.Add(__Grid55);
            ((System.Collections.Generic.ICollection<global::Xamarin.Forms.View>)__RelativeLayout56.Children).Add(__Grid56);
            __ScrollView56.Content = __RelativeLayout56;
            __ContentPage101.Content = __ScrollView56;
        }
    }
}
