// Stand-in for Plugin.Badge: the text of the badge on a page's tab, which the phone shows beside the tab's title.
using Xamarin.Forms;

namespace Plugin.Badge.Abstractions
{
    public static class TabBadge
    {
        public static readonly BindableProperty BadgeTextProperty =
            BindableProperty.CreateAttached("BadgeText", typeof(string), typeof(TabBadge), default(string));
    }
}
