// Stand-in for the phone (Android is not here): runs the app on Xamarin.Forms with the platform
// services of PhoneServices, shows the screen as text and takes touches typed as lines.
using System.Collections;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Device;

public class Phone
{
    /// <summary>One visible element: what the screen shows of it, and what a command finds it by.</summary>
    record Item(string Kind, string Name, string Text, Element Element, string Line);

    static Phone? current;
    readonly MainLoop loop = new();
    readonly List<string> events = new();
    readonly List<Page> shown = new();
    ActionSheetArguments? sheet;

    static Phone()
    {
        // Every alert is answered at once with true, as if accept were tapped, so a DisplayAlert
        // awaited by the app never blocks; on a device the task completes only when the user taps
        // a button.
        MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Phone), Page.AlertSignalName, (page, args) =>
        {
            current!.Show("alert: " + args.Title + ": " + args.Message);
            args.SetResult(true);
        });
        MessagingCenter.Subscribe<Page, ActionSheetArguments>(typeof(Phone), Page.ActionSheetSignalName, (page, args) =>
        {
            current!.Show("sheet: " + args.Title + ": " + string.Join(", ", new[] { args.Destruction }.Concat(args.Buttons).Concat(new[] { args.Cancel }).Where(b => b != null)));
            current.sheet = args;
        });
    }

    /// <summary>Installs the platform on this thread, which becomes the main thread, and starts the app.</summary>
    public Phone()
    {
        current = this;
        SynchronizationContext.SetSynchronizationContext(loop);
        var services = new PhoneServices(loop, Show);
        Xamarin.Forms.Device.PlatformServices = services;
        DependencyService.RegisterSingleton<ISystemResourcesProvider>(services);
        CrossConnectivity.Current.IsConnected = true;
        new evdedex.App();
        Settle();
    }

    void Show(string text)
    {
        lock (events)
            events.Add(text);
    }

    /// <summary>Runs one command and returns what it showed: alerts, opened links, then the screen.</summary>
    public string Do(string command)
    {
        var words = command.Trim().Split(' ', 2);
        var rest = words.Length > 1 ? words[1].Trim() : "";
        var items = Walk();
        switch (words[0])
        {
            case "tap":
                Tap(items, rest);
                break;
            case "taprow":
                var rowList = Named(items, rest, "list");
                var where = rest.Substring(rowList.Name.Length).Trim().Split(' ', 2);
                var inRow = new List<Item>();
                var cell = Content(ItemsOf(rowList.Element).Cast<object>().ElementAt(int.Parse(where[0])), rowList.Element);
                Walk(cell is ViewCell viewCell ? viewCell.View : (Element)cell!, inRow);
                Tap(inRow, where.Length > 1 ? where[1] : "");
                break;
            case "type":
                var entry = Named(items, rest, "entry");
                var text = rest.Substring(entry.Name.Length).Trim();
                // The whole text is set in one assignment, so TextChanged fires once; typing on a
                // device changes the text a character at a time.
                if (entry.Element is Entry e) e.Text = text; else ((Editor)entry.Element).Text = text;
                break;
            case "pick":
                var picker = Named(items, rest, "picker");
                var choice = rest.Substring(picker.Name.Length).Trim();
                var index = ((Picker)picker.Element).Items.IndexOf(choice);
                ((Picker)picker.Element).SelectedIndex = index >= 0 ? index : throw new ArgumentException("no such item: " + choice);
                break;
            case "toggle":
                var toggle = Named(items, rest, "switch");
                if (toggle.Element is Switch s) s.IsToggled = !s.IsToggled; else ((CheckBox)toggle.Element).IsChecked ^= true;
                break;
            case "select":
                var list = Named(items, rest, "list");
                var n = int.Parse(rest.Substring(list.Name.Length).Trim());
                var rows = ItemsOf(list.Element).Cast<object>().ToList();
                if (list.Element is ListView listView) listView.NotifyRowTapped(n, null);
                else if (list.Element is CarouselView carousel) carousel.Position = n;
                else ((SelectableItemsView)list.Element).SelectedItem = rows[n];
                break;
            case "refresh":
                ((ListView)Named(items, rest, "list").Element).SendRefreshing();
                break;
            case "choose":
                (sheet ?? throw new ArgumentException("no action sheet")).SetResult(rest);
                sheet = null;
                break;
            case "back":
                var top = Chain().Last();
                // The page is popped directly, so a page's OnBackButtonPressed override is never
                // asked, unlike the back button on a device; the returned task is not awaited, and
                // Settle below runs its continuation.
                if (top.Navigation.ModalStack.Count > 0) top.Navigation.PopModalAsync();
                else top.Navigation.PopAsync();
                break;
            case "wait":
                Pump(TimeSpan.FromSeconds(double.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)));
                break;
            case "offline":
            case "online":
                CrossConnectivity.Current.IsConnected = words[0] == "online";
                break;
            case "show":
                break;
            default:
                throw new ArgumentException("unknown command: " + words[0]);
        }
        Settle();
        string shownEvents;
        lock (events)
        {
            shownEvents = string.Concat(events.Select(e => e + "\n"));
            events.Clear();
        }
        return last = shownEvents + Screen();
    }

    string last = "";

    /// <summary>Lets the phone run until the screen (with what it showed since the last command) holds the text.</summary>
    public string Await(string text, int seconds = 20)
    {
        var screen = last;
        var until = DateTime.UtcNow.AddSeconds(seconds);
        while (DateTime.UtcNow < until)
        {
            screen += Do("show");
            if (screen.Contains(text))
                return screen;
            Pump(TimeSpan.FromMilliseconds(200));
        }
        throw new TimeoutException("\"" + text + "\" did not show; the screen:\n" + screen);
    }

    public string Screen()
    {
        var page = Chain().Last();
        return "== " + page.GetType().Name + " " + page.Title + "\n" + string.Concat(Walk().Where(i => i.Line != "").Select(i => i.Line + "\n"));
    }

    /// <summary>MainPage (or the top modal page), then the page each container shows.</summary>
    static List<Page> Chain()
    {
        var main = Application.Current.MainPage;
        var chain = new List<Page> { main.Navigation.ModalStack.LastOrDefault() ?? main };
        while (chain.Last() is IPageContainer<Page> container && container.CurrentPage != null)
            chain.Add(container.CurrentPage);
        return chain;
    }

    /// <summary>Sends Disappearing to the pages that left the screen and Appearing to those that came.</summary>
    void UpdateShown()
    {
        var chain = Chain();
        foreach (var page in shown.Except(chain).ToList())
        {
            page.SendDisappearing();
            shown.Remove(page);
        }
        foreach (var page in chain.Except(shown))
        {
            page.IsPlatformEnabled = true;
            shown.Add(page);
            page.SendAppearing();
        }
    }

    void Pump(TimeSpan time)
    {
        var until = DateTime.UtcNow + time;
        do
        {
            UpdateShown();
            var left = until - DateTime.UtcNow;
            loop.RunOne(left > TimeSpan.Zero ? left : TimeSpan.Zero);
        }
        while (DateTime.UtcNow < until);
        UpdateShown();
    }

    /// <summary>Runs the main thread's work until it has been idle a moment.</summary>
    void Settle()
    {
        var until = DateTime.UtcNow.AddSeconds(10);
        do UpdateShown();
        while (loop.RunOne(TimeSpan.FromMilliseconds(300)) && DateTime.UtcNow < until);
        UpdateShown();
    }

    /// <summary>Taps the button or link with the text; an image link also answers to "image".</summary>
    static void Tap(List<Item> items, string text)
    {
        var target = items.FirstOrDefault(i => (i.Kind == "button" || i.Kind == "link") && (i.Text == text || text == "image" && i.Element is Image))
            ?? throw new ArgumentException("nothing to tap: " + text);
        if (target.Element is Page tab)
            ((TabbedPage)tab.Parent).CurrentPage = tab;
        else if (target.Element is Button button)
        {
            // A disabled button makes the command fail here, whereas tapping a disabled button on
            // a device simply does nothing.
            if (!button.IsEnabled)
                throw new ArgumentException("disabled: " + text);
            ((IButtonController)button).SendClicked();
        }
        else
            foreach (var tap in ((View)target.Element).GestureRecognizers.OfType<TapGestureRecognizer>())
                tap.SendTapped((View)target.Element);
    }

    Item Named(List<Item> items, string rest, string kind) =>
        items.Where(i => i.Kind == kind && (rest == i.Name || rest.StartsWith(i.Name + " ")))
             .OrderByDescending(i => i.Name.Length).FirstOrDefault()
        ?? throw new ArgumentException("no " + kind + " named in: " + rest);

    List<Item> Walk()
    {
        var items = new List<Item>();
        var page = Chain().Last();
        if (Chain().OfType<TabbedPage>().LastOrDefault() is TabbedPage tabs)
            foreach (var tab in tabs.Children)
                Add(items, "button", "", tab.Title, tab, tab == tabs.CurrentPage ? "tab: " + tab.Title + " (shown)" : "tab: " + tab.Title);
        Walk(page, items);
        return items;
    }

    static void Add(List<Item> items, string kind, string name, string text, Element element, string line) =>
        items.Add(new Item(kind, name, text, element, line));

    static string Name(Element element, string? fallback) => element.StyleId ?? fallback ?? "";

    static string Source(ImageSource? source) => source switch
    {
        FileImageSource file => file.File,
        UriImageSource uri => uri.Uri?.OriginalString ?? "",
        _ => "",
    };

    void Walk(Element element, List<Item> items)
    {
        if (element is VisualElement visual && !visual.IsVisible)
            return;
        if (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
        {
            var label = Labels(view).FirstOrDefault() ?? (view is Image image ? Source(image.Source) : "");
            Add(items, "link", "", label, view, "link: " + label);
            return;
        }
        switch (element)
        {
            case Label label:
                var text = LabelText(label);
                if (text != "")
                    Add(items, "label", "", text, label, "label: " + text);
                return;
            case Entry entry:
                Add(items, "entry", Name(entry, entry.Placeholder), entry.Text ?? "", entry, "entry " + Name(entry, entry.Placeholder) + ": " + entry.Text);
                return;
            case Editor editor:
                Add(items, "entry", Name(editor, editor.Placeholder), editor.Text ?? "", editor, "entry " + Name(editor, editor.Placeholder) + ": " + editor.Text);
                return;
            case Button button:
                var caption = string.IsNullOrEmpty(button.Text) ? Source(button.ImageSource) : button.Text;
                Add(items, "button", "", caption, button, "button: " + caption + (button.IsEnabled ? "" : " (disabled)"));
                return;
            case Picker picker:
                var selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "";
                Add(items, "picker", Name(picker, picker.Title), selected, picker, "picker " + Name(picker, picker.Title) + ": " + selected + " | " + string.Join(", ", picker.Items));
                return;
            case Switch toggle:
                Add(items, "switch", Name(toggle, ""), "", toggle, "switch " + Name(toggle, "") + ": " + (toggle.IsToggled ? "on" : "off"));
                return;
            case CheckBox check:
                Add(items, "switch", Name(check, ""), "", check, "switch " + Name(check, "") + ": " + (check.IsChecked ? "on" : "off"));
                return;
            case Image image:
                Add(items, "image", "", Source(image.Source), image, "image: " + Source(image.Source));
                return;
            case WebView web:
                if (web.Source is UrlWebViewSource url)
                    Add(items, "web", "", url.Url, web, "web: " + url.Url);
                return;
            case ListView list:
                if (list.Header is Element header) Walk(header, items);
                WalkList(list, items);
                if (list.Footer is Element footer) Walk(footer, items);
                return;
            case ItemsView itemsView:
                if (itemsView is StructuredItemsView { Header: Element top }) Walk(top, items);
                WalkList(itemsView, items);
                if (itemsView is StructuredItemsView { Footer: Element bottom }) Walk(bottom, items);
                return;
        }
        foreach (var child in ((IElementController)element).LogicalChildren.ToList())
            Walk(child, items);
    }

    static IEnumerable? SourceOf(Element list) => list is ListView listView ? listView.ItemsSource : ((ItemsView)list).ItemsSource;

    static IEnumerable ItemsOf(Element list) => SourceOf(list) ?? Array.Empty<object>();

    /// <summary>The list and its rows; the row a carousel shows is marked. A list that pulls to
    /// refresh but has no items is not shown, yet `refresh` finds it.</summary>
    void WalkList(Element list, List<Item> items)
    {
        var name = Name(list, "list");
        if (SourceOf(list) == null)
        {
            if (list is ListView { IsPullToRefreshEnabled: true })
                Add(items, "list", name, "", list, "");
            return;
        }
        Add(items, "list", name, "", list, "list " + name + ":");
        var n = 0;
        foreach (var row in ItemsOf(list))
        {
            var text = Row(row, list);
            var mark = list is CarouselView carousel && carousel.Position == n ? " (shown)" : "";
            Add(items, "row", "", text, list, "  [" + n++ + "] " + text + mark);
        }
    }

    /// <summary>The item's cell, made through the list's template with the item as its binding context.</summary>
    static object? Content(object row, Element list)
    {
        var template = list is ListView listView ? listView.ItemTemplate : ((ItemsView)list).ItemTemplate;
        if (template is DataTemplateSelector selector)
            template = selector.SelectTemplate(row, list);
        var content = template?.CreateContent();
        if (content is BindableObject bindable)
            bindable.BindingContext = row;
        return content;
    }

    /// <summary>The labels of the item's cell.</summary>
    static string Row(object row, Element list) => Content(row, list) switch
    {
        null => row?.ToString() ?? "",
        TextCell cell => string.Join(" | ", new[] { cell.Text, cell.Detail }.Where(t => !string.IsNullOrEmpty(t))),
        ViewCell cell => string.Join(" | ", Labels(cell.View)),
        Element view => string.Join(" | ", Labels(view)),
        _ => "",
    };

    static IEnumerable<string> Labels(Element element)
    {
        if (element is VisualElement visual && !visual.IsVisible)
            yield break;
        if (element is Label label && LabelText(label) != "")
            yield return LabelText(label);
        foreach (var child in ((IElementController)element).LogicalChildren)
            foreach (var text in Labels(child))
                yield return text;
    }

    static string LabelText(Label label) =>
        label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text ?? "";
}
