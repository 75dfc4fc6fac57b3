/*
 * An entry with its own bindable ReturnType, which hides the inherited property of that name. It
 * also has its own Completed event, which fires only when InvokeCompleted is called.
 */
using System;
using Xamarin.Forms;

namespace FENVORIO.Controls
{
    public class TransparentEntry : Entry
    {
        public event EventHandler<EventArgs> Completed;

        public static readonly BindableProperty ReturnTypeProperty =
            BindableProperty.Create(nameof(ReturnType), typeof(ReturnType), typeof(TransparentEntry));

        public new ReturnType ReturnType
        {
            get { return (ReturnType)GetValue(ReturnTypeProperty); }
            set { SetValue(ReturnTypeProperty, value); }
        }

        public void InvokeCompleted()
        {
            if (Completed != null)
            {
                Completed(this, new EventArgs());
            }
        }
    }
}
