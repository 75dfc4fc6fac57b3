// Stand-in for the Xamarin.Forms iOS platform (not served here): renderer base classes and the application delegate.
using System;
using Foundation;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(Entry), typeof(EntryRenderer))]
[assembly: ExportRenderer(typeof(Picker), typeof(PickerRenderer))]
[assembly: ExportRenderer(typeof(NavigationPage), typeof(NavigationRenderer))]

namespace Xamarin.Forms.Platform.iOS;

public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
{
    public ElementChangedEventArgs(TElement oldElement, TElement newElement) { OldElement = oldElement; NewElement = newElement; }
    public TElement OldElement { get; }
    public TElement NewElement { get; }
}

public interface IVisualElementRenderer
{
    VisualElement Element { get; }
    void SetElement(VisualElement element);
}

public class VisualElementRenderer<TElement> : UIView, IVisualElementRenderer where TElement : VisualElement
{
    public TElement Element { get; private set; }
    VisualElement IVisualElementRenderer.Element => Element;

    public void SetElement(VisualElement element)
    {
        var old = Element;
        Element = (TElement)element;
        OnElementChanged(new ElementChangedEventArgs<TElement>(old, Element));
    }

    protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { }
}

public class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : UIView
{
    public TNativeView Control { get; private set; }

    protected void SetNativeControl(TNativeView control)
    {
        Control = control;
        AddSubview(control);
    }
}

public class EntryRenderer : ViewRenderer<Entry, UITextField>
{
    protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
    {
        base.OnElementChanged(e);
        // Text is copied once, when the field is made; later changes on either side are not passed
        // on, unlike the Forms renderer, which keeps field and element in step.
        if (e.NewElement != null && Control == null)
            SetNativeControl(new UITextField { BorderStyle = UITextBorderStyle.RoundedRect, Text = e.NewElement.Text });
    }
}

public class PickerRenderer : ViewRenderer<Picker, UITextField>
{
    protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
    {
        base.OnElementChanged(e);
        // The field stays empty and gets no picker view, unlike the Forms renderer, which shows
        // the selected item and opens a UIPickerView.
        if (e.NewElement != null && Control == null) SetNativeControl(new UITextField());
    }
}

public class NavigationRenderer : UINavigationController, IVisualElementRenderer
{
    public VisualElement Element { get; private set; }
    /// <summary>
    /// This only stores the page; no child view controllers are made or pushed.
    /// </summary>
    public void SetElement(VisualElement element) => Element = element;
}

public class FormsApplicationDelegate : UIApplicationDelegate
{
    bool loaded;

    protected void LoadApplication(Application application)
    {
        Application.Current = application ?? throw new ArgumentNullException(nameof(application));
        // Alerts are queued for the console screen instead of being shown as a UIAlertController.
        MessagingCenter.Unsubscribe<Page, AlertArguments>(typeof(Platform), Page.AlertSignalName);
        MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Platform), Page.AlertSignalName, (page, alert) => Platform.Alert(alert));
        loaded = true;
        application.SendStart();
    }

    public override bool FinishedLaunching(UIApplication uiApplication, NSDictionary launchOptions)
    {
        if (!loaded) throw new InvalidOperationException("You MUST invoke LoadApplication () before calling base.FinishedLaunching ()");
        return true;
    }
}
