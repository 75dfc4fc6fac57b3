/*
 * Renders TransparentEntry on iOS. It maps the entry's ReturnType onto the native return key and
 * raises the entry's Completed event when return is pressed. When the field draws, it swaps a
 * rounded-rect border for a plain line.
 */
using System;
using FENVORIO.Controls;
using FENVORIO.iOS.Renderer;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(TransparentEntry), typeof(TransparentEntryRender))]
namespace FENVORIO.iOS.Renderer
{
    public class TransparentEntryRender : EntryRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            // Element is null when the renderer is being detached, and the setup below needs both
            // it and Control.
            if (Element == null) return;

            var element = this.Element as TransparentEntry;
            SetReturnType(element);

             

        }
        public override void Draw(CoreGraphics.CGRect rect)
        {
            base.Draw(rect);

            // The check runs on every draw, so a rounded border that is set again later becomes a
            // line at the next redraw.
            if (Control.BorderStyle == UITextBorderStyle.RoundedRect)
                Control.BorderStyle = UITextBorderStyle.Line;

        }

        private void SetReturnType(TransparentEntry entry)
        {
            // The value is parsed by member name, so every ReturnType used needs a UIReturnKeyType
            // member with the same name, such as Done or Next. A name with no match makes
            // Enum.Parse throw.
            Control.ReturnKeyType = Enum.Parse<UIReturnKeyType>(entry.ReturnType.ToString());
            // Pressing return raises Completed on the entry, then returns true to the text field.
            Control.ShouldReturn = field => { entry.InvokeCompleted(); return true; };


        }
    }
}
