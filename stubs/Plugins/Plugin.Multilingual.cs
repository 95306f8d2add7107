// Stand-in for Plugin.Multilingual: the culture the app's texts are shown in.
using System.Globalization;

namespace Plugin.Multilingual
{
    public interface IMultilingual
    {
        CultureInfo CurrentCultureInfo { get; set; }
    }

    public static class CrossMultilingual
    {
        public static IMultilingual Current { get; } = new Multilingual();

        class Multilingual : IMultilingual
        {
            public CultureInfo CurrentCultureInfo { get; set; } = CultureInfo.CurrentUICulture;
        }
    }
}
