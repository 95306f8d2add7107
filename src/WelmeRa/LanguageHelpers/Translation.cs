using Xamarin.Forms.Xaml;

namespace WelmeRa.LanguageHelpers
{
    /// <summary>The text of a resource key in the chosen language, for code.</summary>
    public static class Translation
    {
        public static string Getvalue(string key) => (string)new TranslateExtension { Text = key }.ProvideValue(null);
    }
}
