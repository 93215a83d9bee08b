// The phone's screen and finger for the launcher: Draw prints what is on the screen, Do carries
// out one typed touch.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Android.App;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using XPlatform = Xamarin.Forms.Platform.Android.Platform;

namespace Launcher
{
    public class Screen
    {
        readonly Activity activity;
        readonly List<AlertArguments> alerts = new List<AlertArguments>();

        public Screen(Activity activity)
        {
            this.activity = activity;
            // Alerts are only queued here and drawn as text one at a time, oldest first, in place
            // of the whole screen. On an Android phone the platform shows each alert as a modal
            // dialog over the page. Tap keeps the same rule: while an alert is queued, only that
            // alert's button texts are accepted.
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => alerts.Add(alert));
        }

        /// <summary>
        /// The top of the screen: an alert, else the top popup, else the top modal page, else the
        /// menu (when open) and the detail page.
        /// </summary>
        List<Page> Layer()
        {
            var pages = XPlatform.VisiblePages;
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (popup != null)
                return new List<Page> { popup };
            return pages.Where(p => !(p is NavigationPage) && !(p is MasterDetailPage) && !(p is TabbedPage)).ToList();
        }

        public string Draw()
        {
            var text = new StringBuilder();
            if (alerts.Count > 0)
            {
                var alert = alerts[0];
                text.AppendLine("== " + alert.Title + " ==");
                text.AppendLine(alert.Message);
                text.AppendLine("[ " + alert.Accept + " ]" + (alert.Cancel != null ? " [ " + alert.Cancel + " ]" : ""));
                return text.ToString();
            }
            foreach (var page in Layer())
            {
                var bar = new List<string>();
                if (IsMenuRoot(page))
                    bar.Add("[≡]");
                bar.AddRange(page.ToolbarItems.Select(t => "[" + string.Join(" ", new[] { t.Text, FileName(t.IconImageSource) }.Where(s => !string.IsNullOrEmpty(s))) + "]"));
                var title = page is Rg.Plugins.Popup.Pages.PopupPage ? "(popup)" : page.Title;
                text.AppendLine(("== " + title + " == " + string.Join(" ", bar)).TrimEnd());
                foreach (var line in Lines(page))
                    text.AppendLine(line);
            }
            return text.ToString();
        }

        static bool IsMenuRoot(Page page)
        {
            return page.Parent is NavigationPage navigation && navigation.RootPage == page && navigation.Parent is MasterDetailPage;
        }

        /// <summary>
        /// The visible elements of a page in order; a list row is one line of its texts.
        /// </summary>
        IEnumerable<string> Lines(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                yield break;
            if (element is ListView list)
            {
                if (list.Header is Element header)
                    foreach (var line in Lines(header))
                        yield return line;
                foreach (var row in Rows(list))
                    yield return (row.Item2 ? "# " : "- ") + string.Join(" | ", Texts(row.Item1));
                yield break;
            }
            var own = Text(element);
            if (own != null)
                yield return own;
            if (element is ViewCell || element is Entry || element is Editor || element is Picker || element is DatePicker || element is Button)
                yield break;
            foreach (var child in ((IElementController)element).LogicalChildren)
                foreach (var line in Lines(child))
                    yield return line;
        }

        /// <summary>
        /// The rows of a list: its cells, with group headers marked.
        /// </summary>
        static IEnumerable<Tuple<Cell, bool>> Rows(ListView list)
        {
            if (!list.IsGroupingEnabled)
                return list.TemplatedItems.Select(c => Tuple.Create(c, false)).ToList();
            var groups = (ITemplatedItemsList<Cell>)list.TemplatedItems;
            return Enumerable.Range(0, list.TemplatedItems.Count).SelectMany(i =>
            {
                var group = groups.GetGroup(i);
                return new[] { Tuple.Create(group.HeaderContent, true) }.Concat(group.Select(c => Tuple.Create(c, false)));
            }).ToList();
        }

        /// <summary>
        /// The texts a cell or view shows, images by their file name.
        /// </summary>
        IEnumerable<string> Texts(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                yield break;
            var children = element is ViewCell cell ? new Element[] { cell.View } : ((IElementController)element).LogicalChildren.ToArray();
            if (element is TextCell textCell)
            {
                yield return textCell.Text;
                yield break;
            }
            var own = Text(element);
            if (own != null)
                yield return own;
            if (element is Entry || element is Editor || element is Picker || element is Button)
                yield break;
            foreach (var child in children.Where(c => c != null))
                foreach (var text in Texts(child))
                    yield return text;
        }

        /// <summary>
        /// One element's own line, or null when it shows no text of its own.
        /// </summary>
        string Text(Element element)
        {
            switch (element)
            {
                case Label label:
                    var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                    return string.IsNullOrWhiteSpace(text) ? null : text.Trim();
                case Entry entry:
                    return "[" + Name(entry) + "] " + (entry.IsPassword && !string.IsNullOrEmpty(entry.Text) ? new string('*', entry.Text.Length) : entry.Text) + " (" + entry.Placeholder + ")";
                case Editor editor:
                    return "[" + Name(editor) + "] " + editor.Text + " (" + editor.Placeholder + ")";
                case Picker picker:
                    return "[" + Name(picker) + "] " + (picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "") + " (" + picker.Title + ")";
                case DatePicker datePicker:
                    var native = XPlatform.GetRenderer(datePicker)?.GetType().GetProperty("Control")?.GetValue(XPlatform.GetRenderer(datePicker)) as Android.Widget.TextView;
                    return "[" + Name(datePicker) + "] " + (native != null ? native.Text : datePicker.Date.ToString(datePicker.Format));
                case Switch toggle:
                    return "[" + Name(toggle) + "] " + (toggle.IsToggled ? "on" : "off");
                case Button button:
                    return "[ " + button.Text + " ]";
                case ImageButton imageButton:
                    return "[ " + FileName(imageButton.Source) + " ]";
                case Image image:
                    var source = FileName(image.Source);
                    return source == null ? null : "<" + source + ">";
                case WebView web:
                    var html = (web.Source as HtmlWebViewSource)?.Html ?? (web.Source as UrlWebViewSource)?.Url;
                    return string.IsNullOrWhiteSpace(html) ? null : System.Net.WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(html, "<[^>]*>", " "), @"\s+", " ")).Trim();
                case ActivityIndicator indicator:
                    return indicator.IsRunning ? "(loading...)" : null;
                default:
                    return null;
            }
        }

        static string FileName(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file:
                    return file.File;
                case UriImageSource uri:
                    return uri.Uri?.ToString();
                case StreamImageSource _:
                    return "image data";
                default:
                    return null;
            }
        }

        /// <summary>
        /// The x:Name of an element: the field of its page or view that holds it.
        /// </summary>
        static string Name(Element element)
        {
            for (var owner = element.Parent; owner != null; owner = owner.Parent)
            {
                var field = owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                    .FirstOrDefault(f => typeof(Element).IsAssignableFrom(f.FieldType) && f.GetValue(owner) == element);
                if (field != null)
                    return field.Name;
            }
            return "";
        }

        /// <summary>
        /// Carries out one command and says what it did, or why it could not.
        /// </summary>
        public string Do(string command)
        {
            var parts = command.Split(new[] { ' ' }, 2);
            try
            {
                switch (parts[0])
                {
                    case "tap":
                        return Tap(parts.Length > 1 ? parts[1].Trim() : "");
                    case "set":
                        var arguments = (parts.Length > 1 ? parts[1] : "").Split(new[] { ' ' }, 2);
                        return Set(arguments[0], arguments.Length > 1 ? arguments[1] : "");
                    case "back":
                        activity.OnBackPressed();
                        return "";
                    case "":
                        return "";
                    default:
                        return "? commands: tap TEXT, set NAME VALUE, back, quit";
                }
            }
            catch (Exception e)
            {
                return "! " + e.Message;
            }
        }

        string Tap(string target)
        {
            if (alerts.Count > 0)
            {
                var alert = alerts[0];
                if (target != alert.Accept && target != alert.Cancel)
                    return "? the alert's buttons: " + alert.Accept + (alert.Cancel != null ? ", " + alert.Cancel : "");
                alerts.RemoveAt(0);
                alert.SetResult(target == alert.Accept);
                return "";
            }
            var layer = Layer();
            foreach (var page in layer)
            {
                if (target == "≡" && IsMenuRoot(page))
                {
                    ((MasterDetailPage)page.Parent.Parent).IsPresented = true;
                    return "";
                }
                var item = page.ToolbarItems.FirstOrDefault(t => t.Text == target || FileName(t.IconImageSource) == target);
                if (item != null)
                {
                    ((IMenuItemController)item).Activate();
                    return "";
                }
            }
            foreach (var page in layer)
                if (TapIn(page, target))
                    return "";
            // A phone cannot touch the items of a closed menu, but here a text found nowhere on
            // the screen is looked for in the master page of the nearest MasterDetailPage, or of
            // the app's main page. The menu is opened and tapped in, then closed again if nothing
            // there matches. One tap command thus stands for opening the menu and choosing an
            // item.
            var master = layer.Select(p => p.Parent?.Parent as MasterDetailPage ?? p.Parent as MasterDetailPage).FirstOrDefault(m => m != null)
                ?? Application.Current?.MainPage as MasterDetailPage;
            if (master != null && !master.IsPresented && PopupNavigation.Instance.PopupStack.Count == 0 && !layer.Contains(master.Master))
            {
                master.IsPresented = true;
                if (TapIn(master.Master, target))
                    return "";
                master.IsPresented = false;
            }
            return "? nothing on the screen shows \"" + target + "\"";
        }

        /// <summary>
        /// Taps the first visible element or list row under root that shows the text.
        /// </summary>
        bool TapIn(Element root, string target)
        {
            if (root is VisualElement visual && !visual.IsVisible)
                return false;
            if (root is ListView list)
            {
                if (list.Header is Element header && TapIn(header, target))
                    return true;
                var rows = Rows(list).Where(r => !r.Item2).Select(r => r.Item1).ToList();
                for (int i = 0; i < rows.Count; i++)
                {
                    if (TapIn(rows[i], target))
                        return true;
                    if (Texts(rows[i]).Any(t => t == target))
                    {
                        list.NotifyRowTapped(i, rows[i]);
                        return true;
                    }
                }
                return false;
            }
            var own = Text(root);
            if (own != null && (own == target || own == "<" + target + ">" || own == "[ " + target + " ]"))
            {
                // A phone finds the touched view from its laid-out bounds. Here the walk goes from
                // the matched element up through its parent views and judges overlap by grid rows
                // and columns alone, ignoring sizes, margins and input transparency. It then falls
                // back to the element's own click or first tap recognizer.
                for (var element = root as View; element != null; element = element.Parent as View)
                {
                    // A later child of a grid lying over the element's cell is on top of it and
                    // takes the touch.
                    var above = (element.Parent as Grid)?.Children.SkipWhile(c => c != element).Skip(1).LastOrDefault(c => c.IsVisible && Tappable(c) != null && Covers(c, element));
                    if (above != null)
                    {
                        Tappable(above).SendTapped(above);
                        return true;
                    }
                    if (element == root && root is Button button)
                    {
                        button.SendClicked();
                        return true;
                    }
                    if (element == root && root is ImageButton imageButton)
                    {
                        imageButton.SendClicked();
                        return true;
                    }
                    var tap = Tappable(element);
                    if (tap != null)
                    {
                        tap.SendTapped(element);
                        return true;
                    }
                }
                return false;
            }
            var children = root is ViewCell cell ? new Element[] { cell.View } : ((IElementController)root).LogicalChildren.ToArray();
            return children.Where(c => c != null).Any(c => TapIn(c, target));
        }

        static TapGestureRecognizer Tappable(View view)
        {
            return view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
        }

        static bool Covers(View above, View below)
        {
            return Grid.GetRow(above) <= Grid.GetRow(below) && Grid.GetRow(below) < Grid.GetRow(above) + Grid.GetRowSpan(above)
                && Grid.GetColumn(above) <= Grid.GetColumn(below) && Grid.GetColumn(below) < Grid.GetColumn(above) + Grid.GetColumnSpan(above);
        }

        string Set(string name, string value)
        {
            var element = Layer().SelectMany(p => XPlatform.Descendants(p)).OfType<VisualElement>()
                .FirstOrDefault(e => e.IsVisible && Name(e) == name);
            switch (element)
            {
                case Entry entry:
                    XPlatform.SetFocus(entry, true);
                    entry.Text = value;
                    return "";
                case Editor editor:
                    XPlatform.SetFocus(editor, true);
                    editor.Text = value;
                    return "";
                case Picker picker:
                    int index = picker.Items.IndexOf(value);
                    if (index < 0)
                        return "? " + name + " has no item \"" + value + "\"";
                    picker.SelectedIndex = index;
                    return "";
                case DatePicker datePicker:
                    XPlatform.SetFocus(datePicker, true);
                    // A phone picks the date in a dialog, but here it must be typed as
                    // day.month.four-digit year and is parsed with the invariant culture, whatever
                    // the phone's culture. Any other form throws, and Do turns that into a "!"
                    // reply.
                    datePicker.Date = DateTime.ParseExact(value, "dd.MM.yyyy", CultureInfo.InvariantCulture);
                    XPlatform.SetFocus(datePicker, false);
                    return "";
                case Switch toggle:
                    toggle.IsToggled = value == "on";
                    return "";
                default:
                    return "? nothing on the screen is named \"" + name + "\"";
            }
        }
    }
}
