using Xamarin.Forms;

namespace JALBERIO.Core.Mobile.UI.ProgressBar
{
    /// <summary>
    /// Config Class
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// Init Extension method, can be used to initialize this Plugin
        /// </summary>
        public static void Init()
        {
            // Merges the shared Instance into the app resources; Application.Current must already
            // exist, so call Init after the Application is created.
            Application.Current.Resources.Add(StyleResourceDictionary.Instance);
        }
    }
}
