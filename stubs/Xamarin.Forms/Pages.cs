// Stand-in for Xamarin.Forms (not served here): application, pages, navigation, alerts, colours and images.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading.Tasks;

namespace Xamarin.Forms;

/// <summary>
/// Navigation here is synchronous: a push or pop updates the stack and calls OnAppearing on the new
/// top page before returning a completed task. There is no animation and no Disappearing notice for
/// the page that gets covered.
/// </summary>
public interface INavigation
{
    Task PushAsync(Page page);
    Task PushAsync(Page page, bool animated);
    Task<Page> PopAsync();
}

public class AlertArguments
{
    public AlertArguments(string title, string message, string accept, string cancel)
    {
        Title = title; Message = message; Accept = accept; Cancel = cancel;
    }
    public string Title { get; }
    public string Message { get; }
    public string Accept { get; }
    public string Cancel { get; }
    public TaskCompletionSource<bool> Result { get; } = new TaskCompletionSource<bool>();
    public void SetResult(bool result) => Result.TrySetResult(result);
}

public class Page : VisualElement
{
    public const string AlertSignalName = "Xamarin.SendAlert";

    public string Title { get; set; }

    public virtual void SendAppearing() => OnAppearing();

    protected virtual void OnAppearing() { }

    public Task DisplayAlert(string title, string message, string cancel) => DisplayAlert(title, message, null, cancel);

    public Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
    {
        var alert = new AlertArguments(title, message, accept, cancel);
        MessagingCenter.Send(this, AlertSignalName, alert);
        return alert.Result.Task;
    }
}

public class ContentPage : Page
{
    public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentPage),
        propertyChanged: (bindable, oldValue, newValue) => { if (newValue is View view) view.Parent = (Element)bindable; });

    public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    public override IEnumerable<Element> LogicalChildren => new Element[] { Content };
}

public class NavigationPage : Page, INavigation
{
    public static readonly BindableProperty HasNavigationBarProperty = BindableProperty.Create("HasNavigationBar", typeof(bool), typeof(NavigationPage), true);

    readonly List<Page> stack = new List<Page>();

    public NavigationPage(Page root) { Push(root); }

    public Page CurrentPage => stack[stack.Count - 1];
    public override INavigation Navigation => this;
    public override IEnumerable<Element> LogicalChildren => stack;

    public static void SetHasNavigationBar(BindableObject page, bool value) => page.SetValue(HasNavigationBarProperty, value);

    public Task PushAsync(Page page) => PushAsync(page, true);

    public Task PushAsync(Page page, bool animated)
    {
        Push(page);
        page.SendAppearing();
        return Task.CompletedTask;
    }

    public Task<Page> PopAsync()
    {
        if (stack.Count < 2) return Task.FromResult<Page>(null);
        var page = CurrentPage;
        stack.Remove(page);
        OnPropertyChanged(nameof(CurrentPage));
        CurrentPage.SendAppearing();
        return Task.FromResult(page);
    }

    public override void SendAppearing()
    {
        base.SendAppearing();
        CurrentPage.SendAppearing();
    }

    void Push(Page page)
    {
        stack.Add(page);
        page.Parent = this;
        OnPropertyChanged(nameof(CurrentPage));
    }
}

public class Application : Element
{
    Page mainPage;

    public Application() { Current = this; }

    public static Application Current { get; set; }

    public ResourceDictionary Resources { get; set; } = new ResourceDictionary();

    public Page MainPage
    {
        get => mainPage;
        set
        {
            mainPage = value;
            if (value != null) value.Parent = this;
            OnPropertyChanged();
            value?.SendAppearing();
        }
    }

    public override IEnumerable<Element> LogicalChildren => new Element[] { mainPage };

    public void SendStart() => OnStart();

    protected virtual void OnStart() { }
    protected virtual void OnSleep() { }
    protected virtual void OnResume() { }
}

public struct Color
{
    Color(double r, double g, double b, double a, bool isDefault = false) { R = r; G = g; B = b; A = a; IsDefault = isDefault; }

    public double R { get; }
    public double G { get; }
    public double B { get; }
    public double A { get; }
    public bool IsDefault { get; }

    public static Color Default => new Color(0, 0, 0, 0, true);
    public static Color Red => FromHex("#FF0000");
    public static Color White => FromHex("#FFFFFF");
    public static Color Gray => FromHex("#808080");
    public static Color DarkCyan => FromHex("#008B8B");
    public static Color Azure => FromHex("#F0FFFF");

    /// <summary>
    /// Only three-, six- and eight-digit forms are expanded. The library also reads the four-digit
    /// ARGB form, which here is parsed as a plain number. For example, F00F becomes 0x0000F00F, so
    /// alpha and red come out zero.
    /// </summary>
    public static Color FromHex(string hex)
    {
        hex = hex.TrimStart('#');
        if (hex.Length == 3) hex = string.Concat(hex[0], hex[0], hex[1], hex[1], hex[2], hex[2]);
        if (hex.Length == 6) hex = "FF" + hex;
        var argb = uint.Parse(hex, NumberStyles.HexNumber);
        return new Color((argb >> 16 & 0xFF) / 255.0, (argb >> 8 & 0xFF) / 255.0, (argb & 0xFF) / 255.0, (argb >> 24) / 255.0);
    }

    public static implicit operator System.Drawing.Color(Color color) => System.Drawing.Color.FromArgb(
        (int)(color.A * 255), (int)(color.R * 255), (int)(color.G * 255), (int)(color.B * 255));

    public override string ToString() => IsDefault ? "Default"
        : $"#{(int)(A * 255):X2}{(int)(R * 255):X2}{(int)(G * 255):X2}{(int)(B * 255):X2}";
}

/// <summary>
/// The library's sources load image data. These only hold a tag (file:, uri: or resource:) plus the
/// name, which ToString returns. FromResource just notes whether the resource exists.
/// </summary>
public class ImageSource
{
    readonly string description;
    ImageSource(string description) { this.description = description; }

    public static ImageSource FromFile(string file) => new ImageSource("file:" + file);

    public static ImageSource FromUri(Uri uri) => new ImageSource("uri:" + uri);

    public static ImageSource FromResource(string resource, Assembly sourceAssembly = null)
    {
        sourceAssembly ??= Assembly.GetCallingAssembly();
        return new ImageSource((sourceAssembly.GetManifestResourceInfo(resource) == null ? "missing resource:" : "resource:") + resource);
    }

    public static implicit operator ImageSource(string source) =>
        Uri.TryCreate(source, UriKind.Absolute, out var uri) && uri.Scheme.StartsWith("http") ? FromUri(uri) : FromFile(source);

    public override string ToString() => description;
}
