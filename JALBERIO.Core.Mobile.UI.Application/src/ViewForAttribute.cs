using System;

namespace JALBERIO.Core.Mobile.UI.Application
{
    /// <summary>
    /// Names the view model a page shows; the page is registered keyed by that type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ViewForAttribute : Attribute
    {
        public ViewForAttribute(Type vm)
        {
            VM = vm;
        }

        public Type VM { get; }
    }
}
