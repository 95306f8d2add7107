// Stand-in for Rg.Plugins.Popup: popup pages shown over the app's pages, on one popup stack.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Enums
{
    public enum MoveAnimationOptions
    {
        Center,
        Left,
        Right,
        Top,
        Bottom
    }
}

namespace Rg.Plugins.Popup.Animations
{
    /// <summary>How a popup comes and goes. The phone shows popups at once, so it only carries the figures.</summary>
    public class ScaleAnimation
    {
        public MoveAnimationOptions PositionIn { get; set; }
        public MoveAnimationOptions PositionOut { get; set; }
        public double ScaleIn { get; set; } = 1;
        public double ScaleOut { get; set; } = 1;
        public uint DurationIn { get; set; }
        public uint DurationOut { get; set; }
        public Easing EasingIn { get; set; }
        public Easing EasingOut { get; set; }
        public bool HasBackgroundAnimation { get; set; }
    }
}

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(ScaleAnimation), typeof(PopupPage));

        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
            BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

        public static readonly BindableProperty HasKeyboardOffsetProperty =
            BindableProperty.Create(nameof(HasKeyboardOffset), typeof(bool), typeof(PopupPage), true);

        public ScaleAnimation Animation
        {
            get => (ScaleAnimation)GetValue(AnimationProperty);
            set => SetValue(AnimationProperty, value);
        }

        public bool CloseWhenBackgroundIsClicked
        {
            get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty);
            set => SetValue(CloseWhenBackgroundIsClickedProperty, value);
        }

        public bool HasKeyboardOffset
        {
            get => (bool)GetValue(HasKeyboardOffsetProperty);
            set => SetValue(HasKeyboardOffsetProperty, value);
        }

        /// <summary>Not handled: the back button closes the popup, unless the popup answers otherwise.</summary>
        protected override bool OnBackButtonPressed() => false;
    }
}

namespace Rg.Plugins.Popup.Services
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }
        Task PushAsync(PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
        Task RemovePageAsync(PopupPage page, bool animate = true);
    }

    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupStackNavigation();

        /// <summary>The popup stack over the application: a pushed popup belongs to the app and appears; a removed one disappears.</summary>
        class PopupStackNavigation : IPopupNavigation
        {
            readonly List<PopupPage> stack = new List<PopupPage>();

            public IReadOnlyList<PopupPage> PopupStack
            {
                get
                {
                    lock (stack)
                        return stack.ToList();
                }
            }

            /// <summary>
            /// The animate argument is ignored here and no native popup is shown. The page only
            /// gets the application as parent and an appearing call, whereas the library animates
            /// the popup in when animate is true.
            /// </summary>
            public Task PushAsync(PopupPage page, bool animate = true) => OnMainThread(() =>
            {
                lock (stack)
                {
                    // A second push of a page already on the stack is skipped here, whereas the
                    // library throws InvalidOperationException.
                    if (stack.Contains(page))
                        return;
                    stack.Add(page);
                }
                page.Parent = Application.Current;
                page.SendAppearing();
            });

            public Task PopAsync(bool animate = true)
            {
                var top = PopupStack.LastOrDefault();
                return top == null ? Task.CompletedTask : RemovePageAsync(top, animate);
            }

            public Task RemovePageAsync(PopupPage page, bool animate = true) => OnMainThread(() =>
            {
                lock (stack)
                {
                    if (!stack.Remove(page))
                        return;
                }
                page.SendDisappearing();
                page.Parent = null;
            });

            static Task OnMainThread(System.Action work)
            {
                if (!Device.IsInvokeRequired)
                {
                    work();
                    return Task.CompletedTask;
                }
                var done = new TaskCompletionSource<bool>();
                Device.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        work();
                        done.SetResult(true);
                    }
                    catch (System.Exception ex)
                    {
                        done.SetException(ex);
                    }
                });
                return done.Task;
            }
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation navigation, PopupPage page, bool animate = true)
            => Services.PopupNavigation.Instance.PushAsync(page, animate);
    }
}
