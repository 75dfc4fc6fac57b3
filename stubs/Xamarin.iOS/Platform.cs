// Stand-in for the Xamarin.Forms iOS platform and the phone (not served here): a UI loop thread, the page on top
// printed as text (the screen), typed commands as touches.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using MapKit;
using Rg.Plugins.Popup.Services;
using UIKit;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Maps.iOS;

namespace Xamarin.Forms.Platform.iOS;

// Runs posted work in order (awaits come back through its SynchronizationContext); renders when idle.
static class UILoop
{
    static readonly BlockingCollection<Action> queue = new();
    static Thread thread;

    public static void Post(Action action)
    {
        lock (queue) if (thread == null) (thread = new Thread(Run) { IsBackground = true, Name = "UI" }).Start();
        queue.Add(action);
    }

    public static void Invoke(Action action)
    {
        if (Thread.CurrentThread == thread) { action(); return; }
        Exception error = null;
        using (ManualResetEventSlim done = new())
        {
            Post(() => { try { action(); } catch (Exception x) { error = x; } finally { done.Set(); } });
            done.Wait();
        }
        if (error != null) ExceptionDispatchInfo.Throw(error);
    }

    public static void Try(Action action)
    {
        try { action(); } catch (Exception x) { Console.Error.WriteLine("[crash] " + x); }
    }

    static void Run()
    {
        SynchronizationContext.SetSynchronizationContext(new Context());
        foreach (var action in queue.GetConsumingEnumerable())
        {
            Try(action);
            if (queue.Count == 0) Try(Platform.Idle);
        }
    }

    sealed class Context : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state) => UILoop.Post(() => d(state));
        public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));
    }
}

public static class Platform
{
    const string Help = "commands: tap NAME | type NAME TEXT | pick NAME ITEM | select NAME N | back | yes | no | quit";
    internal static readonly Dictionary<Type, Type> Renderers = new(); // element type -> renderer type
    static readonly ConditionalWeakTable<Element, IVisualElementRenderer> made = new();
    static readonly List<AlertArguments> alerts = new();
    static readonly UIViewController root = new();
    static bool interactive;
    static string printed;

    public static AlertArguments CurrentAlert { get { lock (alerts) return alerts.FirstOrDefault(); } }

    internal static void Alert(AlertArguments alert) { lock (alerts) alerts.Add(alert); }

    /// <summary>
    /// Renderers exist here only for elements that Render has shown, so an element not yet on
    /// screen gives null.
    /// </summary>
    public static IVisualElementRenderer GetRenderer(VisualElement element) => made.TryGetValue(element, out var renderer) ? renderer : null;

    // UIApplication.Main: launch, then each stdin line is a command; the screen is printed when it changes.
    internal static void Run(UIApplicationDelegate app)
    {
        interactive = true;
        Console.WriteLine(Help);
        UILoop.Invoke(() => app.FinishedLaunching(UIApplication.SharedApplication, null));
        while (true)
        {
            UILoop.Invoke(() => UILoop.Try(Idle));
            var line = Console.ReadLine();
            if (line == null) Environment.Exit(0);
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            UILoop.Post(() => Input(line));
        }
    }

    internal static void Idle()
    {
        var screen = Screen();
        if (interactive && screen != printed) Console.WriteLine(printed = screen);
    }

    // Creates the renderers of what is shown; returns the page on top.
    static Page Render()
    {
        var page = Application.Current?.MainPage;
        for (; page is NavigationPage navigation; page = navigation.CurrentPage) Show(navigation);
        var popups = PopupNavigation.Instance.PopupStack;
        if (popups.Count > 0) page = popups[popups.Count - 1];
        foreach (var element in Shown(page).ToList()) Show(element);
        return page;
    }

    static IEnumerable<Element> Shown(Page page) => page?.Descendants().Prepend(page).Where(Visible) ?? new Element[0];

    static bool Visible(Element e) => e == null || (e as VisualElement)?.IsVisible != false && Visible(e.Parent);

    // Creates the element's renderer once (registered for its type or nearest base type).
    static void Show(Element element)
    {
        var type = element.GetType();
        while (type != null && !Renderers.ContainsKey(type)) type = type.BaseType;
        if (type == null || made.TryGetValue(element, out _)) return;
        var renderer = (IVisualElementRenderer)Activator.CreateInstance(Renderers[type]);
        made.Add(element, renderer);
        UILoop.Try(() =>
        {
            renderer.SetElement((VisualElement)element);
            if (renderer is UIViewController controller) controller.WillMoveToParentViewController(root);
            // Draw is called once, when the renderer is made, with whatever Frame the renderer set
            // (zero if none), while iOS redraws a view whenever it is invalidated.
            if (renderer is UIView view) view.Draw(view.Frame);
        });
    }

    public static string Screen()
    {
        var page = Render();
        var text = new StringBuilder($"== {page?.GetType().FullName} ==\n");
        foreach (var e in Shown(page).Where(e => e.StyleId != null))
            text.Append($"{e.GetType().Name} {e.StyleId}: {State(e)}".TrimEnd() + "\n");
        if (CurrentAlert is AlertArguments a)
            text.Append($"!! {a.Title}: {a.Message}" + string.Concat(new[] { a.Accept, a.Cancel }.Where(b => b != null).Select(b => $" [{b}]")) + "\n");
        return text.ToString();
    }

    static string State(Element element)
    {
        switch (element)
        {
            case Label label: return label.Text;
            case Button button: return button.Text;
            case Entry entry: return entry.Text;
            case Picker picker: return $"{(picker.SelectedItem == null ? "" : picker.ItemText(picker.SelectedItem) + " ")}[{string.Join("|", Texts(picker))}]";
            case CheckBox box: return box.IsChecked ? "[x]" : "[ ]";
            case Image image: return image.Source?.ToString();
            case ImageButton button: return button.Source?.ToString();
            case ListView list:
                var items = Items(list);
                return $"{items.Count} items" + string.Concat(items.Select((item, i) => $"\n  [{i}] {ItemText(list, item)}"));
            case Map map:
                var centre = NativeMap(map)?.CenterCoordinate;
                return $"{map.MapType}, {map.Pins.Count} pins" + string.Concat(map.Pins.Select((pin, i) => $"\n  [{i}] {pin.Label} ({pin.Position})"))
                    + (centre is { } c ? $"\n  centre ({new Position(c.Latitude, c.Longitude)})" : "");
            default:
                return element.GetType().GetMethod("ToString", Type.EmptyTypes).DeclaringType == typeof(object) ? "" : element.ToString();
        }
    }

    static List<string> Texts(Picker picker) => (picker.ItemsSource ?? new object[0]).Cast<object>().Select(picker.ItemText).ToList();

    static List<object> Items(ListView list) => list.ItemsSource?.Cast<object>().ToList() ?? new();

    static string ItemText(ListView list, object item)
    {
        if (!(list.ItemTemplate?.CreateContent() is Element content)) return item?.ToString();
        content.BindingContext = item;
        return string.Join(" ", content.Descendants().Prepend(content).OfType<Label>().Select(label => label.Text));
    }

    static MKMapView NativeMap(Map map) => (GetRenderer(map) as MapRenderer)?.Control as MKMapView;

    public static void Input(string line)
    {
        var words = line.Trim().Split(' ', 3);
        string command = words[0], name = words.Length > 1 ? words[1] : "", rest = words.Length > 2 ? words[2] : "";
        if (!int.TryParse(rest, out var n) || n < 0) n = int.MaxValue;
        var alert = CurrentAlert;
        var target = Render()?.FindByName(name);
        var mapView = target is Map map ? NativeMap(map) : null;
        switch (command, target)
        {
            case ("quit", _): Environment.Exit(0); break;
            case ("yes" or "no", _) when alert != null:
                lock (alerts) alerts.Remove(alert);
                alert.SetResult(command == "yes");
                break;
            case ("yes" or "no", _): Console.WriteLine("no alert"); break;
            case var _ when alert != null: Console.WriteLine("answer the alert first: yes | no"); break;
            case ("back", _) when PopupNavigation.Instance.PopupStack.Count > 0: PopupNavigation.Instance.PopAsync(); break;
            case ("back", _): Application.Current?.MainPage?.Navigation.PopAsync(); break;
            case ("tap", Button button): button.SendClicked(); break;
            case ("tap", ImageButton button): button.SendClicked(); break;
            case ("tap", CheckBox box): box.IsChecked = !box.IsChecked; break;
            case ("tap", View view): foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList()) tap.SendTapped(view); break;
            // Text is set on the Forms element directly; the renderer's UITextField is not touched
            // and ShouldReturn is never called, unlike typing on a device, which goes through the
            // native field.
            case ("type", Entry entry): entry.Text = rest; break;
            case ("pick", Picker picker) when Texts(picker).Contains(rest): picker.SelectedIndex = Texts(picker).IndexOf(rest); break;
            case ("select", ListView list) when n < Items(list).Count: list.SelectedItem = Items(list)[n]; break;
            case ("select", Map _) when n < mapView?.Annotations.Length:
                // A finger on the pin: the map selects it and its recognizers see the tap.
                var annotation = mapView.Annotations[n];
                mapView.SelectAnnotation(annotation, true);
                // The touch point is the annotation view's Center, which stays (0, 0) unless
                // something sets that view's Frame; on a device it is where the finger lands.
                foreach (var tap in mapView.GestureRecognizers?.OfType<UITapGestureRecognizer>().Where(t => t.NumberOfTapsRequired == 1) ?? new UITapGestureRecognizer[0])
                    tap.Fire(mapView.ViewForAnnotation(annotation).Center);
                break;
            case ("tap" or "type" or "pick" or "select", _): Console.WriteLine(target == null ? $"nothing named '{name}' on screen" : "cannot " + line.Trim()); break;
            default: Console.WriteLine(Help); break;
        }
    }
}
