using System;

// C# support for reverse P/Invoke callbacks: https://bugzilla.xamarin.com/show_bug.cgi?id=2709
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    /// <summary>
    /// Marker only; the type argument is accepted and not stored.
    /// </summary>
    public MonoPInvokeCallbackAttribute(Type type) {}
}
