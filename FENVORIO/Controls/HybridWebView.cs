/*
 * A view that holds only a page address, which ToString prints.
 */
using System;
using Xamarin.Forms;

namespace FENVORIO.Controls
{
    public class HybridWebView : View
    {
        public Uri Url { get; set; }

        public override string ToString() => "web page " + Url;
    }
}
