// Stand-in for Xamarin.Forms (not served here): the visual elements and controls the project uses, which keep
// their state; the platform stand-in shows them and turns typed input into their events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.Forms;

/// <summary>
/// Controls keep their values but lay out and draw nothing, and the Send methods stand in for user
/// input. Thickness, LayoutOptions and Easing carry only a single value or marker, not the
/// library's full data.
/// </summary>
public enum FontAttributes { None, Bold, Italic }
public enum LineBreakMode { NoWrap, WordWrap, TailTruncation }

public struct Thickness
{
    public Thickness(double uniformSize) { UniformSize = uniformSize; }
    public double UniformSize { get; }
}

public struct LayoutOptions
{
    public static readonly LayoutOptions Center = new LayoutOptions { Alignment = "Center" };
    public string Alignment { get; private set; }
}

public class Style
{
    public Style(Type targetType) { TargetType = targetType; }
    public Type TargetType { get; }
    public IList<Setter> Setters { get; } = new List<Setter>();
}

public class Setter
{
    public BindableProperty Property { get; set; }
    public object Value { get; set; }
}

public class ResourceDictionary : Dictionary<string, object> { }

public class NavigableElement : Element
{
    Style style;

    public virtual INavigation Navigation => (Parent as NavigableElement)?.Navigation;

    public Style Style
    {
        get => style;
        set
        {
            style = value;
            // Setters are written as local values when the style is assigned, overwriting values
            // already set, and TargetType is ignored. In the library, local values win over style
            // values. Here, replacing the style does not undo the old setters.
            foreach (var setter in value?.Setters ?? Enumerable.Empty<Setter>()) SetValue(setter.Property, setter.Value);
        }
    }
}

public class VisualElement : NavigableElement
{
    public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(VisualElement), true);
    public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(VisualElement), Color.Default);

    public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
    public Color BackgroundColor { get => (Color)GetValue(BackgroundColorProperty); set => SetValue(BackgroundColorProperty, value); }
    public bool IsEnabled { get; set; } = true;
    public double HeightRequest { get; set; } = -1;
    public double Scale { get; set; } = 1;
}

public interface IGestureRecognizer { }

public class View : VisualElement
{
    public LayoutOptions VerticalOptions { get; set; }
    public LayoutOptions HorizontalOptions { get; set; }
    public IList<IGestureRecognizer> GestureRecognizers { get; } = new List<IGestureRecognizer>();
}

public sealed class TapGestureRecognizer : Element, IGestureRecognizer
{
    public ICommand Command { get; set; }
    public object CommandParameter { get; set; }
    public event EventHandler Tapped;

    public void SendTapped(View sender)
    {
        // Unlike the library, the command runs without a CanExecute check, and Tapped gets empty
        // arguments rather than ones carrying the command parameter.
        Command?.Execute(CommandParameter);
        Tapped?.Invoke(sender, EventArgs.Empty);
    }
}

public abstract class Layout : View
{
    public Thickness Padding { get; set; }
}

public class StackLayout : Layout
{
    public StackLayout() { Children = new ElementCollection<View>(this); }
    public IList<View> Children { get; }
    public override IEnumerable<Element> LogicalChildren => Children;
}

public class ContentView : Layout
{
    public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentView),
        propertyChanged: (bindable, oldValue, newValue) => { if (newValue is View view) view.Parent = (Element)bindable; });

    public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    public override IEnumerable<Element> LogicalChildren => new Element[] { Content };
}

public class Frame : ContentView
{
    public float CornerRadius { get; set; }
}

public class Label : View
{
    public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Label));
    public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
    public Color TextColor { get; set; } = Color.Default;
    public FontAttributes FontAttributes { get; set; }
    public LineBreakMode LineBreakMode { get; set; }
}

public class Button : View
{
    public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Button));
    public string Text { get; set; }
    public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
    public event EventHandler Clicked;

    /// <summary>
    /// The library runs Command with the button's CommandParameter before raising Clicked. This
    /// stub raises Clicked first and passes null to the command.
    /// </summary>
    public void SendClicked()
    {
        if (!IsEnabled) return;
        Clicked?.Invoke(this, EventArgs.Empty);
        Command?.Execute(null);
    }
}

public class ImageButton : View
{
    public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(ImageButton));
    public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
    public event EventHandler Clicked;
    /// <summary>
    /// Fires even when IsEnabled is false, unlike Button.SendClicked and the library's ImageButton.
    /// </summary>
    public void SendClicked() => Clicked?.Invoke(this, EventArgs.Empty);
}

public class Image : View
{
    public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(Image));
    public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
}

public class ActivityIndicator : View { }

public class CheckBox : View
{
    public bool IsChecked { get; set; }
}

public class TextChangedEventArgs : EventArgs
{
    public TextChangedEventArgs(string oldTextValue, string newTextValue) { OldTextValue = oldTextValue; NewTextValue = newTextValue; }
    public string OldTextValue { get; }
    public string NewTextValue { get; }
}

public class Entry : View
{
    public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Entry), null, BindingMode.TwoWay,
        (bindable, oldValue, newValue) => ((Entry)bindable).TextChanged?.Invoke(bindable, new TextChangedEventArgs((string)oldValue, (string)newValue)));

    public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
    public event EventHandler<TextChangedEventArgs> TextChanged;
}

public class Picker : View
{
    public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(Picker));
    public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(Picker), -1, BindingMode.TwoWay,
        (bindable, oldValue, newValue) => ((Picker)bindable).IndexChanged());
    public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(Picker), null, BindingMode.TwoWay,
        (bindable, oldValue, newValue) => ((Picker)bindable).SelectedIndex = ((Picker)bindable).ItemsSource?.IndexOf(newValue) ?? -1);

    public IList ItemsSource { get => (IList)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
    public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
    public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
    public string Title { get; set; }
    public Color TitleColor { get; set; }
    public Binding ItemDisplayBinding { get; set; }
    public event EventHandler SelectedIndexChanged;

    public string ItemText(object item) => Convert.ToString(ItemDisplayBinding == null ? item : ItemDisplayBinding.Read(item));

    void IndexChanged()
    {
        SelectedItem = SelectedIndex >= 0 && SelectedIndex < (ItemsSource?.Count ?? 0) ? ItemsSource[SelectedIndex] : null;
        SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
    }
}

public class SelectedItemChangedEventArgs : EventArgs
{
    public SelectedItemChangedEventArgs(object selectedItem, int selectedItemIndex) { SelectedItem = selectedItem; SelectedItemIndex = selectedItemIndex; }
    public object SelectedItem { get; }
    public int SelectedItemIndex { get; }
}

public class DataTemplate
{
    readonly Func<object> loadTemplate;
    public DataTemplate(Func<object> loadTemplate) { this.loadTemplate = loadTemplate; }
    public object CreateContent() => loadTemplate();
}

public class ListView : View
{
    public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ListView));
    public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(ListView), null, BindingMode.TwoWay,
        (bindable, oldValue, newValue) =>
        {
            var list = (ListView)bindable;
            list.ItemSelected?.Invoke(list, new SelectedItemChangedEventArgs(newValue, list.ItemsSource?.Cast<object>().ToList().IndexOf(newValue) ?? -1));
        });

    public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
    public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
    public DataTemplate ItemTemplate { get; set; }
    public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;
}

public class Easing
{
    public static readonly Easing CubicIn = new Easing(), CubicInOut = new Easing();
}

public static class ViewExtensions
{
    /// <summary>
    /// Sets Scale at once and returns a finished false. The library animates over length
    /// milliseconds with the easing and completes only when the animation ends or is cancelled.
    /// </summary>
    public static Task<bool> ScaleTo(this VisualElement view, double scale, uint length = 250, Easing easing = null)
    {
        view.Scale = scale;
        return Task.FromResult(false);
    }
}
