// Stand-in for Xamarin.Forms (not served here): bindable objects, bindings, elements and the messaging,
// dependency and command services, with plain working behaviour and only the members the project calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Xamarin.Forms;

/// <summary>
/// Bindings are read by reflection along a property path and carry no mode or converter of their
/// own. So the property's DefaultBindingMode alone decides whether edits flow back to the view
/// model.
/// </summary>
public enum BindingMode { Default, OneWay, TwoWay }

public delegate void BindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue);

public sealed class BindableProperty
{
    BindableProperty() { }
    public string PropertyName { get; private set; }
    public object DefaultValue { get; private set; }
    public BindingMode DefaultBindingMode { get; private set; }
    internal BindingPropertyChangedDelegate Changed;

    public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
        BindingMode defaultBindingMode = BindingMode.OneWay, BindingPropertyChangedDelegate propertyChanged = null) => new BindableProperty
    {
        PropertyName = propertyName, DefaultBindingMode = defaultBindingMode, Changed = propertyChanged,
        DefaultValue = defaultValue ?? (returnType.IsValueType ? Activator.CreateInstance(returnType) : null)
    };
}

public class Binding
{
    public Binding(string path) { Path = path; }
    public string Path { get; }
    public object Read(object source)
    {
        foreach (var part in Path.Split('.'))
            source = source?.GetType().GetProperty(part)?.GetMethod?.Invoke(source, null);
        return source;
    }
}

public abstract class BindableObject : INotifyPropertyChanged
{
    readonly Dictionary<BindableProperty, object> values = new Dictionary<BindableProperty, object>();
    readonly Dictionary<BindableProperty, Binding> bindings = new Dictionary<BindableProperty, Binding>();
    object bindingContext;
    bool ownContext, applying;

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

    public object GetValue(BindableProperty property) => values.TryGetValue(property, out var value) ? value : property.DefaultValue;

    /// <summary>
    /// Write-back looks up the whole binding path as one property name on the context, so it
    /// reaches only single-segment paths. The library also follows dotted paths.
    /// </summary>
    public void SetValue(BindableProperty property, object value)
    {
        var old = GetValue(property);
        values[property] = value;
        if (Equals(old, value)) return;
        OnPropertyChanged(property.PropertyName);
        property.Changed?.Invoke(this, old, value);
        // Two-way: what the user edits goes back to the view model.
        if (!applying && property.DefaultBindingMode == BindingMode.TwoWay && bindings.TryGetValue(property, out var binding))
            bindingContext?.GetType().GetProperty(binding.Path)?.SetMethod?.Invoke(bindingContext, new[] { value });
    }

    public object BindingContext
    {
        get => bindingContext;
        set { ownContext = value != null; ChangeContext(value); }
    }

    internal void InheritContext(object context)
    {
        if (!ownContext) ChangeContext(context);
    }

    void ChangeContext(object context)
    {
        if (bindingContext is INotifyPropertyChanged old) old.PropertyChanged -= SourceChanged;
        bindingContext = context;
        if (context is INotifyPropertyChanged source) source.PropertyChanged += SourceChanged;
        foreach (var binding in bindings.ToList()) Apply(binding.Key, binding.Value);
        OnBindingContextChanged();
    }

    protected virtual void OnBindingContextChanged() { }

    void SourceChanged(object sender, PropertyChangedEventArgs e)
    {
        foreach (var binding in bindings.Where(b => string.IsNullOrEmpty(e.PropertyName) || b.Value.Path.Split('.')[0] == e.PropertyName).ToList())
            Apply(binding.Key, binding.Value);
    }

    public void SetBinding(BindableProperty targetProperty, Binding binding)
    {
        bindings[targetProperty] = binding;
        Apply(targetProperty, binding);
    }

    public void SetBinding(BindableProperty targetProperty, string path) => SetBinding(targetProperty, new Binding(path));

    void Apply(BindableProperty property, Binding binding)
    {
        if (bindingContext == null) return;
        applying = true;
        try { SetValue(property, binding.Read(bindingContext) ?? property.DefaultValue); }
        finally { applying = false; }
    }
}

public class Element : BindableObject
{
    Element parent;
    public string StyleId { get; set; }

    public Element Parent
    {
        get => parent;
        set { parent = value; InheritContext(value?.BindingContext); OnPropertyChanged(); }
    }

    public virtual IEnumerable<Element> LogicalChildren => Enumerable.Empty<Element>();

    public IEnumerable<Element> Descendants() => LogicalChildren.Where(c => c != null).SelectMany(c => new[] { c }.Concat(c.Descendants()));

    /// <summary>
    /// The library resolves names from the XAML name scope. This stub searches logical descendants
    /// depth-first for the first element whose StyleId equals the name, and gives null when none
    /// matches.
    /// </summary>
    public object FindByName(string name) => Descendants().FirstOrDefault(e => e.StyleId == name);

    protected override void OnBindingContextChanged()
    {
        foreach (var child in LogicalChildren.Where(c => c != null)) child.InheritContext(BindingContext);
    }
}

public class ElementCollection<T> : Collection<T> where T : Element
{
    readonly Element owner;
    public ElementCollection(Element owner) { this.owner = owner; }
    protected override void InsertItem(int index, T item)
    {
        base.InsertItem(index, item);
        item.Parent = owner;
    }
}

public class Command : ICommand
{
    readonly Action<object> execute;
    public Command(Action execute) : this(_ => execute()) { }
    public Command(Action<object> execute) { this.execute = execute; }
    public event EventHandler CanExecuteChanged { add { } remove { } }
    public bool CanExecute(object parameter) => true;
    public void Execute(object parameter) => execute(parameter);
}

public sealed class Command<T> : Command
{
    public Command(Action<T> execute) : base(o => execute((T)o)) { }
}

/// <summary>
/// The library holds subscribers through weak references. This list holds them and their callbacks
/// strongly until Unsubscribe removes them.
/// </summary>
public static class MessagingCenter
{
    sealed class Subscription
    {
        public object Subscriber; public string Key; public Action<object, object> Callback;
    }

    static readonly List<Subscription> subscriptions = new List<Subscription>();

    static string Key(string message, Type sender, Type args) => message + "|" + sender.FullName + "|" + args?.FullName;

    static void Add(object subscriber, string key, Action<object, object> callback)
    {
        lock (subscriptions) subscriptions.Add(new Subscription { Subscriber = subscriber, Key = key, Callback = callback });
    }

    static void Deliver(string key, object sender, object args)
    {
        Subscription[] targets;
        lock (subscriptions) targets = subscriptions.Where(s => s.Key == key).ToArray();
        foreach (var target in targets) target.Callback(sender, args);
    }

    static void Remove(object subscriber, string key)
    {
        lock (subscriptions) subscriptions.RemoveAll(s => s.Subscriber == subscriber && s.Key == key);
    }

    public static void Send<TSender>(TSender sender, string message) where TSender : class =>
        Deliver(Key(message, typeof(TSender), null), sender, null);

    public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class =>
        Deliver(Key(message, typeof(TSender), typeof(TArgs)), sender, args);

    public static void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback) where TSender : class =>
        Add(subscriber, Key(message, typeof(TSender), null), (s, a) => callback((TSender)s));

    public static void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback) where TSender : class =>
        Add(subscriber, Key(message, typeof(TSender), typeof(TArgs)), (s, a) => callback((TSender)s, (TArgs)a));

    public static void Unsubscribe<TSender>(object subscriber, string message) where TSender : class =>
        Remove(subscriber, Key(message, typeof(TSender), null));

    public static void Unsubscribe<TSender, TArgs>(object subscriber, string message) where TSender : class =>
        Remove(subscriber, Key(message, typeof(TSender), typeof(TArgs)));

}

/// <summary>
/// Only types passed to Register are found, not classes marked with the library's Dependency
/// assembly attribute. The latest registration that implements T wins, and an unknown T gives null.
/// </summary>
public static class DependencyService
{
    static readonly List<Type> implementations = new List<Type>();
    static readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();

    public static void Register<T, TImpl>() where T : class where TImpl : class, T
    {
        lock (implementations) implementations.Insert(0, typeof(TImpl));
    }

    public static T Resolve<T>() where T : class
    {
        lock (implementations)
        {
            var type = implementations.FirstOrDefault(t => typeof(T).IsAssignableFrom(t));
            if (type != null && !instances.ContainsKey(type)) instances[type] = Activator.CreateInstance(type);
            return type == null ? null : (T)instances[type];
        }
    }
}

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
public sealed class ExportRendererAttribute : Attribute
{
    public ExportRendererAttribute(Type handler, Type target) { ElementType = handler; RendererType = target; }
    public Type ElementType { get; }
    public Type RendererType { get; }
}
