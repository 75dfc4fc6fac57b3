// Stand-in for the iOS SDK's UIKit (not served here): views, gestures and controllers that keep their state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using Xamarin.Forms.Platform.iOS;

namespace UIKit;

public class UIApplication : NSObject
{
    public static UIApplication SharedApplication { get; } = new();

    /// <summary>
    /// principalClassName is ignored; the delegate class is looked up by its Register name in the
    /// entry assembly only, and the call then runs the console loop until input ends.
    /// </summary>
    public static void Main(string[] args, string principalClassName, string delegateClassName)
    {
        var type = Assembly.GetEntryAssembly().GetTypes().FirstOrDefault(t => t.GetCustomAttribute<RegisterAttribute>()?.Name == delegateClassName)
            ?? throw new InvalidOperationException("No class is registered as " + delegateClassName);
        Platform.Run((UIApplicationDelegate)Activator.CreateInstance(type));
    }
}

public class UIApplicationDelegate : NSObject
{
    public virtual bool FinishedLaunching(UIApplication application, NSDictionary launchOptions) => true;
}

public class UIColor : NSObject
{
    readonly string name;
    UIColor(string name) { this.name = name; }
    public static readonly UIColor Red = new UIColor("Red"), White = new UIColor("White");
    public override string ToString() => name;
}

public class UIImage : NSObject { }

public class UIView : NSObject
{
    readonly List<UIView> subviews = new();
    List<UIGestureRecognizer> recognizers;

    public UIView() { }
    public UIView(CGRect frame) { Frame = frame; }

    public UIView[] Subviews => subviews.ToArray();
    public UIView Superview { get; private set; }
    public CGRect Frame { get; set; }
    public CGPoint Center => new CGPoint(Frame.X + Frame.Width / 2, Frame.Y + Frame.Height / 2);
    public UIColor BackgroundColor { get; set; }
    public UIColor TintColor { get; set; }
    public CALayer Layer { get; } = new();
    public bool UserInteractionEnabled { get; set; } = true;
    public UIGestureRecognizer[] GestureRecognizers => recognizers?.ToArray(); // null when none, as on iOS

    public void AddGestureRecognizer(UIGestureRecognizer recognizer) => (recognizers ??= new()).Add(recognizer);

    public void AddSubview(UIView view)
    {
        view.RemoveFromSuperview();
        subviews.Add(view);
        view.Superview = this;
    }

    public void AddSubviews(params UIView[] views) { foreach (var view in views) AddSubview(view); }

    public void RemoveFromSuperview()
    {
        Superview?.subviews.Remove(this);
        Superview = null;
    }

    public virtual void Draw(CGRect rect) { }
}

public class UIGestureRecognizer : NSObject
{
    protected CGPoint location;
    /// <summary>
    /// The view argument is ignored, so the point comes back exactly as passed to Fire, whereas iOS
    /// converts it into that view's coordinates.
    /// </summary>
    public CGPoint LocationInView(UIView view) => location; // where the last touch was
}

public class UITapGestureRecognizer : UIGestureRecognizer
{
    readonly Action<UITapGestureRecognizer> action;
    public UITapGestureRecognizer(Action<UITapGestureRecognizer> action) { this.action = action; }
    public uint NumberOfTapsRequired { get; set; } = 1;
    public uint NumberOfTouchesRequired { get; set; } = 1;

    public void Fire(CGPoint point)
    {
        location = point;
        // The action runs at once, whatever NumberOfTouchesRequired or the view's
        // UserInteractionEnabled say.
        action(this);
    }
}

public enum UITextBorderStyle { None, Line, Bezel, RoundedRect }

public enum UIReturnKeyType { Default, Go, Next, Search, Send, Done }

public class UITextField : UIView
{
    public UITextBorderStyle BorderStyle { get; set; }
    public UIReturnKeyType ReturnKeyType { get; set; }
    public Func<UITextField, bool> ShouldReturn { get; set; } // the return key was pressed
    public string Text { get; set; }
}

public class UIViewController : NSObject
{
    public virtual void WillMoveToParentViewController(UIViewController parent) { }
}

public class UINavigationController : UIViewController
{
    public UINavigationBar NavigationBar { get; } = new();
}

public enum UIBarMetrics { Default, Compact }

public class UINavigationBar : UIView
{
    public double TitleVerticalPositionAdjustment { get; private set; }
    /// <summary>
    /// barMetrics is ignored, so one value serves every metrics, whereas iOS keeps one value for
    /// each UIBarMetrics.
    /// </summary>
    public void SetTitleVerticalPositionAdjustment(double adjustment, UIBarMetrics barMetrics) => TitleVerticalPositionAdjustment = adjustment;
}
