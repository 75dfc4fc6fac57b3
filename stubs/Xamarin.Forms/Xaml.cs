// Stand-in for Xamarin.Forms.Xaml (not served here): the XAML compilation attribute.
using System;

namespace Xamarin.Forms.Xaml;

[Flags]
public enum XamlCompilationOptions { Skip = 1, Compile = 2 }

[AttributeUsage(AttributeTargets.All)]
public sealed class XamlCompilationAttribute : Attribute
{
    public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions) { XamlCompilationOptions = xamlCompilationOptions; }
    public XamlCompilationOptions XamlCompilationOptions { get; set; }
}
