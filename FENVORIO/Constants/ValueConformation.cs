namespace FENVORIO.Constants
{
    using System;

    using FENVORIO.Helper;

    public class ValueConformation
    {
        public static ValueConformation Instance { get; } = new ValueConformation();

        public Uri FENVORIOGeneralLink { get; } = new Uri(Constant.GeneralLink);

        /// <summary>The address with a scheme: https unless it names one.</summary>
        public static string GetUri(string address) =>
            address.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || address.StartsWith("https://", StringComparison.OrdinalIgnoreCase) ? address : "https://" + address;
    }

    /// <summary>
    /// SwipeTabIndex is shared static state that any page may set.
    /// </summary>
    public static class HomePageToolBarItems
    {
        /// <summary>The selected tab: 0 Home, 1 Search, 2 User.</summary>
        public static int SwipeTabIndex { get; set; }
    }
}
