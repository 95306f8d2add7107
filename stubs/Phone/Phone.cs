// The phone's screen and touch: prints the page on top and drives it by x:Name, as a finger would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Toast;
using Rg.Plugins.Popup.Services;
using WelmeRa.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    public class Phone : IDisposable
    {
        static bool registered;
        static Phone current;

        public UiThread Ui { get; } = new UiThread();
        public WelmeRa.App App { get; private set; }
        readonly List<string> opened = new List<string>();

        /// <summary>Every toast shown, oldest first.</summary>
        public List<string> Toasts
        {
            get
            {
                lock (shownToasts)
                    return shownToasts.Select(t => t.Text).ToList();
            }
        }
        /// <summary>The app has closed itself.</summary>
        public bool Closed { get; private set; }
        /// <summary>The links handed to the browser, oldest first.</summary>
        public List<string> Opened
        {
            get
            {
                lock (opened)
                    return opened.ToList();
            }
        }

        /// <summary>The toasts with the time each was shown; the screen shows those of the last 3.5 s.</summary>
        readonly List<(DateTime At, string Text)> shownToasts = new List<(DateTime, string)>();
        Page appearedRoot, appearedPage;

        /// <summary>What the launcher does: the platform first, then new App(), its first page and OnStart.</summary>
        public static Phone Start()
        {
            var phone = current = new Phone();
            phone.Ui.AfterWork = phone.SyncAppearing;
            phone.Ui.Invoke(() =>
            {
                Device.PlatformServices = new PlatformServices(phone.Ui, phone.Close, phone.Open);
                Device.Info = new PhoneDeviceInfo();
                Device.SetIdiom(TargetIdiom.Phone);
                if (!registered)
                {
                    DependencyService.Register<ISystemResourcesProvider, SystemResources>();
                    DependencyService.Register<ICloseApplication, Closer>();
                    registered = true;
                }
                CrossToastPopUp.Current = new Toaster(phone);
                // A launch starts with no popups, as a new process does, whatever an earlier app in this one left.
                foreach (var popup in PopupNavigation.Instance.PopupStack.Reverse())
                    PopupNavigation.Instance.RemovePageAsync(popup);
                phone.App = new WelmeRa.App();
                phone.SyncAppearing();
                phone.App.SendStart();
            });
            return phone;
        }

        public void Sleep() => Ui.Invoke(() => App.SendSleep());

        public void Resume() => Ui.Invoke(() => App.SendResume());

        void Close()
        {
            Closed = true;
        }

        void Open(Uri uri)
        {
            lock (opened)
                opened.Add(uri.ToString());
        }

        /// <summary>The platform's way to end the app: the phone stops running it.</summary>
        sealed class Closer : ICloseApplication
        {
            public void closeApplication() => current.Close();
        }

        public void Dispose() => Ui.Stop();

        #region Screen
        /// <summary>The page on top: the top popup, else the top modal page, else the main page's current page.</summary>
        public Page TopPage() => Ui.Invoke(ScreenPage);

        Page RootPage()
        {
            var main = Application.Current?.MainPage;
            return main?.Navigation.ModalStack.LastOrDefault() ?? main;
        }

        /// <summary>The top popup, else the page under the popups.</summary>
        Page ScreenPage() => (Page)PopupNavigation.Instance.PopupStack.LastOrDefault() ?? Innermost(RootPage());

        static Page Innermost(Page page)
        {
            while (page is IPageContainer<Page> container && container.CurrentPage != null)
                page = container.CurrentPage;
            return page;
        }

        static readonly HttpClient http = new HttpClient();
        readonly HashSet<(WebView, string)> loadedPages = new HashSet<(WebView, string)>();

        /// <summary>
        /// The hybrid web view's bridge: the page it opens is fetched, and each invokeCSharpAction('…') its
        /// script makes is handed to the view, in order.
        /// </summary>
        void RunHybridPages()
        {
            foreach (var web in Visible(ScreenPage(), 0).Select(v => v.Item1).OfType<WelmeRa.NativeControls.HybridWebView>().ToList())
            {
                var url = (web.Source as UrlWebViewSource)?.Url;
                if (string.IsNullOrEmpty(url) || !loadedPages.Add((web, url)))
                    continue;
                Task.Run(async () =>
                {
                    var page = await http.GetStringAsync(url);
                    // No script on the page runs here: every invokeCSharpAction('…') with a quoted
                    // literal in the fetched text is handed to the view, in the order it appears,
                    // including calls a browser would never reach. Calls built at run time or
                    // quoted with double quotes are not found. Each view and URL pair is fetched
                    // only once.
                    foreach (Match call in Regex.Matches(page, @"invokeCSharpAction\('([^']*)'\)"))
                    {
                        var data = call.Groups[1].Value;
                        Ui.Enqueue(() => web.InvokeAction(data));
                    }
                });
            }
        }

        void SyncAppearing()
        {
            RunHybridPages();
            var root = RootPage();
            var page = Innermost(root);
            if (root != appearedRoot)
            {
                appearedRoot?.SendDisappearing();
                appearedRoot = root;
                appearedPage = page;
                root?.SendAppearing();
            }
            else if (page != appearedPage)
            {
                appearedPage?.SendDisappearing();
                appearedPage = page;
                page?.SendAppearing();
            }
        }

        public string Screen() => Ui.Invoke(Render);

        string Render()
        {
            var sb = new StringBuilder();
            var page = ScreenPage();
            if (page == null)
                return "(no page)\n";
            sb.Append("== ");
            for (var container = page.Parent as Page; container is IPageContainer<Page>; container = container.Parent as Page)
                sb.Append(container.GetType().Name).Append(" > ");
            sb.Append(page.GetType().Name);
            if (!string.IsNullOrEmpty(page.Title))
                sb.Append(" \"").Append(page.Title).Append('"');
            sb.AppendLine();
            for (Element p = page; p != null; p = p.Parent)
                if (p is TabbedPage tabs && tabs.Children.Count > 0)
                    sb.AppendLine("tabs: " + string.Join(" ", tabs.Children.Select((c, i) => $"[{i}]{(c == tabs.CurrentPage ? "*" : "")} {c.Title}{Badge(c)}")));
            foreach (var (element, depth) in Visible(page, 0))
            {
                if (element == page)
                    continue;
                sb.Append(new string(' ', depth * 2)).Append(element.GetType().Name);
                if (!string.IsNullOrEmpty(element.StyleId))
                    sb.Append(" #").Append(element.StyleId);
                var text = TextOf(element);
                if (text != null)
                    sb.Append(" \"").Append(text.Replace("\n", "\\n")).Append('"');
                sb.AppendLine();
            }
            lock (shownToasts)
                foreach (var toast in shownToasts.Where(t => DateTime.UtcNow - t.At < TimeSpan.FromSeconds(3.5)))
                    sb.AppendLine("[toast] " + toast.Text);
            return sb.ToString();
        }

        /// <summary>The badge on a page's tab, as "(3)".</summary>
        static string Badge(Page page) => page.GetValue(Plugin.Badge.Abstractions.TabBadge.BadgeTextProperty) is string text && text != "" ? $" ({text})" : "";

        /// <summary>The visible elements under root that carry a name or a text, with their depth; list rows follow their list.</summary>
        IEnumerable<(Element, int)> Visible(Element root, int depth)
        {
            if (root is VisualElement ve && (!ve.IsVisible || ve.Opacity <= 0))
                yield break;
            var shown = root is Page || !string.IsNullOrEmpty(root.StyleId) || TextOf(root) != null;
            if (shown)
                yield return (root, depth);
            var inner = shown ? depth + 1 : depth;
            foreach (var child in Children(root))
                foreach (var item in Visible(child, inner))
                    yield return item;
        }

        static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> itemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();

        static IEnumerable<Element> Children(Element element)
        {
            if (element is StructuredItemsView items)
            {
                foreach (var child in ItemsViewChildren(items))
                    yield return child;
                yield break;
            }
            if (element is ListView list)
            {
                var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
                for (int i = 0; i < cells.Count; i++)
                    yield return cells[i];
                yield break;
            }
            if (element is ViewCell cell)
            {
                if (cell.View != null)
                    yield return cell.View;
                yield break;
            }
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                yield return child;
        }

        /// <summary>What an items view's renderer shows: its header, then a view of its template for each item.</summary>
        static IEnumerable<Element> ItemsViewChildren(StructuredItemsView items)
        {
            if (items.Header is View header)
            {
                if (header.Parent == null)
                    items.AddLogicalChild(header);
                yield return header;
            }
            var views = itemViews.GetOrCreateValue(items);
            var source = items.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            foreach (var gone in views.Keys.Except(source).ToList())
            {
                items.RemoveLogicalChild(views[gone]);
                views.Remove(gone);
            }
            foreach (var item in source)
            {
                if (!views.TryGetValue(item, out var view))
                {
                    var template = items.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, items) : items.ItemTemplate;
                    view = template?.CreateContent() as View ?? new Label { Text = item?.ToString() };
                    view.BindingContext = item;
                    items.AddLogicalChild(view);
                    views[item] = view;
                }
                yield return view;
            }
        }

        static string TextOf(Element element)
        {
            switch (element)
            {
                case Label label: return label.Text ?? label.FormattedText?.ToString();
                case Button button: return button.Text;
                case Entry entry: return string.IsNullOrEmpty(entry.Text) ? "[" + entry.Placeholder + "]" : entry.IsPassword ? new string('•', entry.Text.Length) : entry.Text;
                case Editor editor: return string.IsNullOrEmpty(editor.Text) ? "[" + editor.Placeholder + "]" : editor.Text;
                case SearchBar search: return search.Text;
                case Image image: return SourceOf(image.Source);
                case ImageButton imageButton: return SourceOf(imageButton.Source);
                case Switch toggle: return toggle.IsToggled ? "on" : "off";
                case CheckBox check: return check.IsChecked ? "[x]" : "[ ]";
                case Picker picker: return picker.SelectedItem?.ToString() ?? "[" + picker.Title + "]";
                case Slider slider: return slider.Value.ToString(CultureInfo.InvariantCulture);
                case Xamarin.RangeSlider.Forms.RangeSlider range: return FormattableString.Invariant($"{range.MinimumValue}..{range.MaximumValue}: {range.UpperValue}");
                case ProgressBar progress: return progress.Progress.ToString("P0", CultureInfo.InvariantCulture);
                case ActivityIndicator busy: return busy.IsRunning ? "busy" : null;
                case BoxView box: return box.BackgroundColor.A > 0 ? box.BackgroundColor.ToHex() : null;
                case WebView web: return web.Source is UrlWebViewSource url ? url.Url : web.Source is HtmlWebViewSource ? "(html)" : null;
                case TextCell textCell: return string.IsNullOrEmpty(textCell.Detail) ? textCell.Text : textCell.Text + ": " + textCell.Detail;
                default: return null;
            }
        }

        static string SourceOf(ImageSource source)
        {
            switch (source)
            {
                case null: return null;
                case FileImageSource file: return file.File;
                case UriImageSource uri: return uri.Uri?.ToString();
                default: return source.GetType().Name;
            }
        }
        #endregion

        #region Touch
        /// <summary>
        /// The element with the x:Name; else, as a finger finds it, the element showing that text (or
        /// placeholder). Index picks among several such elements, top first.
        /// </summary>
        public Element Find(string name, int index = 0) => Ui.Invoke(() =>
        {
            var shown = Visible(ScreenPage(), 0).Select(v => v.Item1).ToList();
            var found = shown.Where(e => e.StyleId == name).ToList();
            if (found.Count == 0)
                found = shown.Where(e => TextOf(e) == name || (e as Entry)?.Placeholder == name || (e as Editor)?.Placeholder == name).ToList();
            return found.Count > index ? found[index] : throw new InvalidOperationException("nothing named " + name + " on the screen");
        });

        public void Tap(string name, int index = 0) => Ui.Invoke(() =>
        {
            var element = Find(name, index);
            if (element is VisualElement visual && !visual.IsEnabled)
                throw new InvalidOperationException(name + " is disabled");
            if (element is IButtonController button)
            {
                button.SendClicked();
                return;
            }
            for (var view = element as View; view != null; view = view.Parent as View)
            {
                var touched = Taps(view).Any() ? view : Over(view);
                if (touched != null)
                {
                    foreach (var tap in Taps(touched))
                        tap.SendTapped(touched);
                    return;
                }
            }
            // A finger on a list row's content taps the row.
            for (var parent = element; parent != null; parent = parent.Parent)
                if (parent is Cell cell && cell.Parent is ListView list)
                {
                    list.NotifyRowTapped(((ITemplatedItemsView<Cell>)list).TemplatedItems.IndexOf(cell), cell);
                    return;
                }
            throw new InvalidOperationException(name + " does not take a tap");
        });

        static List<TapGestureRecognizer> Taps(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();

        /// <summary>What a finger on the view touches when the view takes no tap: the last view laid over its cell of the grid that takes one.</summary>
        static View Over(View view)
        {
            if (!(view.Parent is Grid grid))
                return null;
            bool Covers(View v) => Grid.GetRow(v) <= Grid.GetRow(view) && Grid.GetRow(view) < Grid.GetRow(v) + Grid.GetRowSpan(v)
                && Grid.GetColumn(v) <= Grid.GetColumn(view) && Grid.GetColumn(view) < Grid.GetColumn(v) + Grid.GetColumnSpan(v);
            return grid.Children.Skip(grid.Children.IndexOf(view) + 1).LastOrDefault(v => v.IsVisible && Taps(v).Any() && Covers(v));
        }

        public void Type(string name, string text) => Ui.Invoke(() =>
        {
            switch (Find(name))
            {
                case InputView input: input.Text = text; break;
                default: throw new InvalidOperationException(name + " takes no text");
            }
        });

        public void Pick(string name, int index) => Ui.Invoke(() => ((Picker)Find(name)).SelectedIndex = index);

        public void Toggle(string name) => Ui.Invoke(() =>
        {
            switch (Find(name))
            {
                case Switch toggle: toggle.IsToggled = !toggle.IsToggled; break;
                case CheckBox check: check.IsChecked = !check.IsChecked; break;
                default: throw new InvalidOperationException(name + " does not toggle");
            }
        });

        public void Row(string name, int index) => Ui.Invoke(() =>
        {
            switch (Find(name))
            {
                case ListView list:
                    list.NotifyRowTapped(index, ((ITemplatedItemsView<Cell>)list).TemplatedItems[index]);
                    break;
                default: throw new InvalidOperationException(name + " has no rows");
            }
        });

        public void Slide(string name, double value) => Ui.Invoke(() =>
        {
            switch (Find(name))
            {
                case Xamarin.RangeSlider.Forms.RangeSlider range: range.UpperValue = (float)value; break;
                case var slider: ((Slider)slider).Value = value; break;
            }
        });

        public void Tab(int index) => Ui.Invoke(() =>
        {
            for (Element p = Innermost(RootPage()); p != null; p = p.Parent)
                if (p is TabbedPage tabs)
                {
                    tabs.CurrentPage = tabs.Children[index];
                    return;
                }
            throw new InvalidOperationException("no tabs on the screen");
        });

        /// <summary>The hardware back button: the page on top may take it, else the top popup, modal page or pushed page goes.</summary>
        public void Back() => Ui.Invoke(() =>
        {
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (popup != null)
            {
                if (!popup.SendBackButtonPressed())
                    PopupNavigation.Instance.RemovePageAsync(popup);
                return;
            }
            var main = Application.Current.MainPage;
            var modal = main.Navigation.ModalStack.LastOrDefault();
            if (modal != null)
            {
                if (!modal.SendBackButtonPressed())
                    main.Navigation.PopModalAsync();
                return;
            }
            main.SendBackButtonPressed();
        });
        #endregion

        /// <summary>Waits until the screen satisfies the condition; false when it does not within the time.</summary>
        public bool WaitFor(Func<string, bool> condition, int milliseconds = 10000)
        {
            var until = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (true)
            {
                if (condition(Screen()))
                    return true;
                if (DateTime.UtcNow > until)
                    return false;
                Thread.Sleep(25);
            }
        }

        public bool WaitFor(string text, int milliseconds = 10000) => WaitFor(s => s.Contains(text), milliseconds);

        /// <summary>One command line of the console: runs it and answers with the screen once it settles.</summary>
        /// <summary>The command, its NAME (a "quoted" one may hold spaces) and the rest of the line.</summary>
        static string[] Words(string line)
        {
            var match = Regex.Match(line.Trim(), "^(\\S+)(?:\\s+(?:\"([^\"]*)\"|(\\S+)))?(?:\\s+(.*))?$");
            if (!match.Success)
                return new string[0];
            return new[] { match.Groups[1].Value, match.Groups[2].Success ? match.Groups[2].Value : match.Groups[3].Value, match.Groups[4].Value }
                .Take(match.Groups[4].Success ? 3 : match.Groups[2].Success || match.Groups[3].Success ? 2 : 1).ToArray();
        }

        public string Execute(string line)
        {
            var parts = Words(line);
            if (parts.Length == 0)
                return Screen();
            try
            {
                string Arg(int i) => parts.Length > i ? parts[i] : throw new InvalidOperationException("usage: " + parts[0] + " needs more");
                switch (parts[0])
                {
                    case "tap": Tap(Arg(1), parts.Length > 2 ? int.Parse(parts[2]) : 0); break;
                    case "type": Type(Arg(1), parts.Length > 2 ? parts[2] : ""); break;
                    case "pick": Pick(Arg(1), int.Parse(Arg(2))); break;
                    case "toggle": Toggle(Arg(1)); break;
                    case "row": Row(Arg(1), int.Parse(Arg(2))); break;
                    case "slide": Slide(Arg(1), double.Parse(Arg(2), CultureInfo.InvariantCulture)); break;
                    case "tab": Tab(int.Parse(Arg(1))); break;
                    case "back": Back(); break;
                    case "rotate": Rotate(); break;
                    case "wait": Thread.Sleep(int.Parse(Arg(1))); break;
                    case "show": break;
                    default: return "unknown command: " + parts[0] + "\n";
                }
            }
            catch (Exception ex)
            {
                return "error: " + (ex.InnerException ?? ex).Message + "\n";
            }
            return Settled();
        }

        /// <summary>Two fingers turn on the page on show: its gesture layout reports the rotation.</summary>
        public void Rotate() => Ui.Invoke(() =>
        {
            var layout = (ScreenPage() as ContentPage)?.Content as MR.Gestures.RelativeLayout ?? throw new InvalidOperationException("nothing on the screen takes a rotation");
            layout.OnRotated();
        });

        int shownOpened;

        /// <summary>The screen once it stops changing, and the links handed to the browser meanwhile.</summary>
        string Settled()
        {
            var last = Screen();
            for (int i = 0; i < 30; i++)
            {
                Thread.Sleep(100);
                var now = Screen();
                if (now == last && i >= 2)
                    break;
                last = now;
            }
            lock (opened)
            {
                foreach (var link in opened.Skip(shownOpened))
                    last += "[browser] " + link + "\n";
                shownOpened = opened.Count;
            }
            return last;
        }

        sealed class Toaster : IToastPopUp
        {
            readonly Phone phone;

            public Toaster(Phone phone) => this.phone = phone;

            /// <summary>
            /// Only records the message and the time it came; nothing appears on a device screen,
            /// unlike the plugin on a phone, which shows a native toast. Render then lists the
            /// message for 3.5 s.
            /// </summary>
            public void ShowToastMessage(string message)
            {
                lock (phone.shownToasts)
                    phone.shownToasts.Add((DateTime.UtcNow, message));
            }
        }
    }
}
