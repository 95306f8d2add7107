/*
 * A touchable view whose content is a grid holding an image stretched to fill and a centred white
 * caption. Both children are bound to this view's own RegularSource and LabelText, so setting
 * either property updates what is shown.
 */
using TouchEffect;
using Xamarin.Forms;

namespace WelmeRa.Views.ActionButton
{
    /// <summary>The app's button: an image with a caption over it that completes on touch.</summary>
    public class SubmitImage : TouchView
    {
        public static readonly BindableProperty RegularSourceProperty =
            BindableProperty.Create(nameof(RegularSource), typeof(ImageSource), typeof(SubmitImage));

        public static readonly BindableProperty LabelTextProperty =
            BindableProperty.Create(nameof(LabelText), typeof(string), typeof(SubmitImage));

        public SubmitImage()
        {
            var image = new Image { Aspect = Aspect.Fill };
            // The binding names this view as its source, so it follows RegularSource whatever the
            // BindingContext is.
            image.SetBinding(Image.SourceProperty, new Binding(nameof(RegularSource), source: this));
            var label = new Label { TextColor = Color.White, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };
            label.SetBinding(Label.TextProperty, new Binding(nameof(LabelText), source: this));
            // Children of a grid share one cell unless placed otherwise, and the later child is
            // drawn on top, so the label lies over the image.
            Content = new Grid { Children = { image, label } };
        }

        public ImageSource RegularSource
        {
            get => (ImageSource)GetValue(RegularSourceProperty);
            set => SetValue(RegularSourceProperty, value);
        }

        public string LabelText
        {
            get => (string)GetValue(LabelTextProperty);
            set => SetValue(LabelTextProperty, value);
        }
    }
}
