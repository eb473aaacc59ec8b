using Xamarin.Forms;

namespace JALBERIO.Core.Mobile.UI.SearchBar
{
    /// <example>
    /// In the iOS project:
    /// <code>
    /// Xamarin.Forms.Forms.Init(app, options);
    /// JALBERIO.Core.Mobile.UI.SearchBar.Config.Init();
    /// </code>
    /// In the Android project:
    /// <code>
    /// Xamarin.Forms.Forms.Init(this, bundle);
    /// JALBERIO.Core.Mobile.UI.SearchBar.Config.Init();
    /// </code>
    /// </example>
    public static class Config
    {
        /// <summary>
        /// Call only after Forms.Init and once Application.Current is set, since
        /// Application.Current is dereferenced here. Each call merges the same shared instance
        /// again, so call it once per app start.
        /// </summary>
        public static void Init()
        {
            Application.Current.Resources.Add(StyleResourceDictionary.Instance);
        }
    }
}
